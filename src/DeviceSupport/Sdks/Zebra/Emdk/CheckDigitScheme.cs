/*
 * Two check digit schemes: Mod_10_10 is 0 and Mod_11_10 is 1.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigitScheme
	{
		Mod_10_10 = 0,
		Mod_11_10 = 1,
	}
}
