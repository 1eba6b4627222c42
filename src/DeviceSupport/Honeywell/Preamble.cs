/*
 * What precedes the decoded data: nothing, the system character, or the country code and system
 * character.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum Preamble
	{
		None,
		SysChar,
		CountryAndSysChar
	}
}
