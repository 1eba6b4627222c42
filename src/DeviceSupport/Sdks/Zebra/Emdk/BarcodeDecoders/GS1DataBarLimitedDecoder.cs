/*
 * Defines a decoder configuration with a fixed id and name, given to the base class. It adds one
 * security-level option stored in the memento's Int01 slot. The IBarcodeDecoder members at the end
 * forward to the inherited ones.
 */
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class GS1DataBarLimitedDecoder : EmdkDecoderBase, IGS1DataBarLimitedDecoder
	{
		public GS1DataBarLimitedDecoder(BarcodeDecoderMemento memento) :
			base(memento, 21, "GS1DataBarLimited")
		{
		}

		public GS1DataBarLimitedDecoder() :
			this(null)
		{
		}

		internal const GS1LimitedSecurityLevel securityLevelDefaultValue = GS1LimitedSecurityLevel.Level2;
		[Option(Title = "Security Level", DefaultValue = securityLevelDefaultValue)]
		public GS1LimitedSecurityLevel? SecurityLevel
		{
			get
			{
				// A null slot reads back as null, not as the attribute's default, and any stored
				// integer converts to the enum without a range check.
				return (GS1LimitedSecurityLevel?)Memento.Int01;
			}
			set
			{
				// The setter passes three things to the inherited Set: the current slot value, the
				// new value converted to int, and a lambda that writes the slot. Whether and when
				// the slot is written is left to Set.
				Set<int?>(Memento.Int01, (int?)value,
					newValue => Memento.Int01 = newValue);
			}
		}

		#region OFF_ProductFlavor_Sdk_Zebra_Emdk
		/// <summary>
		/// Each explicit interface member below reads or writes the inherited member of the same
		/// name, so both routes share one state.
		/// </summary>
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
