/*
 * How linked composite components are handled: auto-discriminate, ignore the link flag, or always
 * link.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum UccLinkMode
	{
		AutoDiscriminate,
		LinkFlagIgnored,
		AlwaysLinked
	}
}
