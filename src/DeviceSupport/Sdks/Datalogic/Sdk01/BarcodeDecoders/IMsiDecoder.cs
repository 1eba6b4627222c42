/*
 * MSI settings with length limits: nullable switches for a second mod-11 checksum, for requiring
 * two checksums, and for sending the checksum.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IMsiDecoder : IBarcodeDecoderWithLength
	{
		bool? Checksum2Mod11 { get; set; }
		bool? Require2Checksum { get; set; }
		bool? SendChecksum { get; set; }
	}
}
