/*
 * Five aim types. ContinuousRead is 0 even though it is listed last, and the other four run from
 * PressAndRelease at 1 to Trigger at 4.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum AimType
	{
		PressAndRelease = 1,
		TimedHold = 2,
		TimedRelease = 3,
		Trigger = 4,
		ContinuousRead = 0
	}
}
