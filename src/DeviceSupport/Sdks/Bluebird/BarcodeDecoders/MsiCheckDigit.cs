/*
 * Bluebird choice between the first and second MSI check digit options.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum MsiCheckDigit
	{
		Check1,
		Check2
	}
}
