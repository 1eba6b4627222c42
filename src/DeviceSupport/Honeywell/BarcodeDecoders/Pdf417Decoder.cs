/*
 * Maps the PDF417 decoder's length limits onto the memento's MinimumLength and MaximumLength
 * fields, with defaults of 1 and 2750 taken from the constants. Setters route through the base Set
 * method with a lambda that writes the memento. Explicit interface members forward to the base
 * members, so they read and write the same state.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Pdf417Decoder : HoneywellDecoderWithLengthBase, IPdf417Decoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const int minimumLengthDefaultValue = 1;
		internal const int maximumLengthDefaultValue = 2750;

		/// <summary>
		/// Each decoder class here hands the base its own number, 20 to 30. This class passes 22
		/// with its display name.
		/// </summary>
		public Pdf417Decoder(BarcodeDecoderMemento memento)
			: base(memento, 22, "Pdf-417") { }
		public Pdf417Decoder()
			: this(null) { }

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			get { return this.Memento.MinimumLength; }
			// The value is stored as given, including null. No check keeps it at or below
			// MaximumLength.
			set { Set(Memento.MinimumLength, value, (int? newValue) => { Memento.MinimumLength = newValue; }, "MinimumLength"); }
		}

		[Option(Title = "Maximum Length", DefaultValue = maximumLengthDefaultValue)]
		public override int? MaximumLength
		{
			get { return this.Memento.MaximumLength; }
			set { Set(Memento.MaximumLength, value, (int? newValue) => { Memento.MaximumLength = newValue; }, "MaximumLength"); }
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
