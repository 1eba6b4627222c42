using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Calcium;
using Lanrabex.Xml;

namespace Lanrabex.Browser.Settings
{
    public partial class DataDeletionItem
    {
        // Could throw NullReferenceException.
        public static IEnumerable<DataDeletionItem> GetChildren(XElement element)
        {
            // Only direct children are read, so items nested more deeply are ignored.
            IEnumerable<XElement> elements = element.Elements(TableName);
            var items = new List<DataDeletionItem>();
            foreach (XElement element2 in elements)
            {
                // Each child is parsed independently; an empty or missing list gives an empty
                // result, and duplicate targets are all returned.
                var item = new DataDeletionItem(element2);
                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Initializes this instance using the specified element.
        /// </summary>
        /// <param name="element">
        /// The XElement containing data for this instance.
        /// </param>
        /// <exception cref="ArgumentNullException">element is null.</exception>
        /// <exception cref="FormatException">
        /// element is not of the expected format.
        /// </exception>
        public void FromXElement(XElement element)
        {
            // Accepts either a wrapper element holding one DataDeletionItem child or the item
            // element itself.
            AssertArg.IsNotNull(element, nameof(element));

            XElement rootElement = element.Element(TableName) ?? element;

            FromXElementCore(rootElement);
        }

        protected void FromXElementCore(XElement rootElement)
        {
            // Missing elements are skipped, but a present element whose text does not parse as a
            // bool or int makes the explicit conversion throw FormatException.
            rootElement.PerformIfElementExists("Enabled",
                e => Enabled = (bool)e);

            rootElement.PerformIfElementExists("Target",
                e => TargetInt = (int)e);
        }

        public XElement ToXElement()
        {
            // The element order here does not matter to FromXElementCore, which looks each child
            // up by name.
            XElement element = new XElement(TableName,
                new XElement("Enabled", Enabled),
                new XElement("Target", TargetInt));

            return element;
        }
    }
}
