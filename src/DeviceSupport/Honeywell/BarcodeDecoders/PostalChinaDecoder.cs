/*
 * Maps the China postal decoder's length limits onto the memento's length fields, defaulting to 4
 * and 80 through the constants. Setters pass old value, new value and a write-back lambda to the
 * base Set method. Interface members forward to the base, so both views share the memento.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class PostalChinaDecoder : HoneywellDecoderWithLengthBase, IPostalChinaDecoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const int minimumLengthDefaultValue = 4;
		internal const int maximumLengthDefaultValue = 80;

		/// <summary>
		/// The number 23 and the name string go to the base constructor. The other constructor
		/// passes a null memento.
		/// </summary>
		public PostalChinaDecoder(BarcodeDecoderMemento memento)
			: base(memento, 23, "Postal China") { }
		public PostalChinaDecoder()
			: this(null) { }

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			// An unset value reads as null here. The attribute default of 4 is not substituted.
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
