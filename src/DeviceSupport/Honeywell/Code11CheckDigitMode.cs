/*
 * Code 11 check modes: a single or double check digit, each with or without stripping the digits.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum Code11CheckDigitMode
	{
		DoubleCheck,
		SingleCheck,
		DoubleCheckAndStripDigits,
		SingleCheckAndStripDigits
	}
}
