/*
 * Illumination switch. On is 0, so a default value means On.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum IlluminationMode
	{
		On = 0,
		Off = 1,
	}
}
