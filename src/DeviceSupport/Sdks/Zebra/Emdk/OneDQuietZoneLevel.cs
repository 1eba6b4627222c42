/*
 * Four 1D quiet zone levels, Level0 to Level3, each stored as its own number.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum OneDQuietZoneLevel
	{
		Level0 = 0,
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
	}
}
