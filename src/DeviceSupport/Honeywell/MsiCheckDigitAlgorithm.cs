/*
 * Two MSI check digit algorithms, named by modulus: MOD10_10 and MOD10_11.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum MsiCheckDigitAlgorithm
	{
		MOD10_10,
		MOD10_11
	}
}
