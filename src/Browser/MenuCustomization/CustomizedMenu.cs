/*
 * A menu's customization, stored as an SQLite row and exported to and imported from XML. Only the
 * id, menu id and role id are columns, stored as ints behind enum-typed wrappers. The table
 * ignores the title and items, and the items travel only in the XML.
 */
using System.Collections.Generic;
using Calcium.Collections;
using System.Linq;
using System.Xml.Linq;
using Calcium.UIModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.MenuCustomization
{
	/// <summary>
	/// The items, in order and with their visibility, of one known menu for one user role.
	/// </summary>
	[Table("CustomizedMenu")]
	public class CustomizedMenu : ObservableSlimBase, IDatabaseObject
	{
		const int formatVersion = 1;

		internal static class XmlNames
		{
			internal const string Root = "CustomizedMenu";
			internal const string VersionElement = "ClassVersion";
			internal const string KnownMenuId = "KnownMenuId";
			internal const string UserRoleId = "UserRoleId";
			internal const string Items = "Items";
		}

		public CustomizedMenu() { }

		public CustomizedMenu(XElement element)
		{
			// Accepts the CustomizedMenu element itself or one containing it.
			XElement root = element.Element(XmlNames.Root) ?? element;
			// The int casts throw when KnownMenuId or UserRoleId is missing; a missing Items
			// element just yields no items.
			KnownMenuIdInt = (int)root.Element(XmlNames.KnownMenuId);
			UserRoleIdInt = (int)root.Element(XmlNames.UserRoleId);
			foreach (XElement itemElement in root.Element(XmlNames.Items)?.Elements(CustomizedMenuItem.XmlNames.Root) ?? Enumerable.Empty<XElement>())
				Items.Add(new CustomizedMenuItem(itemElement));
		}

		/// <summary>
		/// Reads each CustomizedMenu child of the element, such as a list built from many
		/// ToXElement results.
		/// </summary>
		public static IEnumerable<CustomizedMenu> CreateChildren(XElement element)
			=> element.Elements(XmlNames.Root).Select(x => new CustomizedMenu(x)).ToList();

		[PrimaryKey, AutoIncrement]
		[Column("Id")]
		public int DatabaseId { get; set; }

		/// <summary>
		/// Zero means never saved; the auto-increment key assigned on insert is positive.
		/// </summary>
		[Ignore]
		public bool ExistsInDatabase => DatabaseId > 0;

		[Column("KnownMenuId")]
		public int KnownMenuIdInt { get; set; }

		[Ignore]
		public MenuId KnownMenuId
		{
			get => (MenuId)KnownMenuIdInt;
			set => KnownMenuIdInt = (int)value;
		}

		[Column("UserRoleId")]
		public int UserRoleIdInt { get; set; }

		[Ignore]
		public UserRole UserRole
		{
			get => (UserRole)UserRoleIdInt;
			set => UserRoleIdInt = (int)value;
		}

		string title;

		[Ignore]
		public string Title
		{
			get => title;
			set => Set(title, value, newValue => title = newValue, nameof(Title));
		}

		[Ignore]
		public ObservableMultiList<CustomizedMenuItem> Items { get; } = new ObservableMultiList<CustomizedMenuItem>();

		/// <summary>
		/// Writes the format version first, then the ids and each item's own element.
		/// </summary>
		public XElement ToXElement() => new XElement(XmlNames.Root,
			new XElement(XmlNames.VersionElement, formatVersion),
			new XElement(XmlNames.KnownMenuId, KnownMenuIdInt),
			new XElement(XmlNames.UserRoleId, UserRoleIdInt),
			new XElement(XmlNames.Items, Items.Select(x => x.ToXElement())));
	}
}
