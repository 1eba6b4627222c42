/*
 * Check digit verification: none, or one or two check digits.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum VerifyCheckDigit
	{
		NoCheckDigit,
		CheckDigit1,
		CheckDigit2
	}
}
