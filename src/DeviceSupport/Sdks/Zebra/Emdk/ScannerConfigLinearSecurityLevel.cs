/*
 * Four linear security levels stored as 0 to 3, from AllThrice at 0 to ShortOrCodabar at 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum ScannerConfigLinearSecurityLevel
	{
		AllThrice = 0,
		AllTwice = 1,
		LongAndShort = 2,
		ShortOrCodabar = 3,
	}
}
