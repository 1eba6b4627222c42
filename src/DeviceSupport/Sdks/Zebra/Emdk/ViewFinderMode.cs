/*
 * View finder modes: Enabled is 0 and StaticReticle is 1.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ViewFinderMode
	{
		Enabled = 0,
		StaticReticle = 1,
	}
}
