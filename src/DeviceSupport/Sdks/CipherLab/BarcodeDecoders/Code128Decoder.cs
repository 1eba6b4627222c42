/*
 * Exposes the Code 128 decoder's settings as typed properties over numbered memento slots, with
 * interface members forwarded to CipherLabDecoderBase. The two length properties fall back to 4
 * and 55 when unset and check a 0..55 range before writing. The security level is stored as its
 * integer enum value. Each setter passes the current slot value, the new value, a write-back
 * lambda and the property name to the base Set.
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
	public class Code128Decoder : CipherLabDecoderBase, ICode128Decoder
	{
		#region Constructor
		public Code128Decoder() : this(null)
		{
		}

		public Code128Decoder(BarcodeDecoderMemento momento) : base(momento, 73,
			"Code128")

		{
		}

		#endregion

		#region Bindable Properties
		/// <summary>
		/// Slots used here: Int01 Length1, Int02 Length2 and Int03 SecurityLevel; each property
		/// must keep its own slot.
		/// </summary>
		private const int lengthMinDefaultValue = 4;

		[OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length1
		{
			get { return Memento.Int01 ?? lengthMinDefaultValue; }
			set
			{
				// Example: setting Length1 to 20 is stored in Int01, while 56 fails this inclusive
				// range check and nothing is written.
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length1");
				Set(Memento.Int01, value, newValue => { Memento.Int01 = newValue; }, "Length1");
			}
		}

		private const int lengthMaxDefaultValue = 55;

		[OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public int Length2
		{
			get { return Memento.Int02 ?? lengthMaxDefaultValue; }
			set
			{
				AssertArg.IsBetweenInclusive(0, lengthMaxDefaultValue, value, "value", "Length2");
				Set(Memento.Int02, value, newValue => { Memento.Int02 = newValue; }, "Length2");
			}
		}

		private const SecurityLevelLowHigh securityLevelDefaultValue = SecurityLevelLowHigh.High;

		[OptionIntRange(Title = "Security Level", DefaultValue = securityLevelDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
		public SecurityLevelLowHigh SecurityLevel
		{
			// An unset Int03 reads as the enum member with value 0, not through the
			// securityLevelDefaultValue constant. The setter stores the cast integer unchecked.
			get { return (SecurityLevelLowHigh)Memento.Int03.GetValueOrDefault(); }
			set { Set(Memento.Int03, (int)value, newValue => { Memento.Int03 = newValue; }, "SecurityLevel"); }
		}
		#endregion

		#region IBarcodeDecoder Implementation
		/// <summary>
		/// Forwards to the base, so interface callers see the same state as class callers.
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
