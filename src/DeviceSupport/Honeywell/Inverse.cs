/*
 * Which barcode polarity to decode: regular only, inverse only, or detected automatically.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum Inverse
	{
		RegularOnly,
		InverseOnly,
		InverseAutodetect
	}
}
