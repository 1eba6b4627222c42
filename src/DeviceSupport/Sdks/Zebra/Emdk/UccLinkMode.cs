/*
 * UCC link modes for ICompositeABDecoder: AutoDiscriminate is 0, LinkFlagIgnored is 1 and
 * AlwaysLinked is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum UccLinkMode
	{
		AutoDiscriminate = 0,
		LinkFlagIgnored = 1,
		AlwaysLinked = 2
	}
}
