/*
 * Exposes the Interleaved 2 of 5 decoder's options: two length bounds, check-digit verification,
 * EAN-13 conversion, check-digit transmission and a security level. Each option is stored in its
 * own nullable slot of the decoder memento (Int01 to Int04, Bool01 and Bool03). Getters fall back
 * to constants when a slot is null, and integer setters range-check before passing the value and a
 * slot-writing lambda to the base Set. The enum option is stored as an int and cast back on read.
 * The IBarcodeDecoder members forward to the base class.
 */
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;




namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Interleaved2Of5Decoder : CipherLabDecoderBase, IInterleaved2Of5Decoder
	{
		#region Fields

		#region Static

		/// <summary>
		/// Length1's value while Int01 is null.
		/// </summary>
		private const int lengthMinDefaultValue = 4;
		/// <summary>
		/// Serves both as Length2's default and as the upper bound of both length ranges. Changing
		/// it moves the accepted range as well as the default.
		/// </summary>
		private const int lengthMaxDefaultValue = 55;
		/// <summary>
		/// Kept in Int03 as its int value; the getter casts it back to the enum.
		/// </summary>
		private const Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders.CheckDigitVerification checkDigitVerificationDefaultValue = CheckDigitVerification.Disable;
		private const bool convertToEan13DefaultValue = false;
		private const bool transmitCheckDigitDefaultValue = false;
		private const int securityLevelDefaultValue = 1;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="Interleaved2Of5Decoder" /> class
		/// with default values.
		/// </summary>
		public Interleaved2Of5Decoder()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Interleaved2Of5Decoder" /> class
		/// from the specified memento.
		/// </summary>
		public Interleaved2Of5Decoder(global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento momento)
			: base(momento,
				69,
				"Interleaved2Of5")
		{
		}

		#endregion

		#region IBarcodeDecoder members

		#region Memento

		#region Length1

		/// <summary>
		/// Gets or sets the value of the Length1 option.
		/// </summary>
		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			// With an empty memento, Length1 reads 4 and Length2 reads 55.
			get { return base.Memento.Int01 ?? lengthMinDefaultValue; }
			// Each length is checked only against 0 and 55. Nothing compares Length1 with Length2,
			// so Length1 = 40 together with Length2 = 10 is accepted.
			set { AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length1", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\Interleaved2Of5Decoder.cs", 39); base.Set(base.Memento.Int01, value, newValue => base.Memento.Int01 = newValue, "Length1"); }
		}

		#endregion

		#region Length2

		/// <summary>
		/// Gets or sets the value of the Length2 option.
		/// </summary>
		[OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length2
		{
			get { return base.Memento.Int02 ?? lengthMaxDefaultValue; }
			// The same 0 to 55 bounds apply here, so 56 is rejected before Int02 is touched.
			set { AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length2", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\Interleaved2Of5Decoder.cs", 55); base.Set(base.Memento.Int02, value, newValue => base.Memento.Int02 = newValue, "Length2"); }
		}

		#endregion

		#region CheckDigitVerification

		/// <summary>
		/// Gets or sets the value of the CheckDigitVerification option.
		/// </summary>
		[Option(
			Title = "Check Digit Verification",
			DefaultValue = CheckDigitVerification.Disable
			)]
		public CheckDigitVerification CheckDigitVerification
		{
			// The stored int is cast back without validation, so a number with no matching
			// CheckDigitVerification member comes back as an unnamed enum value.
			get { return (CheckDigitVerification) (base.Memento.Int03 ?? (int) checkDigitVerificationDefaultValue); }
			// The enum is converted to int before Set, so Set and the slot both work with the int
			// form.
			set { base.Set(base.Memento.Int03, (int) value, newValue => base.Memento.Int03 = newValue, "CheckDigitVerification"); }
		}

		#endregion

		#region ConvertToEan13

		/// <summary>
		/// Gets or sets the value of the ConvertToEan13 option.
		/// </summary>
		[Option(
			Title = "Convert to EAN13",
			DefaultValue = false
			)]
		public bool ConvertToEan13
		{
			get { return base.Memento.Bool01 ?? convertToEan13DefaultValue; }
			set { base.Set(base.Memento.Bool01, value, newValue => base.Memento.Bool01 = newValue, "ConvertToEan13"); }
		}

		#endregion

		#region TransmitCheckDigit

		/// <summary>
		/// Gets or sets the value of the TransmitCheckDigit option.
		/// </summary>
		[Option(
			Title = "Transmit Check Digit",
			DefaultValue = false
			)]
		public bool TransmitCheckDigit
		{
			// Uses Bool03 while ConvertToEan13 uses Bool01; each option needs a slot that no other
			// option in this class writes.
			get { return base.Memento.Bool03 ?? transmitCheckDigitDefaultValue; }
			set { base.Set(base.Memento.Bool03, value, newValue => base.Memento.Bool03 = newValue, "TransmitCheckDigit"); }
		}

		#endregion

		#region SecurityLevel

		/// <summary>
		/// Gets or sets the value of the SecurityLevel option.
		/// </summary>
		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, MinValue = 0, MaxValue = 3)]
		public int SecurityLevel
		{
			// Int04 holds the level because Int01 to Int03 already hold the lengths and the
			// verification mode; an unset slot reads as 1.
			get { return base.Memento.Int04 ?? securityLevelDefaultValue; }
			// Accepts 0 to 3, matching the OptionIntRange attribute above.
			set { AssertArg.IsBetweenInclusive(0, 3, value, "value", "SecurityLevel", "C:\\TS\\Browser\\Mono\\Source\\DeviceSupport\\DeviceSupport\\Sdks\\CipherLab\\Decoders\\Interleaved2Of5Decoder.cs", 109); base.Set(base.Memento.Int04, value, newValue => base.Memento.Int04 = newValue, "SecurityLevel"); }
		}

		#endregion

		#endregion

		bool global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}
		int global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}
		string global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}
		/// <summary>
		/// Replacing the memento makes all six options read the new slots; any null slot falls back
		/// to the constants above.
		/// </summary>
		global::Lanrabex.DeviceSupport.BarcodeModel.BarcodeDecoderMemento global::Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
