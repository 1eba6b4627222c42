/*
 * Declares the UK postal decoder settings on the shared decoder and XML-convertible contracts,
 * adding one nullable check-digit reporting flag.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IPostalUKDecoder : Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder, Calcium.IO.IXmlConvertible
	{
		Nullable<bool> ReportCheckDigit { get; set; }
	}
}
