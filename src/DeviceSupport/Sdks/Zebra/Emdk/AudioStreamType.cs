/*
 * Names three audio streams as 0 to 2: Alarms, Media and Ringer.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum AudioStreamType
	{
		Alarms = 0,
		Media = 1,
		Ringer = 2
	}
}
