using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Select number of check digits.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigitOption
	{
		/// <summary>
		/// Values equal the digit count, so a zero default matches no member.
		/// </summary>
		OneDigit = 1,
		TwoDigits = 2,
	}
}
