using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// This enum defines telepen output format.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum TelepenFormat
	{
		/// <summary>
		/// Ascii is 0 and is therefore the default output format.
		/// </summary>
		Ascii = 0,
		Numeric = 1,
	}
}
