/*
 * Inverse 1D decoding: Auto is 0, Disabled is 1 and Enabled is 2, the same layout as
 * HanXinInverse.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ScannerConfigInverse1DMode
	{
		Auto = 0,
		Disabled = 1,
		Enabled = 2
	}
}
