/*
 * Configures a length-checked decoder with id 29. Check-digit report and verify flags sit in
 * Bool01 and Bool02. Overrides bind the base length pair and redundancy to the memento's
 * MinimumLength, MaximumLength and Redundancy fields. Setters go through the inherited Set, and
 * the trailing members forward IBarcodeDecoder to the inherited ones.
 */
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class Matrix2Of5Decoder : EmdkDecoderWithLengthBase, IMatrix2Of5Decoder
	{
		public Matrix2Of5Decoder(BarcodeDecoderMemento memento) :
			base(memento, 29, "Matrix2Of5")
		{
		}

		public Matrix2Of5Decoder() :
			this(null)
		{
		}

		internal const bool reportCheckDigitDefaultValue = true;
		/// <summary>
		/// Both check-digit options here are plain booleans that default to true. By contrast, the
		/// interleaved decoder keeps verification as an enum that defaults to No.
		/// </summary>
		[Option(Title = "Report Check Digit", DefaultValue = reportCheckDigitDefaultValue)]
		public bool? ReportCheckDigit
		{
			get
			{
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

		internal const bool verifyCheckDigitDefaultValue = true;
		[Option(Title = "Verify Check Digit", DefaultValue = verifyCheckDigitDefaultValue)]
		public bool? VerifyCheckDigit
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

		/// <summary>
		/// Length1 writes MinimumLength and Length2 writes MaximumLength, each through Set with the
		/// current value first.
		/// </summary>
		internal const int length1DefaultValue = 10;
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

		/// <summary>
		/// Length2 defaults to 0 while Length1 defaults to 10. The getter returns the stored value,
		/// so an unset length reads as null rather than either default.
		/// </summary>
		internal const int length2DefaultValue = 0;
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

		/// <summary>
		/// Here redundancy defaults to false, the reverse of the interleaved decoder's default.
		/// </summary>
		internal const bool redundancyDefaultValue = false;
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
		/// Replacing the memento through the interface changes which object every option property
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
