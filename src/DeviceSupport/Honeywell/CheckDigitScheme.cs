/*
 * Two check digit calculation schemes, named by modulus pair: Mod11_10 and Mod10_10.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum CheckDigitScheme
	{
		Mod11_10,
		Mod10_10
	}
}
