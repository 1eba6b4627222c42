/*
 * Exposes the Codabar decoder's settings as typed properties stored in numbered slots of the
 * shared memento, with the same constructor chain and interface forwarding as the other decoders.
 * Each getter reads its slot and substitutes a default when the slot is null. Each setter passes
 * the current slot value, the new value, a write-back lambda and the property name to the base
 * Set. The Option attributes give each property a title, a default and, for the lengths, a range.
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
	public class CodabarDecoder : CipherLabDecoderBase, ICodabarDecoder
	{
		#region Constructor
		public CodabarDecoder() : this(null)
		{
		}

		public CodabarDecoder(BarcodeDecoderMemento momento) : base(momento, 71,
			"Codabar")

		{
		}

		#endregion

		#region Bindable Properties
		/// <summary>
		/// Slots used here: Int01 Length1, Int02 Length2, Int03 NotisEditingType, Int04
		/// VerifyCheckDigit, Bool01 ClsiEditing, Bool02 NotisEditing and Bool03 TransmitCheckDigit.
		/// Moving a property to another slot would load stored mementos into the wrong setting.
		/// </summary>
		private const int lengthMinDefaultValue = 4;

		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set
			{
				// Example: a fresh memento reads Length1 as 4. Setting 55 passes this inclusive
				// 0..55 check, but 56 or -1 fails before the memento is written.
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length1");
				Set(Memento.Int01, value, newValue => { Memento.Int01 = newValue; }, "Length1");
			}
		}

		private const int lengthMaxDefaultValue = 55;

		[OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length2
		{
			// Length2 has the same 0..55 bound and reads 55 when Int02 is unset.
			get { return Memento.Int02 ?? lengthMaxDefaultValue; }
			set
			{
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length2");
				Set(Memento.Int02, value, newValue => { Memento.Int02 = newValue; }, "Length2");
			}
		}

		private const bool clsiEditingEnabledDefaultValue = false;

		[Option(Title = "CLSI Editing", DefaultValue = clsiEditingEnabledDefaultValue)]
		public bool ClsiEditing
		{
			// Compares with true so that an unset Bool01 reads as false, which matches the
			// declared default.
			get { return Memento.Bool01 == true; }
			set { Set(Memento.Bool01, value, newValue => { Memento.Bool01 = newValue; }, "ClsiEditing"); }
		}

		private const NotisEditingType notisEditingTypeDefaultValue = NotisEditingType.None;

		[Option(Title = "NOTIS Editing Type", DefaultValue = notisEditingTypeDefaultValue)]
		public NotisEditingType NotisEditingType
		{
			// GetValueOrDefault turns an unset Int03 into 0, so the getter returns the enum member
			// with value 0 rather than reading the constant above. The setter stores any cast
			// value without a range check.
			get { return (NotisEditingType)Memento.Int03.GetValueOrDefault(); }
			set { Set(Memento.Int03, (int)value, newValue => { Memento.Int03 = newValue; }, "NotisEditingType"); }
		}

		private const bool notisEditingEnabledDefaultValue = true;

		[Option(Title = "Notis Editing", DefaultValue = notisEditingEnabledDefaultValue)]
		public bool NotisEditing
		{
			// Unlike ClsiEditing, an unset Bool02 reads as true.
			get { return Memento.Bool02 ?? notisEditingEnabledDefaultValue; }
			set { Set(Memento.Bool02, value, newValue => { Memento.Bool02 = newValue; }, "NotisEditing"); }
		}

		private const bool transmitCheckDigitDefaultValue = true;

		[Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
		public bool TransmitCheckDigit
		{
			get { return Memento.Bool03 ?? transmitCheckDigitDefaultValue; }
			set { Set(Memento.Bool03, value, newValue => { Memento.Bool03 = newValue; }, "TransmitCheckDigit"); }
		}

		private const VerifyCheckDigit verifyCheckDigitDefaultValue = VerifyCheckDigit.None;

		[Option(Title = "Verify Check Digit", DefaultValue = verifyCheckDigitDefaultValue)]
		public VerifyCheckDigit VerifyCheckDigit
		{
			// Uses the same pattern as NotisEditingType: an unset Int04 reads as the enum value 0.
			get { return (VerifyCheckDigit)Memento.Int04.GetValueOrDefault(); }
			set { Set(Memento.Int04, (int)value, newValue => { Memento.Int04 = newValue; }, "VerifyCheckDigit"); }
		}

		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Forwards to the base so that interface and class callers see the same state.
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
