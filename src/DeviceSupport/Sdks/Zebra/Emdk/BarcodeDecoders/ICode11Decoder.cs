/*
 * Code 11 settings with length limits. They cover whether the check digit is reported and a
 * nullable VerifyCheckDigit choice of No, One or Two.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICode11Decoder : IBarcodeDecoderWithLength
	{
		bool? ReportCheckDigit { get; set; }
		VerifyCheckDigit? VerifyCheckDigit { get; set; }
	}
}
