/*
 * Interleaved 2 of 5 settings: the inherited length limits plus one nullable CheckDigitMode.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IInterleaved25Decoder : IBarcodeDecoderWithLength
	{
		CheckDigitMode? CheckDigitMode { get; set; }
	}
}
