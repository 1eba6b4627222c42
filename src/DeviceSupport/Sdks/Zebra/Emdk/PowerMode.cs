/*
 * Scanner power modes: Optimized is 0, High is 1, Low is 2 and AlwaysOn is 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum PowerMode
	{
		Optimized = 0,
		High = 1,
		Low = 2,
		AlwaysOn = 3
	}
}
