/*
 * Converts the deletion settings to and from XML. Export writes a DataDeletion root holding a
 * FormatVersion element and, when there are items, a DataDeletionItems list built from each item's
 * own element. Import merges the read items by target into the loaded items, then saves the
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium;
using Lanrabex.Xml;

namespace Lanrabex.Browser.Settings
{
    /// <summary>
    /// Holds settings used when deleting data.
    /// </summary>
    public partial class DataDeletionSettings
    {
        internal static class XmlNames
        {
            internal const string Root = "DataDeletion";
            internal const string VersionElement = "FormatVersion";
            internal const string DataDeletionItems = "DataDeletionItems";
        }

        /// <summary>
        /// Loads the items first, so calling this before initialization still reads the database
        /// and fills in defaults.
        /// </summary>
        public async Task<XElement> ToXElementAsync()
        {
            var items = await GetItems();

            var element = new XElement(XmlNames.Root,
                new XElement(XmlNames.VersionElement, formatVersion));

            // With no items the DataDeletionItems element is left out entirely; import copes with
            // that because it then searches the root itself.
            if (items.Any())
            {
                var itemList = new XElement(XmlNames.DataDeletionItems);

                foreach (DataDeletionItem item in items)
                {
                    XElement element2 = item.ToXElement();
                    itemList.Add(element2);
                }

                element.Add(itemList);
            }

            return element;
        }

        /// <summary>
        /// Initializes this instance from the specified <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The XElement containing data for this instance.</param>
        public async Task FromXElementAsync(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            // Accepts either a parent that contains the DataDeletion element or that element
            // itself.
            XElement rootElement = element.Element(XmlNames.Root) ?? element;
            XElement itemList = rootElement.Element(XmlNames.DataDeletionItems);            
            // Without a DataDeletionItems wrapper, item elements are looked for directly under the
            // root, so both layouts import; FormatVersion is not read here.
            var importedItems = DataDeletionItem.GetChildren(itemList ?? rootElement);
            IList<DataDeletionItem> items = await GetItems();
            var itemDict = new Dictionary<DataDeletionTarget, DataDeletionItem>();
            foreach (DataDeletionItem item in items)
            {
                itemDict[item.Target] = item;
            }

            foreach (DataDeletionItem item in importedItems)
            {
                // Imported items whose target is not among the current items are dropped; if two
                // imported items share a target, the later one's values win because both copy onto
                // the same current item.
                if (itemDict.TryGetValue(item.Target, out DataDeletionItem currentItem))
                {
                    currentItem.CopyImportedValues(item);
                }
            }

            // Saving and its change message happen even when no imported item matched.
            await SaveToDatabaseAsync();
        }
    }
}
