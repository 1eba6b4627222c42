/*
 * Barcode reader settings that round-trip through XML and a SQLite row, with a ClassVersion
 * element beside them. Only CenterDecode is written to or read from XML. The symbology and decoder
 * lookups query private dictionaries keyed by symbology id and by decoder number. Both
 * dictionaries start empty.
 */
using System;
using System.Collections.Generic;
using Calcium;
using Calcium.IO;
using Obfuscation = System.Reflection.ObfuscationAttribute;
using Lanrabex.Data;
using SQLite;
using System.Xml.Linq;
using Lanrabex.Browser.Enterprise.SymbologyModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.Xml;


namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Feature = "renaming", ApplyToMembers = true, Exclude = true)]
    public sealed class BarcodeReaderSettings : IXmlConvertible, IDatabaseObject
    {
        private const int formatVersion = 0;
        private Dictionary<BarcodeSymbologyId, BarcodeSymbology> symbologies = new Dictionary<BarcodeSymbologyId, BarcodeSymbology>();
        private Dictionary<int, IBarcodeDecoder> decoders = new Dictionary<int, IBarcodeDecoder>();

        [PrimaryKey, AutoIncrement, Column("Id")]
        public int DatabaseId { get; set; }
        /// <summary>
        /// Not a column. A row counts as saved once its auto-increment key is positive; a new
        /// object still has 0.
        /// </summary>
        [Ignore]
        bool IDatabaseObject.ExistsInDatabase
        {
            get
            {
                return this.DatabaseId > 0;
            }
        }

        /// <summary>
        /// Null means unset: ToXElement leaves the element out, and reading keeps the current value
        /// when the element is absent.
        /// </summary>
        public bool? CenterDecode { get; set; }

        void IXmlConvertible.FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));
            // Accepts either a container that holds a BarcodeReader element or the BarcodeReader
            // element itself.
            var rootElement = element.Element(XmlNames.Root);
            if (rootElement == null)
            {
                rootElement = element;
            }
            FromXElementCore(rootElement);
        }

        private void FromXElementCore(XElement rootElement)
        {
            // The explicit bool cast turns "true" or "1" into true and throws FormatException on
            // text that is not a valid boolean.
            rootElement.PerformIfElementExists(XmlNames.CenterDecode, e => this.CenterDecode = (bool)e);
        }

        public XElement ToXElement()
        {
            // Always writes the root and ClassVersion 0. CenterDecode is added after them only
            // when it has a value.
            var rootElement = new XElement(XmlNames.Root,
                new XElement(XmlNames.VersionElement, formatVersion)
            );
            rootElement.AddElementIfHasValue(this.CenterDecode, XmlNames.CenterDecode);
            return rootElement;
        }

        public bool TryGetSymbology(BarcodeSymbologyId id, out BarcodeSymbology symbology)
        {
            return this.symbologies.TryGetValue(id, out symbology);
        }

        public bool TryGetDecoder(int id, out IBarcodeDecoder symbology)
        {
            return this.decoders.TryGetValue(id, out symbology);
        }

        private static class XmlNames
        {
            internal const string Root = "BarcodeReader";
            internal const string VersionElement = "ClassVersion";
            internal const string CenterDecode = "CenterDecode";
        }
    }
}
