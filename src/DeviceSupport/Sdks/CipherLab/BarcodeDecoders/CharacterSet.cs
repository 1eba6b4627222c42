using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Indicates the character set that the decoder is using.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum CharacterSet
	{
		/// <summary>
		/// The values are positional indexes, not code page numbers; utf8 is the zero default.
		/// </summary>
		utf8 = 0,
		windows1250 = 1,
		windows1251 = 2,
		windows1252 = 3,
		windows1253 = 4,
		windows1254 = 5,
		windows1255 = 6,
		windows1256 = 7,
		windows1257 = 8,
		windows1258 = 9,
		big5 = 10,
		shift_JIS = 11,
		gbk = 12
	}
}
