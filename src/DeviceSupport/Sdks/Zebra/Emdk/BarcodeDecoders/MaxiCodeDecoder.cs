/*
 * Declares a decoder with id 30 and the name "MaxiCode" that carries no options. Its body only
 * routes the IBarcodeDecoder members to the inherited ones.
 */
using System.Reflection;
using Calcium.IO;
using Calcium.UserOptionsModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class MaxiCodeDecoder : EmdkDecoderBase, IMaxiCodeDecoder
	{
		public MaxiCodeDecoder(BarcodeDecoderMemento memento) :
			base(memento, 30, "MaxiCode")
		{
		}

		public MaxiCodeDecoder() :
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

		/// <summary>
		/// Through the interface, DecoderId and Name expose only getters, while Enabled,
		/// DeviceSdkId and Memento can also be set.
		/// </summary>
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
