/*
 * Holds one device configuration as a flat record of named barcode settings plus numbered spare
 * slots (twenty nullable booleans, thirty nullable ints, five nullable doubles and five strings),
 * and moves it between three forms. It is mapped to a SQLite table through sqlite-net attributes,
 * and it is written to and read from XML by ToXElement and FromXElement. CreateOwner uses the
 * stored type name to resolve an IDeviceConfiguration instance and attaches this memento to it.
 * IsStateEqual compares settings only, not identity, and Clone copies every property, identity
 * included. Any new slot has to be added in the same way to XmlNames, the property list,
 * IsStateEqual, FromXElement, ToXElement and Clone, or it will be silently dropped by whichever
 * one is missed.
 */
using System;
using System.Xml.Linq;
using Calcium;
using Calcium.IO;
using Lanrabex.Data;
using Lanrabex.Xml;
using SQLite;

namespace Lanrabex.DeviceSupport.DeviceModel
{
    /// <summary>
    /// Mapped to the DeviceConfiguration table; sqlite-net takes a column name from each property
    /// name unless a Column attribute overrides it, so renaming a property renames its column.
    /// ExistsInDatabase is kept out of the table by its Ignore attribute.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
    [Table("DeviceConfiguration")]
    public class DeviceConfigurationMemento : IDatabaseObject, IStateEquatable<DeviceConfigurationMemento>, IXmlConvertible, ICloneable
    {
        /// <summary>
        /// Element names of the XML format. FromXElement and ToXElement both look values up by
        /// these strings, so changing one breaks reading of XML that was written before the change.
        /// </summary>
        internal static class XmlNames
        {
            internal const string Root = "DeviceConfigurationMemento";
            /// <summary>
            /// Written by ToXElement alongside the format version; FromXElement does not look this
            /// element up.
            /// </summary>
            internal const string VersionElement = "ClassVersion";
            internal const string OriginatorTypeName = "OriginatorTypeName";
            internal const string DeviceSdkId = "DeviceSdkId";
            internal const string NotifyBarcodeReadFailed = "NotifyBarcodeReadFailed";
            internal const string NotifyBarcodeReadSuccessful = "NotifyBarcodeReadSuccessful";
            internal const string VibrateUponBarcodeNotification = "VibrateUponBarcodeNotification";
            internal const string BarcodeSuccessVibrateMS = "BarcodeSuccessVibrateMS";
            internal const string Bool01 = "Bool01";
            internal const string Bool02 = "Bool02";
            internal const string Bool03 = "Bool03";
            internal const string Bool04 = "Bool04";
            internal const string Bool05 = "Bool05";
            internal const string Bool06 = "Bool06";
            internal const string Bool07 = "Bool07";
            internal const string Bool08 = "Bool08";
            internal const string Bool09 = "Bool09";
            internal const string Bool10 = "Bool10";
            internal const string Bool11 = "Bool11";
            internal const string Bool12 = "Bool12";
            internal const string Bool13 = "Bool13";
            internal const string Bool14 = "Bool14";
            internal const string Bool15 = "Bool15";
            internal const string Bool16 = "Bool16";
            internal const string Bool17 = "Bool17";
            internal const string Bool18 = "Bool18";
            internal const string Bool19 = "Bool19";
            internal const string Bool20 = "Bool20";
            internal const string Int01 = "Int01";
            internal const string Int02 = "Int02";
            internal const string Int03 = "Int03";
            internal const string Int04 = "Int04";
            internal const string Int05 = "Int05";
            internal const string Int06 = "Int06";
            internal const string Int07 = "Int07";
            internal const string Int08 = "Int08";
            internal const string Int09 = "Int09";
            internal const string Int10 = "Int10";
            internal const string Int11 = "Int11";
            internal const string Int12 = "Int12";
            internal const string Int13 = "Int13";
            internal const string Int14 = "Int14";
            internal const string Int15 = "Int15";
            internal const string Int16 = "Int16";
            internal const string Int17 = "Int17";
            internal const string Int18 = "Int18";
            internal const string Int19 = "Int19";
            internal const string Int20 = "Int20";
            internal const string Int21 = "Int21";
            internal const string Int22 = "Int22";
            internal const string Int23 = "Int23";
            internal const string Int24 = "Int24";
            internal const string Int25 = "Int25";
            internal const string Int26 = "Int26";
            internal const string Int27 = "Int27";
            internal const string Int28 = "Int28";
            internal const string Int29 = "Int29";
            internal const string Int30 = "Int30";
            internal const string Double01 = "Double01";
            internal const string Double02 = "Double02";
            internal const string Double03 = "Double03";
            internal const string Double04 = "Double04";
            internal const string Double05 = "Double05";
            internal const string String01 = "String01";
            internal const string String02 = "String02";
            internal const string String03 = "String03";
            internal const string String04 = "String04";
            internal const string String05 = "String05";
        }

