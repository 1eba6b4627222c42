/*
 * Represents one URL rule: a pattern, a regular-expression flag and an action such as Allow. Each
 * rule is both a row in the UrlRule table and an XML element. Setters go through Set, Option
 * attributes expose Url, IsRegularExpression and MatchAction as editable options, and OptionIgnore
 * hides the rest. MatchAction is persisted through its int column, and ListIndex records the
 * rule's position, which the rule set rewrites on save.
 */
using Calcium;
using Calcium.IO;
using Calcium.Reflection;
using Calcium.UIModel;
using Calcium.UserOptionsModel;
using Lanrabex.Data;
using SQLite;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Linq;

namespace Lanrabex.Browser.Enterprise
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
	[DebuggerDisplay("{DatabaseId} {Url} {IsRegularExpression} {MatchAction}")]
	[Table("UrlRule")]
	public class UrlRule : ObservableSlimBase, IDatabaseObject, IXmlConvertible
	{
		/// <summary>
		/// Shared by every instance and incremented once per constructed rule.
		/// </summary>
		static int listIdCounter;

		/// <summary>
		/// Written to ClassVersion by ToXElement; FromXElement does not read it back.
		/// </summary>
		private const int formatVersion = 1; //matching of int values to UrlRuleAction enumeration

		internal const string TableName = "UrlRule";
		internal const string IdColumnName = "Id";

		public UrlRule() { }

		public UrlRule(XElement element)
		{
			this.FromXElement(element);
		}

		/// <summary>
		/// Numbers instances 1, 2, 3 in construction order within the process; [Ignore] keeps it
		/// out of the table, so it is unrelated to DatabaseId.
		/// </summary>
		[OptionIgnore]
		[Ignore]
		public int ListId { get; } = ++listIdCounter;

		[PrimaryKey, AutoIncrement]
		[Column(IdColumnName)]
		[OptionIgnore]
		public int DatabaseId { get; set; }

		[Ignore]
		[OptionIgnore]
		bool IDatabaseObject.ExistsInDatabase => this.DatabaseId > 0;

		private const string urlDefaultValue = null;
		private string url;

		[Option(Title = "${l:Global_Phrase_Url}", DefaultValue = urlDefaultValue)]
		public string Url
		{
			get { return this.url; }
			set { this.Set<string>(this.url, value, newValue => this.url = newValue); }
		}

		private const bool isRegularExpressionDefaultValue = false;
		private bool isRegularExpression;

		[Option(Title = "${l:UrlRule_IsRegularExpression}", DefaultValue = isRegularExpressionDefaultValue)]
		public bool IsRegularExpression
		{
			get { return this.isRegularExpression; }
			set { this.Set<bool>(this.isRegularExpression, value, newValue => this.isRegularExpression = newValue); }
		}

		private const UrlRuleAction matchActionDefaultValue = UrlRuleAction.Allow;

		/// <summary>
		/// [Ignore] keeps the enum property out of the table; it is a cast view of MatchActionInt,
		/// which is the persisted MatchAction column.
		/// </summary>
		[Option(Title = "${l:UrlRule_MatchAction}", DefaultValue = matchActionDefaultValue)]
		[Ignore]
		public UrlRuleAction MatchAction
		{
			get { return (UrlRuleAction)this.MatchActionInt; }
			// Stores the enum's numeric value, so change notification compares ints.
			set { this.Set<int>(this.MatchActionInt, (int)value, newValue => this.MatchActionInt = newValue); }
		}

		[OptionIgnore]
		[Column("MatchAction")]
		public int MatchActionInt { get; set; }

		/// <summary>
		/// Position in the rule list; UrlRulesSetting.SaveAsync overwrites it with 0, 1, 2 in
		/// enumeration order.
		/// </summary>
		[OptionIgnore]
		public int ListIndex { get; set; }

		private static IList<UrlRuleAction> urlPermissionActions;

		[Ignore]
		[OptionIgnore]
		public IList<UrlRuleAction> UrlRuleActions
		{
			get
			{
				// Built on first use and then cached in a static field shared by all rules.
				return UrlRule.urlPermissionActions ?? (UrlRule.urlPermissionActions = EnumToListConverter.CreateEnumValueList<UrlRuleAction>());
			}
		}

		internal static class XmlNames
		{
			internal const string Root = "UrlRule";
			internal const string VersionElement = "ClassVersion";

			internal const string Url = "Url";
			internal const string IsRegularExpression = "IsRegularExpression";
			internal const string MatchAction = "MatchAction";
			internal const string ListIndex = "ListIndex";
		}

		public void FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, "element");

			// Accepts either a parent containing the UrlRule element or that element itself.
			var root = element.Element(XmlNames.Root) ?? element;

			this.Url = (string)root.Element(XmlNames.Url);
			// Explicit bool and int conversions throw when an element is missing, so
			// IsRegularExpression, MatchAction and ListIndex are required; a missing Url just
			// becomes null.
			this.IsRegularExpression = (bool)root.Element(XmlNames.IsRegularExpression);
			// Sets the int column directly, so notification is raised through the MatchActionInt
			// path, not the MatchAction setter.
			this.MatchActionInt = (int)root.Element(XmlNames.MatchAction);
			this.ListIndex = (int)root.Element(XmlNames.ListIndex);
		}

		public XElement ToXElement()
		{
			return new XElement(XmlNames.Root,
				new XElement(XmlNames.VersionElement, formatVersion),
				new XElement(XmlNames.Url, this.Url),
				new XElement(XmlNames.IsRegularExpression, this.IsRegularExpression),
				new XElement(XmlNames.MatchAction, this.MatchActionInt),
				new XElement(XmlNames.ListIndex, this.ListIndex));
		}
	}
}
