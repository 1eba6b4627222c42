/*
 * Imports and exports the URL rule set as XML. Loading parses each UrlRule child, orders the rules
 * by their stored ListIndex and hands them to SaveAsync. Exporting reads the rules through
 * GetItems and writes a versioned root element. A UrlRules child is added only when rules exist.
 */
using Calcium;
using Lanrabex.Browser.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanrabex.Browser.Enterprise
{
    public partial class UrlRulesSetting
    {
		public async Task LoadFromXElementAsync(XElement element)
		{
			AssertArg.IsNotNull(element, "element");

			var root = element.Element(XmlNames.Root) ?? element;
			var rulesElement = root.Element(XmlNames.UrlRules);

			// Without a UrlRules element SaveAsync is never called, so the stored rules stay as
			// they are.
			if (rulesElement != null)
			{
				var items = new List<UrlRule>();

				foreach (var ruleElement in rulesElement.Elements(UrlRule.XmlNames.Root))
				{
					var rule = new UrlRule(ruleElement);
					items.Add(rule);
				}

				// SaveAsync renumbers ListIndex in enumeration order, so sorting first keeps the
				// imported order; imported indices 5, 2, 9 become 1, 0, 2.
				items.Sort((a, b) => a.ListIndex.CompareTo(b.ListIndex));

				await this.SaveAsync(items);
			}
		}

		public async Task<XElement> ToXElementAsync()
		{
			var items = await this.GetItems();

			var result = new XElement(XmlNames.Root,
				new XElement(XmlNames.VersionElement, formatVersion));

			// An empty set yields only the version element, which LoadFromXElementAsync treats as
			// nothing to import.
			if (items.Any())
			{
				var rulesElement = new XElement(XmlNames.UrlRules);

				foreach (var item in items)
				{
					var itemElement = item.ToXElement();
					rulesElement.Add(itemElement);
				}

				result.Add(rulesElement);
			}

			return result;
		}

		internal static class XmlNames
		{
			internal const string Root = "UrlRulesSetting";
			internal const string VersionElement = "ClassVersion";

			internal const string UrlRules = "UrlRules";
		}
    }
}
