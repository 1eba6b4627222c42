/*
 * Holds the stored settings of one barcode decoder as a row of the BarcodeDecoder table and as an
 * XML element, and rebuilds a live decoder from them. A fixed set of named settings is followed by
 * generic nullable slots of bool, int, double and string kind, whose meaning this class does not
 * define. ToXElement writes the required identity values unconditionally and each optional value
 * through a helper, and FromXElement reads them back under the same XmlNames entries. IsStateEqual
 * compares the settings, and CreateOwner uses OriginatorTypeName to instantiate the decoder and
 * hand it this memento.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Linq;

using Calcium;
using Calcium.IO;

using Lanrabex.Data;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.Xml;

using SQLite;


namespace Lanrabex.DeviceSupport.BarcodeModel
{
	/// <summary>
	/// Each instance is one row keyed by DatabaseId and linked to a device configuration row by
	/// DeviceConfigurationId; the Table attribute binds it to the table named by TableName.
	/// </summary>
	[ObfuscationAttribute (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	[Table(TableName)]
    [DebuggerDisplay("DecoderId = {DecoderId}, Enabled = {Enabled}")]
    public class BarcodeDecoderMemento : IDatabaseObject, IStateEquatable<BarcodeDecoderMemento>, IStateEquatable, IXmlConvertible
	{
		internal const string TableName = "BarcodeDecoder";
		/// <summary>
		/// Column name of the primary key, applied to DatabaseId below.
		/// </summary>
		internal const string IdColumnName = "Id";

	    /// <summary>
	    /// Written into the ClassVersion element by ToXElement; FromXElement does not read it back.
	    /// </summary>
	    private const int formatVersion = 1;
	    
	    /// <summary>
	    /// Element names shared by ToXElement and FromXElement; renaming one here changes both, so
	    /// XML written under the old name would no longer be read into that property.
	    /// </summary>
	    internal static class XmlNames
	    {
		    internal const string Root = "BarcodeDecoderMemento";
		    internal const string VersionElement = "ClassVersion";
		    
		    internal const string OriginatorTypeName = "OriginatorTypeName";
		    internal const string DeviceSdkId = "DeviceSdkId";
		    internal const string DecoderId = "DecoderId";

		    internal const string Enabled = "Enabled";
		    internal const string MinimumLength = "MinimumLength";
		    internal const string MaximumLength = "MaximumLength";
		    internal const string Redundancy = "Redundancy";
		    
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

		    internal const string Int01 = "Int01";
		    internal const string Int02 = "Int02";
		    internal const string Int03 = "Int03";
		    internal const string Int04 = "Int04";
		    internal const string Int05 = "Int05";
		    internal const string Int06 = "Int06";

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
		    internal const string String06 = "String06";
	    }
	    
	    /// <summary>
	    /// Leaves every value at its default: DatabaseId is 0, so ExistsInDatabase is false, and
	    /// all nullable and string values are null.
	    /// </summary>
	    public BarcodeDecoderMemento()
	    { }
	    
	    /// <summary>
	    /// Fills the instance from XML and throws as FromXElement does, so a null element or one
	    /// lacking DeviceSdkId or DecoderId fails construction.
	    /// </summary>
	    public BarcodeDecoderMemento(XElement element)
	    { FromXElement(element); }
	    
		/// <summary>
		/// Assigned by the database on insert because of AutoIncrement; it stays 0 until then,
		/// which ExistsInDatabase relies on.
		/// </summary>
		[PrimaryKey]
		[AutoIncrement]
		[Column(IdColumnName)]
		public int DatabaseId { get; set; }
        
        /// <summary>
        /// Links the row to its owning DeviceConfigurationMemento row and is declared to cascade on
        /// delete. It is neither written to XML nor compared in IsStateEqual.
        /// </summary>
        [ForeignKey(typeof(DeviceConfigurationMemento), OnDeleteAction = ForeignKeyAction.Cascade)]
        public int DeviceConfigurationId { get; set; }
        
        public int DeviceSdkId { get; set; }
        
        /// <summary>
        /// Passed to Type.GetType by CreateOwner, so it must be a name that Type.GetType can
        /// resolve: an assembly-qualified name unless the type lives in the calling assembly or the
        /// core library.
        /// </summary>
        public string OriginatorTypeName { get; set; }
        
        public int DecoderId { get; set; }
        
        /// <summary>
        /// Null means no value recorded; IsStateEqual treats two nulls as equal but null and false
        /// as different.
        /// </summary>
        public bool? Enabled { get; set; }
        
        public int? MinimumLength { get; set; }
		
        public int? MaximumLength { get; set; }

        public bool? Redundancy { get; set; }


		/// <summary>
		/// Builds a new decoder of the recorded type through its public parameterless constructor
		/// and then assigns this memento to it. Type.GetType is called with throwOnError true, so
		/// an unknown name throws instead of returning null; a type without such a constructor also
		/// throws, and one not implementing IBarcodeDecoder fails at the cast.
		/// </summary>
		public IBarcodeDecoder CreateOwner()
		{
			IBarcodeDecoder owner = (IBarcodeDecoder) Activator.CreateInstance (Type.GetType (OriginatorTypeName, true));
			owner.Memento = this;
			return owner;
		}


		/// <summary>
		/// Not a column because of Ignore; derived from DatabaseId, so a new memento with 0 gives
		/// false and one inserted as row 7 gives true.
		/// </summary>
		[Ignore]
		public bool ExistsInDatabase
		{
			get { return (DatabaseId > 0); }
		}
		
		
		#region Optional values
        /// <summary>
        /// Generic slots: each is stored as its own column, written to XML under the matching
        /// XmlNames entry and included in IsStateEqual.
        /// </summary>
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
        
        public int? Int01 { get; set; }
        public int? Int02 { get; set; }
        public int? Int03 { get; set; }
        public int? Int04 { get; set; }
        public int? Int05 { get; set; }
        public int? Int06 { get; set; }
        
        public double? Double01 { get; set; }
        public double? Double02 { get; set; }
        public double? Double03 { get; set; }
        public double? Double04 { get; set; }
        public double? Double05 { get; set; }
        
        public string String01 { get; set; }
        public string String02 { get; set; }
        public string String03 { get; set; }
        public string String04 { get; set; }
        public string String05 { get; set; }
        public string String06 { get; set; }
		#endregion
		
		
		/// <summary>
		/// A null or non-memento argument becomes null through the as cast, so the typed overload
		/// returns false.
		/// </summary>
		bool IStateEquatable.IsStateEqual(object other)
		{ return IsStateEqual(other as BarcodeDecoderMemento); }
		
		/// <summary>
		/// Compares settings only: DatabaseId, DeviceConfigurationId, OriginatorTypeName and
		/// DecoderId are left out, so two rows holding the same settings under different ids
		/// compare equal. Nullable operands use lifted equality, where null equals only null;
		/// double slots compare with ==, so a NaN never equals itself; strings compare ordinally by
		/// value.
		/// </summary>
		public bool IsStateEqual(BarcodeDecoderMemento other)
		{
			if (other == null)
				return false;
			
			return (DeviceSdkId == other.DeviceSdkId 
			        && Enabled == other.Enabled 
			        && MinimumLength == other.MinimumLength
			        && MaximumLength == other.MaximumLength
			        && Redundancy == other.Redundancy
	        
			        && Bool01 == other.Bool01 && Bool02 == other.Bool02 && Bool03 == other.Bool03 && Bool04 == other.Bool04
			        && Bool05 == other.Bool05 && Bool06 == other.Bool06 && Bool07 == other.Bool07 && Bool08 == other.Bool08
			        && Bool09 == other.Bool09 && Bool10 == other.Bool10 && Bool11 == other.Bool11 && Bool12 == other.Bool12
			        && Bool13 == other.Bool13 && Bool14 == other.Bool14 && Bool15 == other.Bool15 && Bool16 == other.Bool16
	        
			        && Int01 == other.Int01 && Int02 == other.Int02 && Int03 == other.Int03 && Int04 == other.Int04
			        && Int05 == other.Int05 && Int06 == other.Int06

			        && Double01 == other.Double01 && Double02 == other.Double02 && Double03 == other.Double03
			        && Double04 == other.Double04	&& Double05 == other.Double05
	        
			        && String01 == other.String01 && String02 == other.String02 && String03 == other.String03 
			        && String04 == other.String04 && String05 == other.String05 && String06 == other.String06
				);
		}
		
		#region XML
		/// <summary>
		/// Accepts either an element that wraps a BarcodeDecoderMemento child or that memento
		/// element itself.
		/// </summary>
		public void FromXElement (XElement element)
		{
			AssertArg.IsNotNull (element, nameof(element));
			
			XElement root = element.Element (XmlNames.Root) ?? element;
			
			// The explicit casts differ on absence: the string cast yields null, while the int
			// casts throw ArgumentNullException for a missing element and FormatException for
			// non-numeric text.
			OriginatorTypeName 	= (string) root.Element (XmlNames.OriginatorTypeName);
			DeviceSdkId 		= (int) root.Element (XmlNames.DeviceSdkId);
			DecoderId 		 	= (int) root.Element (XmlNames.DecoderId);

			// Optional values are set only inside these lambdas, so a slot the helper does not
			// invoke keeps its previous value instead of being reset to null. The bool cast
			// follows XmlConvert rules, so an Enabled element holding 1 sets Enabled to true.
			root.PerformIfElementExists (XmlNames.Enabled, e => Enabled = (bool)e);
			root.PerformIfElementExists (XmlNames.MinimumLength, e => MinimumLength = (int)e);
			root.PerformIfElementExists (XmlNames.MaximumLength, e => MaximumLength = (int)e);
			root.PerformIfElementExists (XmlNames.Redundancy, e => Redundancy = (bool)e);

			root.PerformIfElementExists (XmlNames.Bool01, e => Bool01 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool02, e => Bool02 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool03, e => Bool03 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool04, e => Bool04 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool05, e => Bool05 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool06, e => Bool06 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool07, e => Bool07 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool08, e => Bool08 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool09, e => Bool09 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool10, e => Bool10 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool11, e => Bool11 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool12, e => Bool12 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool13, e => Bool13 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool14, e => Bool14 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool15, e => Bool15 = (bool)e);
			root.PerformIfElementExists (XmlNames.Bool16, e => Bool16 = (bool)e);
			
			root.PerformIfElementExists (XmlNames.Int01, e => Int01 = (int)e);
			root.PerformIfElementExists (XmlNames.Int02, e => Int02 = (int)e);
			root.PerformIfElementExists (XmlNames.Int03, e => Int03 = (int)e);
			root.PerformIfElementExists (XmlNames.Int04, e => Int04 = (int)e);
			root.PerformIfElementExists (XmlNames.Int05, e => Int05 = (int)e);
			root.PerformIfElementExists (XmlNames.Int06, e => Int06 = (int)e);
			
			root.PerformIfElementExists (XmlNames.Double01, e => Double01 = (double)e);
			root.PerformIfElementExists (XmlNames.Double02, e => Double02 = (double)e);
			root.PerformIfElementExists (XmlNames.Double03, e => Double03 = (double)e);
			root.PerformIfElementExists (XmlNames.Double04, e => Double04 = (double)e);
			root.PerformIfElementExists (XmlNames.Double05, e => Double05 = (double)e);
			
			root.PerformIfElementExists (XmlNames.String01, e => String01 = (string)e);
			root.PerformIfElementExists (XmlNames.String02, e => String02 = (string)e);
			root.PerformIfElementExists (XmlNames.String03, e => String03 = (string)e);
			root.PerformIfElementExists (XmlNames.String04, e => String04 = (string)e);
			root.PerformIfElementExists (XmlNames.String05, e => String05 = (string)e);
			root.PerformIfElementExists (XmlNames.String06, e => String06 = (string)e);
		}
		
		/// <summary>
		/// Emits the root with ClassVersion, OriginatorTypeName, DeviceSdkId and DecoderId in that
		/// order, then the optional values. A null OriginatorTypeName still yields an empty
		/// OriginatorTypeName element, which FromXElement reads back as an empty string, not null.
		/// </summary>
		public XElement ToXElement()
		{
			var element = new XElement (
				XmlNames.Root,
				new XElement (XmlNames.VersionElement, formatVersion),

				new XElement (XmlNames.OriginatorTypeName, OriginatorTypeName),
				new XElement (XmlNames.DeviceSdkId, DeviceSdkId),
				new XElement (XmlNames.DecoderId, DecoderId));
			
			// Each property must be paired with the same XmlNames entry as in FromXElement for its
			// value to return to the same slot.
			element.AddElementIfHasValue (Enabled, XmlNames.Enabled);
			element.AddElementIfHasValue (MinimumLength, XmlNames.MinimumLength);
			element.AddElementIfHasValue (MaximumLength, XmlNames.MaximumLength);
			element.AddElementIfHasValue (Redundancy, XmlNames.Redundancy);

			element.AddElementIfHasValue (Bool01, XmlNames.Bool01);
			element.AddElementIfHasValue (Bool02, XmlNames.Bool02);
			element.AddElementIfHasValue (Bool03, XmlNames.Bool03);
			element.AddElementIfHasValue (Bool04, XmlNames.Bool04);
			element.AddElementIfHasValue (Bool05, XmlNames.Bool05);
			element.AddElementIfHasValue (Bool06, XmlNames.Bool06);
			element.AddElementIfHasValue (Bool07, XmlNames.Bool07);
			element.AddElementIfHasValue (Bool08, XmlNames.Bool08);
			element.AddElementIfHasValue (Bool09, XmlNames.Bool09);
			element.AddElementIfHasValue (Bool10, XmlNames.Bool10);
			element.AddElementIfHasValue (Bool11, XmlNames.Bool11);
			element.AddElementIfHasValue (Bool12, XmlNames.Bool12);
			element.AddElementIfHasValue (Bool13, XmlNames.Bool13);
			element.AddElementIfHasValue (Bool14, XmlNames.Bool14);
			element.AddElementIfHasValue (Bool15, XmlNames.Bool15);
			element.AddElementIfHasValue (Bool16, XmlNames.Bool16);
			
			element.AddElementIfHasValue (Int01, XmlNames.Int01);
			element.AddElementIfHasValue (Int02, XmlNames.Int02);
			element.AddElementIfHasValue (Int03, XmlNames.Int03);
			element.AddElementIfHasValue (Int04, XmlNames.Int04);
			element.AddElementIfHasValue (Int05, XmlNames.Int05);
			element.AddElementIfHasValue (Int06, XmlNames.Int06);
			
			element.AddElementIfHasValue (Double01, XmlNames.Double01);
			element.AddElementIfHasValue (Double02, XmlNames.Double02);
			element.AddElementIfHasValue (Double03, XmlNames.Double03);
			element.AddElementIfHasValue (Double04, XmlNames.Double04);
			element.AddElementIfHasValue (Double05, XmlNames.Double05);
			
			// Strings pass through AddElementIfNotNullOrWhiteSpace instead of the HasValue helper
			// used above, and FromXElement reads each back with a string cast that returns the
			// element text.
			element.AddElementIfNotNullOrWhiteSpace (String01, XmlNames.String01);
			element.AddElementIfNotNullOrWhiteSpace (String02, XmlNames.String02);
			element.AddElementIfNotNullOrWhiteSpace (String03, XmlNames.String03);
			element.AddElementIfNotNullOrWhiteSpace (String04, XmlNames.String04);
			element.AddElementIfNotNullOrWhiteSpace (String05, XmlNames.String05);
			element.AddElementIfNotNullOrWhiteSpace (String06, XmlNames.String06);
			
			return element;
		}
		#endregion
	}
}
