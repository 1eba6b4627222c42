/*
 * Check digit handling shared by several decoder interfaces: skip the check, verify the digit, or
 * verify it and strip it.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum CheckDigitMode
	{
		NoCheck,
		CheckDigit,
		CheckAndStripDigit
	}
}
