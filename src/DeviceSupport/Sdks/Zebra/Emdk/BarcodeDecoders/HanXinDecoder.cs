/*
 * Configures the decoder with id 22 and the name "HanXin". It exposes a single inverse option kept
 * in the memento's Int01 slot and maps the IBarcodeDecoder members onto the inherited ones.
 */
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class HanXinDecoder : EmdkDecoderBase, IHanXinDecoder
	{
		public HanXinDecoder(BarcodeDecoderMemento memento) :
			base(memento, 22, "HanXin")
		{
		}

		public HanXinDecoder() :
			this(null)
		{
		}

		/// <summary>
		/// The value is a const so that the attribute's DefaultValue can use it. The getter never
		/// substitutes it for a missing value.
		/// </summary>
		internal const HanXinInverse hanXinInverseDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.HanXinInverse.Disabled;
		[Option(Title = "HanXin Inverse", DefaultValue = hanXinInverseDefaultValue)]
		public HanXinInverse? HanXinInverse
		{
			get
			{
				// Here Int01 holds the inverse setting, while the GS1 DataBar Limited decoder uses
				// the same slot for its security level, so a slot's meaning comes only from the
				// class that reads it.
				return (HanXinInverse?)Memento.Int01;
			}
			set
			{
				Set<int?>(Memento.Int01, (int?)value,
					newValue => Memento.Int01 = newValue);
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
