/*
 * Two intercharacter gap size options: Six has value 0 and A has value 1.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum IntercharacterGapSize
	{
		Six,
		A
	}
}
