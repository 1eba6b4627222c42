/*
 * Implements one-way binding converters that map an Android Color to another color or to a
 * drawable. The complementary and drawable converters keep static per-color caches shared by all
 * instances, so repeated conversions of a color return the same object. The alpha and brightness
 * converters delegate to ColorUtility with a float parsed from the converter parameter.
 * ConvertBack throws in every converter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calcium.MissingTypes.System.Windows.Data;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Lanrabex.Browser.Theming
{
    [Obfuscation(Exclude = true, Feature = "renaming")]
    public class ComplementaryColorConverter : IValueConverter
    {
        /// <summary>
        /// Static, so every instance draws from one random sequence.
        /// </summary>
        private static readonly Random random = new Random();
        /// <summary>
        /// The first result per input color is cached for the life of the process, so a color keeps
        /// the same partner on later conversions. Entries are only ever added.
        /// </summary>
        private static readonly Dictionary<Android.Graphics.Color, Android.Graphics.Color> generatedColorDictionary = new Dictionary<Android.Graphics.Color, Android.Graphics.Color>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var color = (Android.Graphics.Color) value;

            // Check the color dictionary if we already have created a complementary color for this color
            if (generatedColorDictionary.TryGetValue(color, out var complementaryColor))
            {
                return complementaryColor;
            }

            // The result is a random color averaged with the input, not the XOR complement from
            // ColorUtility.
            complementaryColor = GenerateRandomColor(color);

            generatedColorDictionary[color] = complementaryColor;

            return complementaryColor;
        }

        private Android.Graphics.Color GenerateRandomColor(Android.Graphics.Color mix)
        {
            int red = random.Next(256);
            int green = random.Next(256);
            int blue = random.Next(256);

            // mix the color
            red = (red + mix.R) / 2;
            green = (green + mix.G) / 2;
            blue = (blue + mix.B) / 2;

            return new Android.Graphics.Color(red, green, blue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public class ColorAlphaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs value to be a boxed Color. There is no null check here, so a null
            // value throws on this cast.
            var color = (Android.Graphics.Color) value;
            // The parameter carries the alpha as text, such as "0.5". A null parameter or text
            // that does not parse fails here.
            var alpha = Java.Lang.Float.ParseFloat(parameter.ToString());

            return ColorUtility.ChangeAlpha(color, alpha);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [Obfuscation(Exclude = true, Feature = "renaming")]
    public class ColorBrightnessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var color = (Android.Graphics.Color) value;
            // The parameter is the HSV value multiplier handed to ChangeBrightness, so "0.7"
            // scales the value to 70 percent.
            var brightness = Java.Lang.Float.ParseFloat(parameter.ToString());

            return ColorUtility.ChangeBrightness(color, brightness);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    [Obfuscation(Exclude = true, Feature = "renaming")]
    public class ColorToDrawableConverter : IValueConverter
    {
        /// <summary>
        /// One ColorDrawable is reused per color across all bindings, so a change to a returned
        /// drawable shows wherever that color is bound.
        /// </summary>
        private static Dictionary<Android.Graphics.Color, ColorDrawable> drawableDictionary = new Dictionary<Android.Graphics.Color, ColorDrawable>();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var color = (Android.Graphics.Color) value;

            // Check if we already have created a drawable for the border
            if (drawableDictionary.TryGetValue(color, out var drawable))
            {
                // A null cached entry falls through and is replaced by a new drawable.
                if (drawable != null)
                {
                    return drawable;
                }
            }
            
            drawable = new ColorDrawable(color);

            drawableDictionary[color] = drawable;

            return drawable;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
