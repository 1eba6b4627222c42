using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// The options about how to find the editing indication characters of NOTIS format.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum NotisEditingType
	{
		/// <summary>
		/// None is 0; the two letter forms differ only in the case of the editing characters.
		/// </summary>
		None = 0,
		ABCDUpper = 1,
		AbcdLower = 2,
	}
}