        /// <summary>
        /// Same strings as the Table and Column attributes on this class; if one side is changed
        /// without the other, code using these constants names a table or column that the mapping
        /// does not have.
        /// </summary>
        internal const string TableName = "DeviceConfiguration";
        internal const string IdColumnName = "Id";
        /// <summary>
        /// Written into the ClassVersion element of every XElement produced by ToXElement.
        /// </summary>
        private const int formatVersion = 1;

        /// <summary>
        /// Parameterless constructor; all nullable settings start as null and DatabaseId starts at
        /// 0, so ExistsInDatabase is false.
        /// </summary>
        public DeviceConfigurationMemento()
        {
        }

        /// <summary>
        /// Fills the memento from XML at construction; a null element is rejected by the argument
        /// check at the start of FromXElement.
        /// </summary>
        public DeviceConfigurationMemento(XElement element)
        {
            FromXElement(element);
        }

        /// <summary>
        /// Primary key set by the database on insert because of AutoIncrement; 0 means the row has
        /// not been stored yet. Clone copies it, so a clone refers to the same row.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Column("Id")]
        public int DatabaseId { get; set; }

        /// <summary>
        /// Always written to XML, and required when reading: FromXElement converts the element with
        /// an explicit int cast, which throws if the element is absent.
        /// </summary>
        public int DeviceSdkId { get; set; }
        /// <summary>
        /// Assembly-qualified or resolvable type name handed to Type.GetType by CreateOwner(); it
        /// decides which IDeviceConfiguration implementation gets created.
        /// </summary>
        public string OriginatorTypeName { get; set; }

        /// <summary>
        /// True once DatabaseId is positive. For example, a new memento has DatabaseId 0 and
        /// reports false, and after an insert that assigns 7 it reports true.
        /// </summary>
        [SQLite.Ignore]
        public bool ExistsInDatabase
        {
            get { return DatabaseId > 0; }
        }

        /// <summary>
        /// Null means not set; ToXElement writes the element only when a value is present, so null
        /// survives an XML round trip as an absent element.
        /// </summary>
        public bool? NotifyBarcodeReadFailed { get; set; }

        public bool? NotifyBarcodeReadSuccessful { get; set; }

        public bool? VibrateUponBarcodeNotification { get; set; }

        /// <summary>
        /// Nullable int that, like the other barcode settings, takes part in IsStateEqual and Clone
        /// and is written to XML only when it has a value.
        /// </summary>
        public int? BarcodeSuccessVibrateMS { get; set; }

        /// <summary>
        /// Resolves an instance of the type named by OriginatorTypeName and points its Memento at
        /// this object, so the owner and this memento share state rather than holding a copy.
        /// </summary>
        public IDeviceConfiguration CreateOwner()
        {
            // Type.GetType with throwOnError true throws when the name cannot be resolved, and a
            // null OriginatorTypeName throws ArgumentNullException, so a memento must have a type
            // name before this is called.
            var owner = (IDeviceConfiguration)Dependency.ResolveWithType(Type.GetType(OriginatorTypeName, true));
            owner.Memento = this;

            return owner;
        }

