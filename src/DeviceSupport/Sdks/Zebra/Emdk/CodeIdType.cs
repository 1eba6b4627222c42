/*
 * Code id prefix types with implicit values: None is 0, AIM is 1 and Symbol is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CodeIdType
	{
		None,
		AIM,
		Symbol
	}
}
