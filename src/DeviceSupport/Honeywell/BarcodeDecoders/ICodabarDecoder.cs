/*
 * Codabar settings on top of the length limits: check digit handling, concatenation, and
 * transmission of start and stop characters, all nullable.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface ICodabarDecoder : IBarcodeDecoderWithLength
	{
		CheckDigitMode? CheckDigitMode { get; set; }

		bool? ConcatEnabled { get; set; }

		bool? StartStopTransmitEnabled { get; set; }
	}
}
