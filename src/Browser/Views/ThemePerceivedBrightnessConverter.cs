/*
 * Chooses a foreground color that stays visible against the bound theme color: the color given as
 * the parameter, or white when none is given, unless its brightness is close to the theme's.
 */
namespace Lanrabex.Browser.Views
{
    using Android.Graphics;
    using Calcium.MissingTypes.System.Windows.Data;
    using System;
    using System.Globalization;
    using Logging;
    using Lanrabex.Browser.Resources;
    using Lanrabex.Browser.Theming;

    public class ThemePerceivedBrightnessConverter : Calcium.MissingTypes.System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string paramString = parameter?.ToString();

            Color color;
            if (string.IsNullOrWhiteSpace(paramString))
            {
                color = Color.White;
            }
            else
            {
                // ParseColor accepts hex such as "#RRGGBB" or a color name and throws on anything
                // else.
                color = Color.ParseColor(paramString);
            }


            Color themeColor = (Color)value;
            // When the brightness clashes, the fallback is white, or gray when the theme is itself
            // close to white; a white theme with the default white parameter gives gray.
            if (ColorUtility.HasSimilarBrightness(themeColor, color))
            {
                if (ColorUtility.HasSimilarBrightness(Color.White, themeColor))
                {
                    return Color.Gray;
                }

                return Color.White;
            }

            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
