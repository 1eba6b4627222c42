/*
 * Provides static helpers for Android Color values. They change brightness, alpha or complement,
 * convert between colors and "#RRGGBB" strings, and compare colors by channel spread, RGB distance
 * or perceived brightness. GetPerceivedBrightness is the shared measure behind both the extension
 * method and HasSimilarBrightness.
 */
using System;
using Android.Graphics;
using Calcium;
using Java.Lang;
using Boolean = System.Boolean;
using Math = System.Math;
using String = System.String;

namespace Lanrabex.Browser.Theming
{
    public static class ColorUtility
    {
        public static Color ChangeBrightness(Color color, float levelBetween0And1)
        {
            float[] hsv = new float[3];
            Color.ColorToHSV(color, hsv);

            // Scales the HSV value component, so value 0.8 at level 0.5 gives 0.4. Levels above 1
            // brighten, and clamping keeps the result within 0 to 1.
            float colorValue = hsv[2] * levelBetween0And1;

            colorValue = Math.Clamp(colorValue, 0f, 1f);

            hsv[2] = colorValue;

            return Color.HSVToColor(hsv);
        }

        public static Color CreateComplementaryColor(Color color)
        {
            // XOR with 0xffffff inverts the red, green and blue bytes but leaves the alpha byte,
            // so 0xFF102030 becomes 0xFFEFDFCF.
            int complementalColor = color.ToArgb() ^ 0xffffff;

            return new Color(complementalColor);
        }

        public static String ToColorHexString(Color color)
        {
            Color c = new Color(color.ToArgb());

            // Only six hex digits for RGB are written and alpha is dropped, so a round trip
            // through ToColor yields an opaque color.
            var retVal = "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");

            return retVal;
        }

        public static Color ToColor(String hexString)
        {
            var retVal = Color.ParseColor(hexString);

            return retVal;
        }

        public static Color ChangeAlpha(Color color, float alpha)
        {
            // Alpha is a fraction where 1 gives 255. An alpha of 0.5 gives 127, because the cast
            // truncates 127.5.
            byte alphaBytesValue = (byte)(255 * alpha);

            return new Color(color.R, color.G, color.B, alphaBytesValue);
        }

        public static Boolean IsGreyScale(Color color, int tolerance)
        {
            var red = color.R;
            var green = color.G;
            var blue = color.B;

            // If the difference between red and green is bigger than the tolerance
            // this is not a grey scale.
            if (Math.Abs(red - green) > tolerance)
                return false;

            // If the difference between red and blue is bigger than the tolerance
            // this is not a grey scale.
            if (Math.Abs(red - blue) > tolerance)
                return false;

            // If the difference between blue and green is bigger than the tolerance
            // this is not a grey scale.
            if (Math.Abs(blue - green) > tolerance)
                return false;

            // This is a grey scale
            return true;
        }

        public static Boolean ColorsSimilar(Color c1, Color c2, int tolerance)
        {
            // This is the squared Euclidean distance in RGB. Channel differences of 3, 4 and 0
            // give a distance of 5, which counts as similar only when tolerance is above 5, since
            // the comparison is strict.
            var eSquared =
                Math.Pow(c1.R - c2.R, 2) + 
                Math.Pow(c1.G - c2.G, 2) + 
                Math.Pow(c1.B - c2.B, 2);

            var result = Math.Sqrt(eSquared) < tolerance;

            return result;
        }

        public static int GetPerceivedBrightness(Color color)
        {
            // Perceived brightness
            double R = (double) color.R;
            double G = (double) color.G;
            double B = (double) color.B;

            double Pr = .299;
            double Pg = .587;
            double Pb = .114;

            // Takes a weighted root-mean-square of the channels, with weights summing to 1, so
            // results run from 0 for black to 255 for white. Pure green (0,255,0) gives about 195.
            var result = Math.Sqrt(R * R * Pr + G * G * Pg + B * B * Pb);

            return (int) result;
        }

        public static int CalculatePerceivedBrightness(this Color color)
        {
            var result = GetPerceivedBrightness(color);

            return result;
        }

        public static bool HasSimilarBrightness(Color color1, Color color2, int tolerance = 50)
        {
            var c1Brightness = GetPerceivedBrightness(color1);
            var c2Brightness = GetPerceivedBrightness(color2);

            // With the default tolerance of 50, brightness values 100 and 149 count as similar,
            // but 100 and 150 do not.
            return Math.Abs(c1Brightness - c2Brightness) < tolerance;
        }
    }
}
