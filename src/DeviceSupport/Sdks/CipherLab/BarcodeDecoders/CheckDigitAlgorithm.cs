using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Applicable only when the check digit verification is set to On. Defines the algorithm of check digit verification.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CheckDigitAlgorithm
	{
		/// <summary>
		/// Values start at 1, so the zero default of this enum matches no algorithm.
		/// </summary>
		Modulo1011 = 1,
		DoubleModulo10 = 2,
	}
}
