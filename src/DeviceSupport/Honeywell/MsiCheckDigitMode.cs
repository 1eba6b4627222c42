/*
 * MSI check modes that pair the modulus (10, 11 plus 10, or double 10) with whether the verified
 * digits are stripped. NoCheck is zero.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum MsiCheckDigitMode
	{
		NoCheck,
		CheckModulo10,
		CheckModulo11Plus10,
		DoubleCheckModulo10,
		CheckAndStripModulo10,
		CheckAndStripModulo11Plus10,
		DoubleCheckAndStripModulo10
	}
}
