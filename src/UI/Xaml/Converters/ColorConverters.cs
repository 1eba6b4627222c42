/*
 * Two binding converters that turn a color string into an Android Color or a ColorDrawable,
 * caching each result by its string inside the converter instance. Null gives white, and
 * converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Calcium.MissingTypes.System.Windows.Data;

namespace Lanrabex.UI.Xaml.Converters
{
  public class ColorDrawableConverter : IValueConverter
  {
    /// <summary>
    /// The cache belongs to this instance and is never emptied, so the same ColorDrawable object is
    /// returned to every binding that asks for the same string.
    /// </summary>
    Dictionary<string, ColorDrawable> colorCache = new Dictionary<string, ColorDrawable>();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        // The null case builds a new drawable each time and is not cached.
        return new ColorDrawable(Color.White);
      }

      // The key is the value's ToString, so any object whose text is a color string works; if
      // ParseColor throws, nothing is cached.
      string asString = value.ToString();
      ColorDrawable result;
      if (colorCache.TryGetValue(asString, out result))
      {
        return result;
      }

      value = new ColorDrawable(Color.ParseColor(asString));
      colorCache[asString] = (ColorDrawable)value;
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }

  public class ColorConverter : IValueConverter
  {
    /// <summary>
    /// Same scheme as ColorDrawableConverter, but it stores Color values instead of drawables.
    /// </summary>
    Dictionary<string, Color> colorCache = new Dictionary<string, Color>();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return Color.White;
      }

      string asString = value.ToString();
      Color result;
      if (colorCache.TryGetValue(asString, out result))
      {
        return result;
      }

      value = Color.ParseColor(asString);
      colorCache[asString] = (Color)value;
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
