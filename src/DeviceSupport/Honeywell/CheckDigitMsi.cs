/*
 * Choice between one and two MSI check digits.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum CheckDigitMsi
	{
		One,
		Two
	}
}
