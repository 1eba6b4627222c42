/*
 * Four decoder security levels, Level0 to Level3, valued 0 to 3 by position.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum SecurityLevel
	{
		Level0,
		Level1,
		Level2,
		Level3
	}
}
