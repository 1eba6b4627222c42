/*
 * ISBT-128 concatenation used by ICode128Decoder: Auto is 0, Always is 1 and Never is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Isbt128ConcatMode
	{
		Auto = 0,
		Always = 1,
		Never = 2
	}
}
