/*
 * Supplemental code handling: ignore supplements, decode them, or decide automatically.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum SupplementalCodeMode
	{
		Ignore,
		Decode,
		Autodiscriminate
	}
}
