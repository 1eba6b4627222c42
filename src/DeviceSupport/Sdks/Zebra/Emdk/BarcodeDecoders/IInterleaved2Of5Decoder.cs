/*
 * Defines the Interleaved 2 of 5 decoder settings on the length-aware decoder contract; each
 * setting is nullable, so it may hold no value.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IInterleaved2Of5Decoder : IBarcodeDecoderWithLength
	{
		Nullable<bool> ConvertToEan13 { get; set; }

		Nullable<bool> ReducedQuietZone { get; set; }

		Nullable<bool> ReportCheckDigit { get; set; }

		Nullable<SecurityLevel> SecurityLevel { get; set; }

		/// <summary>
		/// Unlike ReportCheckDigit, this setting takes a CheckDigitType choice rather than a flag.
		/// </summary>
		Nullable<CheckDigitType> VerifyCheckDigit { get; set; }
	}
}
