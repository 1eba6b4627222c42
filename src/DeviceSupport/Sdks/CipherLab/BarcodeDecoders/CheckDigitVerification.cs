/*
 * Chooses whether check digits are verified: Disable is 0, Uss is 1 and Opcc is 2.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigitVerification
	{
		Disable = 0,
		Uss = 1,
		Opcc = 2,
	}
}