        /// <summary>
        /// Variant that takes the type name from the XML rather than from this object's
        /// OriginatorTypeName, then lets the new owner read the same XML.
        /// </summary>
        public IDeviceConfiguration CreateOwner(XElement element)
        {
            // Accepts either a wrapper that holds a DeviceConfigurationMemento child or that
            // element itself, the same rule FromXElement uses. A missing OriginatorTypeName
            // element casts to null and Type.GetType then throws.
            var owner = (IDeviceConfiguration)Dependency.ResolveWithType(Type.GetType(
                (string)(element.Element(XmlNames.Root) ?? element).Element(XmlNames.OriginatorTypeName), true));
            // Memento is attached before owner.FromXElement runs, so whatever the owner does while
            // reading the XML it does with this memento already in place.
            owner.Memento = this;
            owner.FromXElement(element);

            return owner;
        }

        /// <summary>
        /// Non-generic entry point; the as-cast turns any object that is not a
        /// DeviceConfigurationMemento into null, which the typed overload answers with false.
        /// </summary>
        bool IStateEquatable.IsStateEqual(object other)
        {
            return IsStateEqual(other as DeviceConfigurationMemento);
        }

        /// <summary>
        /// Compares every settings value but not DatabaseId, DeviceSdkId or OriginatorTypeName, so
        /// two rows for different devices or types can still be state-equal.
        /// </summary>
        public bool IsStateEqual(DeviceConfigurationMemento other)
        {
            // A null argument is never equal, even though this instance exists.
            if (other == null)
            {
                return false;
            }

            // Nullable comparisons treat null as equal only to null: Bool01 null versus false
            // gives false, and null versus null gives true. Strings compare by value and
            // case-sensitively. A NaN in any Double slot makes the result false even against this
            // object's own clone, because NaN == NaN is false.
            return
                Bool01 == other.Bool01 &&
                Bool02 == other.Bool02 &&
                Bool03 == other.Bool03 &&
                Bool04 == other.Bool04 &&
                Bool05 == other.Bool05 &&
                Bool06 == other.Bool06 &&
                Bool07 == other.Bool07 &&
                Bool08 == other.Bool08 &&
                Bool09 == other.Bool09 &&
                Bool10 == other.Bool10 &&
                Bool11 == other.Bool11 &&
                Bool12 == other.Bool12 &&
                Bool13 == other.Bool13 &&
                Bool14 == other.Bool14 &&
                Bool15 == other.Bool15 &&
                Bool16 == other.Bool16 &&
                Bool17 == other.Bool17 &&
                Bool18 == other.Bool18 &&
                Bool19 == other.Bool19 &&
                Bool20 == other.Bool20 &&
                Int01 == other.Int01 &&
                Int02 == other.Int02 &&
                Int03 == other.Int03 &&
                Int04 == other.Int04 &&
                Int05 == other.Int05 &&
                Int06 == other.Int06 &&
                Int07 == other.Int07 &&
                Int08 == other.Int08 &&
                Int09 == other.Int09 &&
                Int10 == other.Int10 &&
                Int11 == other.Int11 &&
                Int12 == other.Int12 &&
                Int13 == other.Int13 &&
                Int14 == other.Int14 &&
                Int15 == other.Int15 &&
                Int16 == other.Int16 &&
                Int17 == other.Int17 &&
                Int18 == other.Int18 &&
                Int19 == other.Int19 &&
                Int20 == other.Int20 &&
                Int21 == other.Int21 &&
                Int22 == other.Int22 &&
                Int23 == other.Int23 &&
                Int24 == other.Int24 &&
                Int25 == other.Int25 &&
                Int26 == other.Int26 &&
                Int27 == other.Int27 &&
                Int28 == other.Int28 &&
                Int29 == other.Int29 &&
                Int30 == other.Int30 &&
                Double01 == other.Double01 &&
                Double02 == other.Double02 &&
                Double03 == other.Double03 &&
                Double04 == other.Double04 &&
                Double05 == other.Double05 &&
                String01 == other.String01 &&
                String02 == other.String02 &&
                String03 == other.String03 &&
                String04 == other.String04 &&
                String05 == other.String05 &&
                NotifyBarcodeReadFailed == other.NotifyBarcodeReadFailed &&
                NotifyBarcodeReadSuccessful == other.NotifyBarcodeReadSuccessful &&
                VibrateUponBarcodeNotification == other.VibrateUponBarcodeNotification &&
                BarcodeSuccessVibrateMS == other.BarcodeSuccessVibrateMS;
        }

