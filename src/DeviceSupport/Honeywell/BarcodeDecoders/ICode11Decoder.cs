/*
 * Code 11 settings: the length limits plus a check mode taken from Code11CheckDigitMode rather
 * than the shared CheckDigitMode.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface ICode11Decoder : IBarcodeDecoderWithLength
	{
		Code11CheckDigitMode? CheckDigitMode { get; set; }
	}
}
