/*
 * Scanner trigger behaviour: level, pulse, edge, or autostand, valued 0 to 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum TriggerMode
	{
		Level,
		Pulse,
		Edge,
		Autostand
	}
}
