/*
 * Check digit choices: none, or one of the two named schemes, USS and OPCC.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum CheckDigit
	{
		No,
		USS,
		OPCC
	}
}
