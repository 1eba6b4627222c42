/*
 * Declares the UPC-E1 decoder settings with the same three members as the UPC-E0 contract: a
 * conversion-to-UPC-A flag, a Preamble choice and a check-digit reporting flag, each nullable.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IUpce1Decoder : Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder, Calcium.IO.IXmlConvertible
	{
		Nullable<bool> ConvertToUpca { get; set; }
		
		Nullable<Preamble> Preamble { get; set; }

		Nullable<bool> ReportCheckDigit { get; set; }
	}
}
