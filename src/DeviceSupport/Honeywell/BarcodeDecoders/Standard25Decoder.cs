/*
 * Maps the Standard 2 of 5 decoder's length limits onto the memento's length fields, defaulting to
 * 4 and 48 through the constants. Each setter hands old value, new value and a write-back lambda
 * to the base Set method. Interface members forward to the base, so all views share state.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Standard25Decoder : HoneywellDecoderWithLengthBase, IStandard25Decoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const int minimumLengthDefaultValue = 4;
		internal const int maximumLengthDefaultValue = 48;

		/// <summary>
		/// The number 29 and the display name go to the base. The parameterless constructor
		/// supplies null.
		/// </summary>
		public Standard25Decoder(BarcodeDecoderMemento memento)
			: base(memento, 29, "Standard 25") { }
		public Standard25Decoder()
			: this(null) { }

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			// Returns the raw memento field. Unset reads as null rather than 4.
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
