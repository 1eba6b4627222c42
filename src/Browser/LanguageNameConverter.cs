using System;
using System.Globalization;
using Calcium;
using Calcium.MissingTypes.System.Windows.Data;
using Lanrabex.Browser.Speech;

namespace Lanrabex.Browser
{
	/// <summary>
	/// A two-letter ISO 639-1 language code to the language's name, in the language itself.
	/// An unknown code is shown as it is.
	/// </summary>
	public class LanguageNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var code = value?.ToString();
			if (string.IsNullOrWhiteSpace(code))
			{
				return code;
			}

			try
			{
				return CultureInfo.GetCultureInfo(code).NativeName;
			}
			catch (CultureNotFoundException)
			{
				return code;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Whether the device has a voice to read the language aloud.
		/// </summary>
		public static bool IsSpeechLanguage(string iso639_1Code)
		{
			return Dependency.TryResolve(out ISpeechReader speechReader) && speechReader.HasVoiceInstalled(iso639_1Code);
		}
	}
}
