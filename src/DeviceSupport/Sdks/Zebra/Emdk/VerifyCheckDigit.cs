/*
 * Check digits to verify, used by ICode11Decoder: No is 0, One is 1 and Two is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum VerifyCheckDigit
	{
		No = 0,
		One = 1,
		Two = 2
	}
}
