/*
 * Number of check digits, with One stored as 0 and Two as 1.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigit
	{
		One = 0,
		Two = 1
	}
}
