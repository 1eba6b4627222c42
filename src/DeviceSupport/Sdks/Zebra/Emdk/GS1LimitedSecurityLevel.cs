/*
 * Level1 to Level4 are stored as 0 to 3, one below the numbers in their names.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum GS1LimitedSecurityLevel
	{
		Level1 = 0,
		Level2 = 1,
		Level3 = 2,
		Level4 = 3,
	}
}
