/*
 * Holds the settings for one barcode decoder type with a length range. The minimum and maximum
 * lengths are read from and written to the shared memento. Option attributes supply titles and
 * default values of 1 and 3832 for the options UI. The explicit interface members forward to the
 * base-class members.
 */
using System.Reflection;
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(ApplyToMembers = true, Feature = "renaming", Exclude = true)]
	public class AztecDecoder : HoneywellDecoderWithLengthBase, IAztecDecoder
	{
		/// <summary>
		/// Default length range is 1 to 3832.
		/// </summary>
		internal const int minimumLengthDefaultValue = 1;
		internal const int maximumLengthDefaultValue = 3832;

		public AztecDecoder(BarcodeDecoderMemento memento)
			: base(memento, (int)BarcodeDecoderId.Aztec, "Aztec")
		{
		}

		/// <summary>
		/// Passes a null memento to the main constructor. How null is handled is decided by the
		/// base constructor.
		/// </summary>
		public AztecDecoder() : this(null)
		{

		}

		/// <summary>
		/// DefaultValue is the minimum of the default length range above, so that the UI reset and
		/// the initial values agree.
		/// </summary>
		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
			get => Memento.MinimumLength;
			// Set receives the current value, the new value and a callback that writes the
			// memento. The attribute's DefaultValue is only metadata and does not put a value in
			// the memento.
			set => Set(Memento.MinimumLength, value, newValue => Memento.MinimumLength = newValue);
		}

		[Option(Title = "Maximum Length", DefaultValue = maximumLengthDefaultValue)]
		public override int? MaximumLength
		{
			get => Memento.MaximumLength;
			set => Set(Memento.MaximumLength, value, newValue => Memento.MaximumLength = newValue);
		}

		bool IBarcodeDecoder.Enabled { get => Enabled; set => Enabled = value; }
		int IBarcodeDecoder.DeviceSdkId { get => DeviceSdkId; set => DeviceSdkId = value; }
		int IBarcodeDecoder.DecoderId => DecoderId;
		string IBarcodeDecoder.Name => Name;
		BarcodeDecoderMemento IBarcodeDecoder.Memento { get => Memento; set => Memento = value; }
	}
}
