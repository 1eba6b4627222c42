/*
 * Check digit type: No is 0, Opcc is 1 and Uss is 2, the reverse of CipherLab's order.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigitType
	{
		No = 0,
		Opcc = 1,
		Uss = 2
	}
}
