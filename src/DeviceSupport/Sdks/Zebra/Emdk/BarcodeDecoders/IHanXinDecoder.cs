/*
 * Declares the Han Xin decoder settings on the shared decoder and XML-convertible contracts,
 * adding one nullable inverse setting.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IHanXinDecoder : Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder, Calcium.IO.IXmlConvertible
	{
		Nullable<HanXinInverse> HanXinInverse { get; set; }
	}
}
