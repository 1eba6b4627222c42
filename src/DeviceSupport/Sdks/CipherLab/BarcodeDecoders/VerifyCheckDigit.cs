using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Specify which Modulo 16 Check Digit verification algorithm will be used.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum VerifyCheckDigit
	{
		/// <summary>
		/// None is 0; ModuloBoth is 3 and applies both checks.
		/// </summary>
		None = 0,
		Modulo16 = 1,
		Modulo7DR = 2,
		ModuloBoth = 3,
	}
}
