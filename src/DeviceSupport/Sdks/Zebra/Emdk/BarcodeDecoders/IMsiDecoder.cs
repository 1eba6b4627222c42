/*
 * Defines the MSI decoder settings on the length-aware contract: enum choices for the check-digit
 * count and scheme, and a nullable reporting flag.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IMsiDecoder : IBarcodeDecoderWithLength
	{
		Nullable<CheckDigit> CheckDigits { get; set; }

		Nullable<CheckDigitScheme> CheckDigitScheme { get; set; }

		Nullable<bool> ReportCheckDigit { get; set; }
	}
}
