/*
 * Declares a decoder with id 32 and the name "MicroQR" without options of its own. Every
 * IBarcodeDecoder member is forwarded to the inherited member of the same name.
 */
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class MicroQRDecoder : EmdkDecoderBase, IMicroQRDecoder
	{
		/// <summary>
		/// Apart from the id and name given here, this class has the same shape as the other
		/// option-free decoders.
		/// </summary>
		public MicroQRDecoder(BarcodeDecoderMemento memento) :
			base(memento, 32, "MicroQR")
		{
		}

		public MicroQRDecoder() :
			this(null)
		{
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
