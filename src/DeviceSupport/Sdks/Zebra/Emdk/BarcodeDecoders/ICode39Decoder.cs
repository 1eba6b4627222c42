/*
 * Code 39 settings with length limits. There are nullable switches for full ASCII, reduced quiet
 * zone, reporting and verifying the check digit, conversion to Code 32 and its prefix, plus a
 * security level from Level0 to Level3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICode39Decoder : IBarcodeDecoderWithLength
	{
		bool? FullAscii { get; set; }
		bool? ReducedQuietZone { get; set; }
		bool? ReportCheckDigit { get; set; }
		bool? ReportCode32Prefix { get; set; }
		SecurityLevel? SecurityLevel { get; set; }
		bool? VerifyCheckDigit { get; set; }
		bool? ConvertToCode32 { get; set; }
	}
}