        // Boolean storage fields
        public bool? Bool01 { get; set; }
        public bool? Bool02 { get; set; }
        public bool? Bool03 { get; set; }
        public bool? Bool04 { get; set; }
        public bool? Bool05 { get; set; }
        public bool? Bool06 { get; set; }
        public bool? Bool07 { get; set; }
        public bool? Bool08 { get; set; }
        public bool? Bool09 { get; set; }
        public bool? Bool10 { get; set; }
        public bool? Bool11 { get; set; }
        public bool? Bool12 { get; set; }
        public bool? Bool13 { get; set; }
        public bool? Bool14 { get; set; }
        public bool? Bool15 { get; set; }
        public bool? Bool16 { get; set; }
        public bool? Bool17 { get; set; }
        public bool? Bool18 { get; set; }
        public bool? Bool19 { get; set; }
        public bool? Bool20 { get; set; }

        // Int storage fields
        public int? Int01 { get; set; }
        public int? Int02 { get; set; }
        public int? Int03 { get; set; }
        public int? Int04 { get; set; }
        public int? Int05 { get; set; }
        public int? Int06 { get; set; }
        public int? Int07 { get; set; }
        public int? Int08 { get; set; }
        public int? Int09 { get; set; }
        public int? Int10 { get; set; }
        public int? Int11 { get; set; }
        public int? Int12 { get; set; }
        public int? Int13 { get; set; }
        public int? Int14 { get; set; }
        public int? Int15 { get; set; }
        public int? Int16 { get; set; }
        public int? Int17 { get; set; }
        public int? Int18 { get; set; }
        public int? Int19 { get; set; }
        public int? Int20 { get; set; }
        public int? Int21 { get; set; }
        public int? Int22 { get; set; }
        public int? Int23 { get; set; }
        public int? Int24 { get; set; }
        public int? Int25 { get; set; }
        public int? Int26 { get; set; }
        public int? Int27 { get; set; }
        public int? Int28 { get; set; }
        public int? Int29 { get; set; }
        public int? Int30 { get; set; }

        // String storage fields
        public string String01 { get; set; }
        public string String02 { get; set; }
        public string String03 { get; set; }
        public string String04 { get; set; }
        public string String05 { get; set; }

        // Double storage fields
        public double? Double01 { get; set; }
        public double? Double02 { get; set; }
        public double? Double03 { get; set; }
        public double? Double04 { get; set; }
        public double? Double05 { get; set; }

