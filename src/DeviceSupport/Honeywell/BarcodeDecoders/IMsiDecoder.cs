/*
 * MSI settings: the length limits plus a check mode from MsiCheckDigitMode, which combines the
 * modulus choice with stripping.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IMsiDecoder : IBarcodeDecoderWithLength
	{
		MsiCheckDigitMode? CheckDigitMode { get; set; }
	}
}
