/*
 * A polarity choice with the same three members as InverseMode: regular, inverse, or auto-detect.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum InverseEnum
	{
		RegularOnly,
		InverseOnly,
		InverseAutodetect
	}
}
