using System;
using System.Globalization;
using Android.Content;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Sets the language the app's text is shown in.
	/// </summary>
	public static class UICultureUtility
	{
		/// <summary>
		/// A blank language goes back to the device's language. Returns false, changing nothing,
		/// when the language is not a known culture.
		/// </summary>
		public static bool TrySetUICulture(string language, Context context)
		{
			CultureInfo culture;
			try
			{
				culture = string.IsNullOrWhiteSpace(language) ? CultureInfo.InstalledUICulture : CultureInfo.GetCultureInfo(language);
			}
			catch (CultureNotFoundException)
			{
				return false;
			}

			CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
			context?.Resources?.Configuration.SetLocale(new Java.Util.Locale(culture.TwoLetterISOLanguageName));
			return true;
		}

		public static bool IsChina()
		{
			return CultureInfo.CurrentUICulture.Name.EndsWith("-CN", StringComparison.OrdinalIgnoreCase)
				|| RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN";
		}
	}
}
