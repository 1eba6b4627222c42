using System.Text.RegularExpressions;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
	/// <summary>
	/// Reduces a character setting typed as text (e.g. "," or an escape such as "\t") to the single
	/// character the reader takes. Blank text gives '\0' (no character).
	/// </summary>
	static class StringToCharacterParser
	{
		internal static char GetCharFromString(string value)
		{
			if (string.IsNullOrEmpty(value))
				return '\0';
			var text = value.Length > 1 ? Regex.Unescape(value) : value;
			return text.Length > 0 ? text[0] : '\0';
		}
	}
}
