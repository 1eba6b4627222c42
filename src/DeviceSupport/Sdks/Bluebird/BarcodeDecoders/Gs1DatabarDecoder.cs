/*
 * Exposes GS1 DataBar settings as properties over memento slots: four switches in Bool01 to
 * Bool04, and the security level as an int in Int01. Each getter returns the stored value, or the
 * matching constant while the slot is null; that constant is also the default the Option attribute
 * advertises. Setters give the base Set method the current slot value, the new value, a delegate
 * that writes the slot and the property name. The IBarcodeDecoder members forward to the base
 * class, so replacing the memento through the interface changes every value read here.
 */
using System;
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Gs1DatabarDecoder : BluebirdDecoderBase, IGs1DatabarDecoder
	{
		const bool limitedDefaultValue = false;
		const bool expandedDefaultValue = false;
		const bool gs1128EmulationModeDefaultValue = false;
		const bool convertToUpcEanDefaultValue = false;
		/// <summary>
		/// Example: with Int01 null, SecurityLevel reads Level3. Once an int is stored, it is cast
		/// back to Gs1SecurityLevel as is, whether or not a member has that value.
		/// </summary>
		const Gs1SecurityLevel securityLevelDefaultValue = Gs1SecurityLevel.Level3;

		#region Constructors

		public Gs1DatabarDecoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public Gs1DatabarDecoder (BarcodeDecoderMemento momento) : base (momento, 100, "GS1 Databar")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Toggle GS1 DataBar Limited. Default is false.
		/// </summary>
		[Option (
			Title = "Limited",
			DefaultValue = limitedDefaultValue
		)]
		public bool Limited
		{
			get { return Memento.Bool01 ?? limitedDefaultValue; }
			set
			{
				Set (Memento.Bool01, (bool?) value, newValue => Memento.Bool01 = newValue, "Limited");
			}
		}

		/// <summary>
		/// Toggle GS1 DataBar Expanded. Default is false.
		/// </summary>
		[Option (
			Title = "Expanded",
			DefaultValue = expandedDefaultValue
		)]
		public bool Expanded
		{
			get { return Memento.Bool02 ?? expandedDefaultValue; }
			set
			{
				Set (Memento.Bool02, (bool?) value, newValue => Memento.Bool02 = newValue, "Expanded");
			}
		}

		/// <summary>
		/// Set GS1 128 Emulation Mode. Default is false.
		/// </summary>
		[Option (
			Title = "Gs1128EmulationMode",
			DefaultValue = gs1128EmulationModeDefaultValue
		)]
		public bool Gs1128EmulationMode
		{
			get { return Memento.Bool03 ?? gs1128EmulationModeDefaultValue; }
			set
			{
				// Each property writes its own slot, so reusing Bool03 for another option here
				// would make the two share one value.
				Set (Memento.Bool03, (bool?) value, newValue => Memento.Bool03 = newValue, "Gs1128EmulationMode");
			}
		}

		/// <summary>
		/// Toggle GS1 DataBar convert to UPC EAN. Default is false.
		/// </summary>
		[Option (
			Title = "Convert to UPC EAN",
			DefaultValue = convertToUpcEanDefaultValue
		)]
		public bool ConvertToUpcEan
		{
			get { return Memento.Bool04 ?? convertToUpcEanDefaultValue; }
			set
			{
				Set (Memento.Bool04, (bool?) value, newValue => Memento.Bool04 = newValue, "ConvertToUpcEan");
			}
		}

		/// <summary>
		/// Set the security level applied to GS1 DataBar barcodes. Default is level3.
		/// </summary>
		[Option (
			Title = "Security Level",
			DefaultValue = securityLevelDefaultValue
		)]
		public Gs1SecurityLevel SecurityLevel
		{
			get { return (Gs1SecurityLevel?) Memento.Int01 ?? securityLevelDefaultValue; }
			set
			{
				Set (Memento.Int01, (int?) value, newValue => Memento.Int01 = newValue, "SecurityLevel");
			}
		}

		#endregion Public Properties

		#region IBarcodeDecoder Members

		bool IBarcodeDecoder.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		int IBarcodeDecoder.DeviceSdkId
		{
			get { return DeviceSdkId; }
			set { DeviceSdkId = value; }
		}

		int IBarcodeDecoder.DecoderId
		{
			get { return DecoderId; }
		}

		string IBarcodeDecoder.Name
		{
			get { return Name; }
		}

		BarcodeDecoderMemento IBarcodeDecoder.Memento
		{
			get { return Memento; }
			set { Memento = value; }
		}

		#endregion IBarcodeDecoder Members
	}
}
