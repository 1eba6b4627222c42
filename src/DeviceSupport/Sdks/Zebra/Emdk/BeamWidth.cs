/*
 * Beam width choices: Normal is 0, Narrow is 1 and Wide is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum BeamWidth
	{
		Normal = 0,
		Narrow = 1,
		Wide = 2
	}
}
