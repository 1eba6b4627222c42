/*
 * Code 39 settings added to the length limits: Base32, check digit mode, full ASCII and start/stop
 * transmission, each nullable.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface ICode39Decoder : IBarcodeDecoderWithLength
	{
		bool? Base32Enabled { get; set; }

		CheckDigitMode? CheckDigitMode { get; set; }

		bool? FullAsciiEnabled { get; set; }

		bool? StartStopTransmitEnabled { get; set; }
	}
}
