using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Defines the ISBN Standard.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum IsbnFormat
	{
		/// <summary>
		/// Isbn10 is 0 and is therefore the default format.
		/// </summary>
		Isbn10 = 0,
		Isbn13 = 1,
	}
}
