/*
 * Exposes the Code 39 decoder's settings as typed properties backed by numbered memento slots, and
 * forwards IBarcodeDecoder members to CipherLabDecoderBase. The length getters fall back to 4 and
 * 55, and their setters reject values outside 0..55. Each flag getter returns false when its slot
 * is unset. Every setter passes the current slot value, the new value, a write-back lambda and the
 * property name to the base Set.
 */
using System;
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
	public class Code39Decoder : CipherLabDecoderBase, ICode39Decoder
	{
		#region Constructor
		public Code39Decoder() : this(null)
		{
		}

		public Code39Decoder(BarcodeDecoderMemento momento) : base(momento, 65,
			"Code39")

		{
		}

		#endregion

		#region Bindable Properties
		/// <summary>
		/// Slots used here: Int01 Length1, Int02 Length2, Bool01 CheckDigitVerification, Bool02
		/// ConvertToCode32, Bool03 ConvertToCode32Prefix, Bool04 FullASCII and Bool05
		/// TransmitCheckDigit. The slot order does not follow the declaration order, so check the
		/// slot before adding a property.
		/// </summary>
		private const int lengthMinDefaultValue = 4;

		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set
			{
				// Example: a fresh memento reads Length1 as 4, Length2 as 55, and every flag as
				// false. Writing -1 or 56 fails this inclusive check before the memento is
				// touched.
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

		private const bool convertToCode32DefaultValue = false;

		[Option(Title = "Convert to Code32", DefaultValue = convertToCode32DefaultValue)]
		public bool ConvertToCode32
		{
			// Uses Bool02; an unset slot gives false.
			get { return Memento.Bool02 ?? convertToCode32DefaultValue; }
			set { Set(Memento.Bool02, value, newValue => { Memento.Bool02 = newValue; }, "ConvertToCode32"); }
		}

		private const bool convertToCode32PrefixDefaultValue = false;

		[Option(Title = "Convert to Code32 Prefix", DefaultValue = convertToCode32PrefixDefaultValue)]
		public bool ConvertToCode32Prefix
		{
			// Stored separately from ConvertToCode32 in Bool03, so the getter does not depend on
			// ConvertToCode32's value.
			get { return Memento.Bool03 ?? convertToCode32PrefixDefaultValue; }
			set { Set(Memento.Bool03, value, newValue => { Memento.Bool03 = newValue; }, "ConvertToCode32Prefix"); }
		}

		private const bool fullAsciiEnabledDefaultValue = false;

		[Option(Title = "Full ASCII", DefaultValue = fullAsciiEnabledDefaultValue)]
		public bool FullASCII
		{
			get { return Memento.Bool04 ?? fullAsciiEnabledDefaultValue; }
			set { Set(Memento.Bool04, value, newValue => { Memento.Bool04 = newValue; }, "FullASCII"); }
		}

		private const bool verifyCheckDigitDefaultValue = false;

		[Option(Title = "Check Digit Verification", DefaultValue = verifyCheckDigitDefaultValue)]
		public bool CheckDigitVerification
		{
			// Uses Bool01 even though this property is declared after the Bool02 through Bool04
			// properties, so adding a property must avoid this slot.
			get { return Memento.Bool01 ?? verifyCheckDigitDefaultValue; }
			set { Set(Memento.Bool01, value, newValue => { Memento.Bool01 = newValue; }, "CheckDigitVerification"); }
		}

		private const bool transmitCheckDigitDefaultValue = false;

		[Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
		public bool TransmitCheckDigit
		{
			// Uses Bool05, the highest flag slot in this class.
			get { return Memento.Bool05 ?? transmitCheckDigitDefaultValue; }
			set { Set(Memento.Bool05, value, newValue => { Memento.Bool05 = newValue; }, "TransmitCheckDigit"); }
		}
		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Forwards each member to the base, so interface and class callers share one state.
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
