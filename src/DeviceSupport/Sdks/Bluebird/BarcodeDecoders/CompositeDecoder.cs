/*
 * Exposes the composite symbology options as properties backed by slots of a shared
 * BarcodeDecoderMemento, and returns a fixed default for any slot left null. The three CC switches
 * sit in Bool01 to Bool03, and the UPC composite mode is stored as an int in Int01. Each setter
 * passes the stored value, the new value, a slot-writing delegate and the property name to the
 * base Set method. The IBarcodeDecoder members forward to the base class, so swapping the memento
 * through the interface changes what every option here reads.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	[System.Reflection.Obfuscation (Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class CompositeDecoder : BluebirdDecoderBase, ICompositeDecoder
	{
		const bool cDefaultValue = false;
		const bool abDefaultValue = false;
		const bool tlc39DefaultValue = false;
		/// <summary>
		/// Also used as the attribute DefaultValue, so changing it moves both the advertised
		/// default and what Mode returns while Int01 is null.
		/// </summary>
		const UpcCompositeMode modeDefaultValue = UpcCompositeMode.UpcAlwaysLinked;

		#region Constructors

		public CompositeDecoder () : this ((BarcodeDecoderMemento) null)
		{
		}

		public CompositeDecoder (BarcodeDecoderMemento momento) : base (momento, 70, "Composite")
		{
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Composite CC-C codes. Default is false.
		/// </summary>
		[Option (
			Title = "CC-C",
			DefaultValue = cDefaultValue
		)]
		public bool C
		{
			get { return Memento.Bool01 ?? cDefaultValue; }
			set
			{
				Set (Memento.Bool01, (bool?) value, newValue => Memento.Bool01 = newValue, "C");
			}
		}

		/// <summary>
		/// Composite CC-AB codes. Default is false.
		/// </summary>
		[Option (
			Title = "CC-AB",
			DefaultValue = abDefaultValue
		)]
		public bool AB
		{
			get { return Memento.Bool02 ?? abDefaultValue; }
			set
			{
				Set (Memento.Bool02, (bool?) value, newValue => Memento.Bool02 = newValue, "AB");
			}
		}

		/// <summary>
		/// Composite TLC-39 codes. Default is false.
		/// </summary>
		[Option (
			Title = "TLC-39",
			DefaultValue = tlc39DefaultValue
		)]
		public bool TLC39
		{
			get { return Memento.Bool03 ?? tlc39DefaultValue; }
			set
			{
				Set (Memento.Bool03, (bool?) value, newValue => Memento.Bool03 = newValue, "TLC39");
			}
		}

		/// <summary>
		/// UPC to UPC/EAN composite mode - Determines whether a component encoding is sent based on linear barcode type &amp; composite type. Default is always linked.
		/// </summary>
		[Option (
			Title = "Mode",
			DefaultValue = modeDefaultValue
		)]
		public UpcCompositeMode Mode
		{
			// The enum is stored by its underlying int. An unset slot gives UpcAlwaysLinked, and
			// any stored int is cast back unchanged.
			get { return (UpcCompositeMode?) Memento.Int01 ?? modeDefaultValue; }
			set
			{
				Set (Memento.Int01, (int?) value, newValue => Memento.Int01 = newValue, "Mode");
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
