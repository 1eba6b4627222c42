/*
 * Defines the Matrix 2 of 5 decoder settings on the length-aware contract as two nullable flags,
 * one to report and one to verify check digits.
 */
using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IMatrix2Of5Decoder : IBarcodeDecoderWithLength
	{
		Nullable<bool> ReportCheckDigit { get; set; }

		Nullable<bool> VerifyCheckDigit { get; set; }
	}
}
