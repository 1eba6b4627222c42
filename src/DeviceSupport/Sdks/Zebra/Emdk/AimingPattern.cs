/*
 * Turns the aiming pattern on or off. On is 0, so a default value means On.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum AimingPattern
	{
		On = 0,
		Off = 1,
	}
}
