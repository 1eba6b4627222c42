/*
 * Picklist setting: Disabled is 0, Enable is 1 and Centered is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum Picklist
	{
		Disabled = 0,
		Enable = 1,
		Centered = 2,
	}
}
