/*
 * Exposes the Micro PDF417 decoder settings as option properties whose values live in a memento.
 * Each getter reads a memento field. Each setter passes the old value, the new value and a
 * write-back lambda to the base Set method. The explicit interface members forward to the base
 * members, so the class and its interface views share one state.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class MicroPdf417Decoder : HoneywellDecoderWithLengthBase, IMicroPdf417Decoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const int minimumLengthDefaultValue = 1;
		internal const int maximumLengthDefaultValue = 2750;

		/// <summary>
		/// The parameterless constructor passes null here. The number 20 and the name string go to
		/// the base unchanged.
		/// </summary>
		public MicroPdf417Decoder(BarcodeDecoderMemento memento)
			: base(memento, 20, "Micro-Pdf-417") { }
		public MicroPdf417Decoder()
			: this(null) { }

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			// Returns the stored value as it is, so an unset length reads as null rather than the
			// attribute default of 1.
			get { return this.Memento.MinimumLength; }
			set { Set(Memento.MinimumLength, value, newValue => { Memento.MinimumLength = newValue; }, "MinimumLength"); }
		}

		[Option(Title = "Maximum Length", DefaultValue = maximumLengthDefaultValue)]
		public override int? MaximumLength
		{
			get { return this.Memento.MaximumLength; }
			set { Set(Memento.MaximumLength, value, newValue => { Memento.MaximumLength = newValue; }, "MaximumLength"); }
		}

		bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
		int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }

		int IBarcodeDecoder.DecoderId
		{ get { return DecoderId; } }

		string IBarcodeDecoder.Name
		{ get { return Name; } }

		BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }

	}
}
