/*
 * Holds the settings for a decoder that checks code length. Three boolean options sit in Bool01 to
 * Bool03, and two enum options sit in Int01 and Int02. Overrides of the base length and redundancy
 * properties are backed by the memento's MinimumLength, MaximumLength and Redundancy fields. Every
 * setter routes through the inherited Set with a lambda that writes the matching slot, and the
 * IBarcodeDecoder members at the end forward to the inherited ones.
 */
using System;
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Interleaved2Of5Decoder : EmdkDecoderWithLengthBase, IInterleaved2Of5Decoder
	{
		/// <summary>
		/// Hands the fixed decoder id 23 and its name to the length-aware base.
		/// </summary>
		public Interleaved2Of5Decoder(BarcodeDecoderMemento memento) :
			base(memento, 23, "Interleaved2Of5")
		{
		}

		public Interleaved2Of5Decoder() :
			this(null)
		{
		}

		internal const bool convertToEan13DefaultValue = false;
		[Option(Title = "Convert to EAN 13", DefaultValue = convertToEan13DefaultValue)]
		public bool? ConvertToEan13
		{
			get
			{
				// Returns the raw slot, so an option that was never set reads as null rather than
				// false.
				return Memento.Bool01;
			}
			set
			{
				Set<bool?>(
					Memento.Bool01,
					value,
					newValue => Memento.Bool01 = newValue);
			}
		}

		internal const bool reducedQuietZoneDefaultValue = false;
		[Option(Title = "Reduced Quiet Zone", DefaultValue = reducedQuietZoneDefaultValue)]
		public bool? ReducedQuietZone
		{
			get
			{
				return Memento.Bool02;
			}
			set
			{
				Set<bool?>(
					Memento.Bool02,
					value,
					newValue => Memento.Bool02 = newValue);
			}
		}

		internal const bool reportCheckDigitDefaultValue = false;
		/// <summary>
		/// Of the options in this class, only the two check-digit ones set OrderIndex, at -11 and
		/// -10.
		/// </summary>
		[Option(Title = "Report Check Digit", OrderIndex = -11, DefaultValue = reportCheckDigitDefaultValue)]
		public bool? ReportCheckDigit
		{
			get
			{
				return Memento.Bool03;
			}
			set
			{
				Set<bool?>(
					Memento.Bool03,
					value,
					newValue => Memento.Bool03 = newValue);
			}
		}

		internal const SecurityLevel securityLevelDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.SecurityLevel.Level1;
		[Option(Title = "Security Level", DefaultValue = securityLevelDefaultValue)]
		public SecurityLevel? SecurityLevel
		{
			get
			{
				// Security level and check-digit verification share the memento's integer slots,
				// Int01 and Int02, and each setter converts the enum to int before storing it.
				return (SecurityLevel?)Memento.Int01;
			}
			set
			{
				Set<int?>(Memento.Int01, (int?)value,
					newValue => Memento.Int01 = newValue);
			}
		}

		internal const CheckDigitType verifyCheckDigitDefaultValue = CheckDigitType.No;
		[Option(Title = "Verify Check Digit", OrderIndex = -10, DefaultValue = verifyCheckDigitDefaultValue)]
		public CheckDigitType? VerifyCheckDigit
		{
			get
			{
				// Verification is an enum here, while reporting is a plain boolean. A null slot
				// yields null, and an integer that matches no member still converts.
				return (CheckDigitType?)Memento.Int02;
			}
			set
			{
				Set<int?>(Memento.Int02, (int?)value,
					newValue => Memento.Int02 = newValue);
			}
		}

		internal const int length1DefaultValue = 14;
		/// <summary>
		/// The overrides bind the base class's length pair to the memento, with Length1 backed by
		/// MinimumLength and Length2 by MaximumLength.
		/// </summary>
		[Option(Title = "Length 1", DefaultValue = length1DefaultValue)]
		public override int? Length1
		{
			get
			{
				return Memento.MinimumLength;
			}
			set
			{
				Set<int?>(
					Memento.MinimumLength,
					value,
					newValue => Memento.MinimumLength = newValue);
			}
		}

		internal const int length2DefaultValue = 10;
		[Option(Title = "Length 2", DefaultValue = length2DefaultValue)]
		public override int? Length2
		{
			get
			{
				return Memento.MaximumLength;
			}
			set
			{
				Set<int?>(
					Memento.MaximumLength,
					value,
					newValue => Memento.MaximumLength = newValue);
			}
		}

		internal const bool redundancyDefaultValue = true;
		/// <summary>
		/// Of the options in this class, only redundancy defaults to true.
		/// </summary>
		[Option(Title = "Redundancy", DefaultValue = redundancyDefaultValue)]
		public override bool? Redundancy
		{
			get
			{
				return Memento.Redundancy;
			}
			set
			{
				Set<bool?>(
					Memento.Redundancy,
					value,
					newValue => Memento.Redundancy = newValue);
			}
		}

		#region OFF_ProductFlavor_Sdk_Zebra_Emdk
		bool IBarcodeDecoder.Enabled
		{
			get
			{
				return Enabled;
			}

			set
			{
				Enabled = value;
			}
		}

		int IBarcodeDecoder.DeviceSdkId
		{
			get
			{
				return DeviceSdkId;
			}

			set
			{
				DeviceSdkId = value;
			}
		}

		int IBarcodeDecoder.DecoderId
		{
			get
			{
				return DecoderId;
			}
		}

		string IBarcodeDecoder.Name
		{
			get
			{
				return Name;
			}
		}

		/// <summary>
		/// Assigning a new memento through the interface changes the object that every option above
		/// reads and writes.
		/// </summary>
		BarcodeDecoderMemento IBarcodeDecoder.Memento
		{
			get
			{
				return Memento;
			}

			set
			{
				Memento = value;
			}
		}
		#endregion
	}
}
