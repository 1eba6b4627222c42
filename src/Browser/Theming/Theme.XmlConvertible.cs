/*
 * Reads theme settings back from XML, turning child elements into ThemeColor, ColorSource,
 * ThemeType and CornerRadius values, and writes nullable colors out as strings.
 */
using System;
using System.Xml.Linq;
using Android.Graphics;
using Calcium;
using Calcium.Reflection;
using Lanrabex.UI;
using Lanrabex.Browser.Views;
using Calcium.Logging;
using Lanrabex.Storage;

namespace Lanrabex.Browser.Theming
{
public partial class Theme
{
	/// <summary>
	/// A missing element yields false and a null color rather than an exception.
	/// </summary>
	private static bool TryConvertToThemeColor(XElement rootElement, string key, out ThemeColor themeColor)
	{
		var colorElement = rootElement.Element(key);

		if (colorElement != null)
		{
			themeColor = ConvertStringToThemeColor(colorElement);
			return true;
		}
		else
		{
			themeColor = null;
			return false;
		}
	}

	private static ThemeColor ConvertStringToThemeColor(XElement rootElement)
	{
		var themeColor = new ThemeColor(rootElement);
		
		foreach (var knownColor in KnownColors.ColorList)
		{
			// An Id of "Gray60" maps to GrayLondon; the check sits inside the loop, so it only
			// runs because ColorList is non-empty.
			if (themeColor.Id == "Gray60")
			{
				return KnownColors.GrayLondon;
			}

			if (themeColor.Id == knownColor.Id)
			{
				return knownColor;
			}
		}

		return themeColor;
	}

	internal static ColorSource ConvertToColorSource(XElement rootElement, string key)
	{
		var xmlValue = (string)rootElement.Element(key);
		// A missing element gives null and an unknown name is rejected; Enum.Parse throws in both
		// cases.
		return (ColorSource)Enum.Parse(typeof(ColorSource), xmlValue);
	}

	private static ThemeType? ConvertToThemeType(XElement rootElement, string key)
	{
		var xmlValue = (string)rootElement.Element(key);

		// Missing or blank values return null, but any other text that is not a ThemeType name
		// throws.
		if (string.IsNullOrWhiteSpace(xmlValue))
		{
			return null;
		}
		else
		{
			return (ThemeType)Enum.Parse(typeof(ThemeType), xmlValue);
		}
	}

	private static bool TryConvertToCornerRadius(XElement rootElement, string key, out CornerRadius cornerRadius)
	{
		var cornerRadiusString = (string)rootElement.Element(key);


		if (cornerRadiusString != null)
		{
			cornerRadius = ConvertStringToCornerRadius(cornerRadiusString);
			return true;
		}
		else
		{
			// A missing element reports false with a default CornerRadius.
			cornerRadius = new CornerRadius();
			return false;
		}
	}

	internal static string ConvertColorToXmlValue(Color? color)
	{
		// A null color becomes an empty string; otherwise the Color's own ToString text is
		// returned.
		if (!color.HasValue)
		{
			return string.Empty;
		}

		return color.ToString();
	}
}
}
