/*
 * Converts color strings to Android Colors through one static cache used by every instance and by
 * direct callers of ConvertStringHexToColor. Null converts to white, and converting back is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Android.Graphics;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.UI.Xaml
{
  [Obfuscation(Exclude = true, Feature = "renaming")]
  public class StringToColorConverter : IValueConverter
  {
    /// <summary>
    /// Static, so it is shared by all instances and grows by one entry for each distinct string.
    /// </summary>
    private static readonly Dictionary<string, Color> colorDictionary = new Dictionary<string, Color>();

    /// <summary>
    /// A null hex throws ArgumentNullException from the lookup; a string ParseColor rejects throws
    /// and is not cached.
    /// </summary>
    public static Color ConvertStringHexToColor(string hex)
    {
      Color color;
      if (colorDictionary.TryGetValue(hex, out color))
      {
        return color;
      }

      Color result = Android.Graphics.Color.ParseColor(hex);
      colorDictionary[hex] = result;

      return result;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return Android.Graphics.Color.White;
      }

      return ConvertStringHexToColor(value.ToString());
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
