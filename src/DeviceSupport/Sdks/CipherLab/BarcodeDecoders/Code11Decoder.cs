/*
 * Exposes the Code 11 decoder's settings as typed properties stored in numbered memento slots, and
 * forwards IBarcodeDecoder members to CipherLabDecoderBase. Getters fall back to a default when
 * their slot is null. Setters hand the current value, the new value, a write-back lambda and the
 * property name to the base Set, and the length setters first check a 0..55 range.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Calcium;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[SuppressMessage("ReSharper", "JoinDeclarationAndInitializer")]
	[SuppressMessage("ReSharper", "RedundantStringFormatCall")]
	[SuppressMessage("ReSharper", "StringLiteralTypo")]
	[SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Code11Decoder : CipherLabDecoderBase, ICode11Decoder
	{
		#region Constructor
		public Code11Decoder() : this(null)
		{
		}

		public Code11Decoder(BarcodeDecoderMemento momento) : base(momento, 103,
			"Code11")

		{
		}

		#endregion

		#region Bindable Properties
		/// <summary>
		/// Slots used here: Int01 Length1, Int02 Length2, Int03 NumberOfCheckDigits and Bool01
		/// TransmitCheckDigit. Reassigning them would make existing mementos load into the wrong
		/// setting.
		/// </summary>
		private const int lengthMinDefaultValue = 4;

		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set
			{
				// Example: with Int01 unset, Length1 reads 4. Assigning 60 fails this inclusive
				// 0..55 check, and the slot stays unchanged.
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length1");
				Set(Memento.Int01, value, newValue => { Memento.Int01 = newValue; }, "Length1");
			}
		}

		private const int lengthMaxDefaultValue = 55;

		[OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length2
		{
			// Reads 55 when Int02 is unset.
			get { return Memento.Int02 ?? lengthMaxDefaultValue; }
			set
			{
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length2");
				Set(Memento.Int02, value, newValue => { Memento.Int02 = newValue; }, "Length2");
			}
		}

		private const NumberOfCheckDigits numberOfCheckDigitsDefaultValue = NumberOfCheckDigits.None;

		[Option(Title = "Number of Check Digits", DefaultValue = numberOfCheckDigitsDefaultValue)]
		public NumberOfCheckDigits NumberOfCheckDigits
		{
			// An unset Int03 becomes 0 and is cast to the enum. The declared default constant is
			// not consulted, and the setter accepts any cast value.
			get { return (NumberOfCheckDigits)Memento.Int03.GetValueOrDefault(); }
			set { Set(Memento.Int03, (int)value, newValue => { Memento.Int03 = newValue; }, "NumberOfCheckDigits"); }
		}

		private const bool transmitCheckDigitDefaultValue = false;

		[Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
		public bool TransmitCheckDigit
		{
			// Returns false when Bool01 is unset.
			get { return Memento.Bool01 ?? transmitCheckDigitDefaultValue; }
			set { Set(Memento.Bool01, value, newValue => { Memento.Bool01 = newValue; }, "TransmitCheckDigit"); }
		}

		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Explicit members forward to the base, so both access paths share state.
		/// </summary>
		bool IBarcodeDecoder.Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		int IBarcodeDecoder.DeviceSdkId
		{
			get { return base.DeviceSdkId; }
			set { base.DeviceSdkId = value; }
		}
		int IBarcodeDecoder.DecoderId
		{
			get { return base.DecoderId; }
		}
		string IBarcodeDecoder.Name
		{
			get { return base.Name; }
		}
		BarcodeDecoderMemento IBarcodeDecoder.Memento
		{
			get { return base.Memento; }
			set { base.Memento = value; }
		}
		#endregion
	}
}
