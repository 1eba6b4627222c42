/*
 * Bluebird MSI check digit algorithms, named by modulus: Mod10_10 and Mod10_11.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum MsiCheckDigitAlgorithm
	{
		Mod10_10,
		Mod10_11
	}
}
