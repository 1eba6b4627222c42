/*
 * Barcode polarity choice for Bluebird decoders: regular only, inverse only, or auto-detect.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum InverseMode
	{
		RegularOnly,
		InverseOnly,
		InverseAutodetect
	}
}
