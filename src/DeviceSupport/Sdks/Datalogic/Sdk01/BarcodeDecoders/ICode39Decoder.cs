/*
 * Code 39 settings with length limits. There are six nullable bool switches for Code32,
 * Code32UserId, checksum checking, full ASCII, checksum sending and Trioptic, plus a string
 * TriopticUserId.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICode39Decoder : IBarcodeDecoderWithLength
	{
		bool? Code32 { get; set; }
		bool? Code32UserId { get; set; }
		bool? EnableChecksum { get; set; }
		bool? FullAscii { get; set; }
		bool? SendChecksum { get; set; }
		bool? Trioptic { get; set; }
		string TriopticUserId { get; set; }
	}
}
