/*
 * Declares the UPC-A decoder settings on the shared decoder and XML-convertible contracts: a
 * nullable Preamble choice and a nullable check-digit reporting flag.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IUpcaDecoder : Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder, Calcium.IO.IXmlConvertible
	{
		Nullable<Preamble> Preamble { get; set; }

		Nullable<bool> ReportCheckDigit { get; set; }
	}
}
