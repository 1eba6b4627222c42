/*
 * Code 128 settings with length limits. There are nullable switches for plain, EAN-128 and
 * ISBT-128 decoding, the ISBT table check and the reduced quiet zone, plus an ISBT-128
 * concatenation mode and a security level.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICode128Decoder : IBarcodeDecoderWithLength
	{
		bool? CheckIsbtTable { get; set; }
		bool? EnableEan128 { get; set; }
		bool? EnableIsbt128 { get; set; }
		bool? EnablePlain { get; set; }
		Isbt128ConcatMode? Isbt128ConcatMode { get; set; }
		bool? ReducedQuietZone { get; set; }
		SecurityLevel? SecurityLevel { get; set; }
	}
}