        /// <summary>
        /// Reads the XML form into this object. Only DeviceSdkId and OriginatorTypeName are
        /// assigned unconditionally; each other property is assigned only inside its
        /// PerformIfElementExists callback, so it changes only when that callback runs.
        /// </summary>
        public void FromXElement(XElement element)
        {
            // Fails fast on a null element before any property is touched.
            AssertArg.IsNotNull(element, "element");

            // Lets callers pass either a parent element that contains the
            // DeviceConfigurationMemento element or that element directly, matching what
            // ToXElement returns.
            XElement rootElement = element.Element(XmlNames.Root) ?? element;

            // The explicit string conversion yields null when the element is absent, so a missing
            // type name does not fail here; it fails later in CreateOwner().
            OriginatorTypeName = (string)rootElement.Element(XmlNames.OriginatorTypeName);
            // The explicit int conversion throws when the element is missing and FormatException
            // when its text is not an integer, so this element is mandatory.
            DeviceSdkId = (int)rootElement.Element(XmlNames.DeviceSdkId);

            // The bool conversion uses XML boolean rules, so "true", "false", "1" and "0" are
            // accepted and other text throws.
            rootElement.PerformIfElementExists(XmlNames.NotifyBarcodeReadFailed, e =>
            {
                NotifyBarcodeReadFailed = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.NotifyBarcodeReadSuccessful, e =>
            {
                NotifyBarcodeReadSuccessful = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.VibrateUponBarcodeNotification, e =>
            {
                VibrateUponBarcodeNotification = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.BarcodeSuccessVibrateMS, e =>
            {
                BarcodeSuccessVibrateMS = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool01, e =>
            {
                Bool01 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool02, e =>
            {
                Bool02 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool03, e =>
            {
                Bool03 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool04, e =>
            {
                Bool04 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool05, e =>
            {
                Bool05 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool06, e =>
            {
                Bool06 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool07, e =>
            {
                Bool07 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool08, e =>
            {
                Bool08 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool09, e =>
            {
                Bool09 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool10, e =>
            {
                Bool10 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool11, e =>
            {
                Bool11 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool12, e =>
            {
                Bool12 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool13, e =>
            {
                Bool13 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool14, e =>
            {
                Bool14 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool15, e =>
            {
                Bool15 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool16, e =>
            {
                Bool16 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool17, e =>
            {
                Bool17 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool18, e =>
            {
                Bool18 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool19, e =>
            {
                Bool19 = (bool)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Bool20, e =>
            {
                Bool20 = (bool)e;
            });

            // Int slots are read with an explicit int conversion of the element text; text such as
            // "12.5" or an empty element throws rather than leaving the slot unchanged.
            rootElement.PerformIfElementExists(XmlNames.Int01, e =>
            {
                Int01 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int02, e =>
            {
                Int02 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int03, e =>
            {
                Int03 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int04, e =>
            {
                Int04 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int05, e =>
            {
                Int05 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int06, e =>
            {
                Int06 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int07, e =>
            {
                Int07 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int08, e =>
            {
                Int08 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int09, e =>
            {
                Int09 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int10, e =>
            {
                Int10 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int11, e =>
            {
                Int11 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int12, e =>
            {
                Int12 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int13, e =>
            {
                Int13 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int14, e =>
            {
                Int14 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int15, e =>
            {
                Int15 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int16, e =>
            {
                Int16 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int17, e =>
            {
                Int17 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int18, e =>
            {
                Int18 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int19, e =>
            {
                Int19 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int20, e =>
            {
                Int20 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int21, e =>
            {
                Int21 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int22, e =>
            {
                Int22 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int23, e =>
            {
                Int23 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int24, e =>
            {
                Int24 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int25, e =>
            {
                Int25 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int26, e =>
            {
                Int26 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int27, e =>
            {
                Int27 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int28, e =>
            {
                Int28 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int29, e =>
            {
                Int29 = (int)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Int30, e =>
            {
                Int30 = (int)e;
            });

            // Double slots are read with XML numeric rules, which use invariant formatting, so
            // "0.5" parses regardless of the current culture.
            rootElement.PerformIfElementExists(XmlNames.Double01, e =>
            {
                Double01 = (double)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Double02, e =>
            {
                Double02 = (double)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Double03, e =>
            {
                Double03 = (double)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Double04, e =>
            {
                Double04 = (double)e;
            });
            rootElement.PerformIfElementExists(XmlNames.Double05, e =>
            {
                Double05 = (double)e;
            });
            // String slots keep the element text as is; an element written by ToXElement always
            // has non-whitespace text, because whitespace-only strings are never written.
            rootElement.PerformIfElementExists(XmlNames.String01, e =>
            {
                String01 = (string)e;
            });
            rootElement.PerformIfElementExists(XmlNames.String02, e =>
            {
                String02 = (string)e;
            });
            rootElement.PerformIfElementExists(XmlNames.String03, e =>
            {
                String03 = (string)e;
            });
            rootElement.PerformIfElementExists(XmlNames.String04, e =>
            {
                String04 = (string)e;
            });
            rootElement.PerformIfElementExists(XmlNames.String05, e =>
            {
                String05 = (string)e;
            });
        }
        /// <summary>
        /// Builds the XML form: a root element with ClassVersion, DeviceSdkId and
        /// OriginatorTypeName always present, followed only by the settings that hold values. The
        /// result is the shape FromXElement and CreateOwner(XElement) read.
        /// </summary>
        public XElement ToXElement()
        {
            // These three children are written unconditionally; a null OriginatorTypeName still
            // produces its element, only without content.
            XElement element = new XElement(XmlNames.Root, new XElement(XmlNames.VersionElement, formatVersion),
                new XElement(XmlNames.DeviceSdkId, DeviceSdkId),
                new XElement(XmlNames.OriginatorTypeName, OriginatorTypeName));
            // Order of children is not significant to the reader, since FromXElement finds each
            // value by element name, so the barcode settings may appear in any order.
            element.AddElementIfHasValue(NotifyBarcodeReadSuccessful, XmlNames.NotifyBarcodeReadSuccessful);
            element.AddElementIfHasValue(NotifyBarcodeReadFailed, XmlNames.NotifyBarcodeReadFailed);
            element.AddElementIfHasValue(VibrateUponBarcodeNotification, XmlNames.VibrateUponBarcodeNotification);
            element.AddElementIfHasValue(BarcodeSuccessVibrateMS, XmlNames.BarcodeSuccessVibrateMS);

            // Null slots are left out, so a memento with only Bool03 set produces just that one
            // Bool element; reading it into a fresh memento leaves the other nineteen Bool slots
            // null.
            element.AddElementIfHasValue(Bool01, XmlNames.Bool01);
            element.AddElementIfHasValue(Bool02, XmlNames.Bool02);
            element.AddElementIfHasValue(Bool03, XmlNames.Bool03);
            element.AddElementIfHasValue(Bool04, XmlNames.Bool04);
            element.AddElementIfHasValue(Bool05, XmlNames.Bool05);
            element.AddElementIfHasValue(Bool06, XmlNames.Bool06);
            element.AddElementIfHasValue(Bool07, XmlNames.Bool07);
            element.AddElementIfHasValue(Bool08, XmlNames.Bool08);
            element.AddElementIfHasValue(Bool09, XmlNames.Bool09);
            element.AddElementIfHasValue(Bool10, XmlNames.Bool10);
            element.AddElementIfHasValue(Bool11, XmlNames.Bool11);
            element.AddElementIfHasValue(Bool12, XmlNames.Bool12);
            element.AddElementIfHasValue(Bool13, XmlNames.Bool13);
            element.AddElementIfHasValue(Bool14, XmlNames.Bool14);
            element.AddElementIfHasValue(Bool15, XmlNames.Bool15);
            element.AddElementIfHasValue(Bool16, XmlNames.Bool16);
            element.AddElementIfHasValue(Bool17, XmlNames.Bool17);
            element.AddElementIfHasValue(Bool18, XmlNames.Bool18);
            element.AddElementIfHasValue(Bool19, XmlNames.Bool19);
            element.AddElementIfHasValue(Bool20, XmlNames.Bool20);

            element.AddElementIfHasValue(Int01, XmlNames.Int01);
            element.AddElementIfHasValue(Int02, XmlNames.Int02);
            element.AddElementIfHasValue(Int03, XmlNames.Int03);
            element.AddElementIfHasValue(Int04, XmlNames.Int04);
            element.AddElementIfHasValue(Int05, XmlNames.Int05);
            element.AddElementIfHasValue(Int06, XmlNames.Int06);
            element.AddElementIfHasValue(Int07, XmlNames.Int07);
            element.AddElementIfHasValue(Int08, XmlNames.Int08);
            element.AddElementIfHasValue(Int09, XmlNames.Int09);
            element.AddElementIfHasValue(Int10, XmlNames.Int10);
            element.AddElementIfHasValue(Int11, XmlNames.Int11);
            element.AddElementIfHasValue(Int12, XmlNames.Int12);
            element.AddElementIfHasValue(Int13, XmlNames.Int13);
            element.AddElementIfHasValue(Int14, XmlNames.Int14);
            element.AddElementIfHasValue(Int15, XmlNames.Int15);
            element.AddElementIfHasValue(Int16, XmlNames.Int16);
            element.AddElementIfHasValue(Int17, XmlNames.Int17);
            element.AddElementIfHasValue(Int18, XmlNames.Int18);
            element.AddElementIfHasValue(Int19, XmlNames.Int19);
            element.AddElementIfHasValue(Int20, XmlNames.Int20);
            element.AddElementIfHasValue(Int21, XmlNames.Int21);
            element.AddElementIfHasValue(Int22, XmlNames.Int22);
            element.AddElementIfHasValue(Int23, XmlNames.Int23);
            element.AddElementIfHasValue(Int24, XmlNames.Int24);
            element.AddElementIfHasValue(Int25, XmlNames.Int25);
            element.AddElementIfHasValue(Int26, XmlNames.Int26);
            element.AddElementIfHasValue(Int27, XmlNames.Int27);
            element.AddElementIfHasValue(Int28, XmlNames.Int28);
            element.AddElementIfHasValue(Int29, XmlNames.Int29);
            element.AddElementIfHasValue(Int30, XmlNames.Int30);

            element.AddElementIfHasValue(Double01, XmlNames.Double01);
            element.AddElementIfHasValue(Double02, XmlNames.Double02);
            element.AddElementIfHasValue(Double03, XmlNames.Double03);
            element.AddElementIfHasValue(Double04, XmlNames.Double04);
            element.AddElementIfHasValue(Double05, XmlNames.Double05);

            // Strings are skipped when null, empty or only whitespace. For example, String02 = "
            // " is not written, so reading the XML into a new memento gives String02 null, and
            // IsStateEqual then reports the two as different.
            element.AddElementIfNotNullOrWhiteSpace(String01, XmlNames.String01);
            element.AddElementIfNotNullOrWhiteSpace(String02, XmlNames.String02);
            element.AddElementIfNotNullOrWhiteSpace(String03, XmlNames.String03);
            element.AddElementIfNotNullOrWhiteSpace(String04, XmlNames.String04);
            element.AddElementIfNotNullOrWhiteSpace(String05, XmlNames.String05);

            // Returns the DeviceConfigurationMemento element itself, not a wrapper around it.
            return element;
        }

        /// <summary>
        /// Member-by-member copy into a new instance, returned as object to satisfy ICloneable;
        /// callers cast the result back to DeviceConfigurationMemento.
        /// </summary>
        public object Clone()
        {
            // DatabaseId is copied too, so the clone reports ExistsInDatabase exactly as the
            // source does and maps to the same row. Nullable values and strings are copied as
            // values, so later changes to either object do not affect the other.
            return new DeviceConfigurationMemento
            {
                DatabaseId = DatabaseId,
                DeviceSdkId = DeviceSdkId,
                OriginatorTypeName = OriginatorTypeName,
                NotifyBarcodeReadFailed = NotifyBarcodeReadFailed,
                NotifyBarcodeReadSuccessful = NotifyBarcodeReadSuccessful,
                VibrateUponBarcodeNotification = VibrateUponBarcodeNotification,
                BarcodeSuccessVibrateMS = BarcodeSuccessVibrateMS,

                Bool01 = Bool01, Bool02 = Bool02, Bool03 = Bool03, Bool04 = Bool04, Bool05 = Bool05,
                Bool06 = Bool06, Bool07 = Bool07, Bool08 = Bool08, Bool09 = Bool09, Bool10 = Bool10,
                Bool11 = Bool11, Bool12 = Bool12, Bool13 = Bool13, Bool14 = Bool14, Bool15 = Bool15,
                Bool16 = Bool16, Bool17 = Bool17, Bool18 = Bool18, Bool19 = Bool19, Bool20 = Bool20,

                Int01 = Int01, Int02 = Int02, Int03 = Int03, Int04 = Int04, Int05 = Int05,
                Int06 = Int06, Int07 = Int07, Int08 = Int08, Int09 = Int09, Int10 = Int10,
                Int11 = Int11, Int12 = Int12, Int13 = Int13, Int14 = Int14, Int15 = Int15,
                Int16 = Int16, Int17 = Int17, Int18 = Int18, Int19 = Int19, Int20 = Int20,
                Int21 = Int21, Int22 = Int22, Int23 = Int23, Int24 = Int24, Int25 = Int25,
                Int26 = Int26, Int27 = Int27, Int28 = Int28, Int29 = Int29, Int30 = Int30,

                Double01 = Double01, Double02 = Double02, Double03 = Double03,
                Double04 = Double04, Double05 = Double05,
                String01 = String01, String02 = String02, String03 = String03,
                String04 = String04, String05 = String05
            };
        }
    }

}
