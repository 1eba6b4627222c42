/*
 * Exposes the MSI decoder settings as option properties stored in a memento. The length limits use
 * its length fields, and the check digit mode uses the generic Int01 slot. Each setter hands the
 * current value, the new value and a lambda that writes the memento to the base Set method.
 */
using Android.Graphics;
using Calcium.UserOptionsModel;
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.IO;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class MsiDecoder : HoneywellDecoderWithLengthBase, IMsiDecoder, IBarcodeDecoderWithLength, IBarcodeDecoder
	{
		internal const MsiCheckDigitMode checkDigitModeDefaultValue = MsiCheckDigitMode.NoCheck;
		/// <summary>
		/// The Option attributes below take these constants, so changing 4 or 48 changes the
		/// advertised defaults.
		/// </summary>
		internal const int minimumLengthDefaultValue = 4;
		internal const int maximumLengthDefaultValue = 48;

		public MsiDecoder(BarcodeDecoderMemento memento)
			: base(memento, 21, "MSI") { }
		public MsiDecoder()
			: this(null) { }

		[Option(Title = "Check Digit Mode", DefaultValue = MsiCheckDigitMode.NoCheck)]
		public MsiCheckDigitMode? CheckDigitMode
		{
			get
			{
				// Int01 holds the mode as an int. Null means unset and comes back as null, not as
				// NoCheck.
				var dataType = Memento.Int01;
				// An enum cast does not check membership, so any stored int comes back as some
				// MsiCheckDigitMode value.
				return dataType == null ? null : (MsiCheckDigitMode?)dataType;
			}
			// The old value is converted to the enum so that it compares with the new value. The
			// lambda converts back and stores null for null.
			set { Set((MsiCheckDigitMode?)Memento.Int01, value, newValue => Memento.Int01 = (int?)newValue, "CheckDigitMode"); }
		}

		[Option(Title = "Minimum Length", DefaultValue = minimumLengthDefaultValue)]
		public override int? MinimumLength
		{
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
