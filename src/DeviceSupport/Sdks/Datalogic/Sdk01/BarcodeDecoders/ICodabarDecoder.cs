/*
 * Codabar settings on top of the length limits from IBarcodeDecoderWithLength. Each option is a
 * nullable bool, so it has a null state as well as on and off.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICodabarDecoder : IBarcodeDecoderWithLength
	{
		bool? ConvertToClsi { get; set; }
		bool? EnableChecksum { get; set; }
		bool? SendChecksum { get; set; }
		bool? SendStartStop { get; set; }
	}
}
