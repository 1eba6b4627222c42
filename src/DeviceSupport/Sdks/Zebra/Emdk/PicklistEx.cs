/*
 * Extended picklist choice: Disabled is 0, Hardware is 1 and Software is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum PicklistEx
	{
		Disabled = 0,
		Hardware = 1,
		Software = 2,
	}
}
