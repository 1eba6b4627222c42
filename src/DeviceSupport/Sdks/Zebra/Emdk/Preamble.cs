/*
 * Zebra preamble: None is 0, CountryAndSysChar is 1 and SysChar is 2. CipherLab's Preamble orders
 * the last two the other way.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Preamble
	{
		None = 0,
		CountryAndSysChar = 1,
		SysChar = 2
	}
}
