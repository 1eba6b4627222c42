/*
 * Interleaved 2 of 5 settings with length limits: nullable switches to check the checksum and to
 * send it.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IInterleaved25Decoder : IBarcodeDecoderWithLength
	{
		bool? EnableChecksum { get; set; }
		bool? SendChecksum { get; set; }
	}
}
