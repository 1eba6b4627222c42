using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Indicates how many check digits are used with MSI Plessey barcodes.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum NumberOfCheckDigits
	{
		/// <summary>
		/// Values equal the check digit count, from 0 to 2.
		/// </summary>
		None = 0,
		One = 1,
		Two = 2,
	}
}
