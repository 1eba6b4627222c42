/*
 * Defines the fixed palette of named ThemeColor values shared by every theme. A static constructor
 * builds each entry once, mostly from literal ARGB values and a few from Theme statics or a call.
 * ColorList gathers eight of them. ConvertStringToThemeColor matches deserialized colors against
 * that list and returns the shared instance, so after loading only those eight are reused by
 * reference. The calculation code uses entries such as White, Black, GrayConcrete and
 * AppDefaultColor directly as fallbacks.
 */
using System.Collections.Generic;
using Android.Graphics;

namespace Lanrabex.Browser.Theming
{
	public partial class Theme
	{
        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        internal static class KnownColors
        {
            /// <summary>
            /// These fields are public and writable, but ColorList keeps the references taken in
            /// the static constructor, so reassigning a field later does not change the list.
            /// </summary>
            public static ThemeColor AppDefaultColor;
            public static ThemeColor BuiltInAccentColor;
            public static ThemeColor Gray;
            public static ThemeColor DarkGray;
            public static ThemeColor GrayLondon;
            public static ThemeColor DarkChrome;
            public static ThemeColor BlackAlmost;
            public static ThemeColor Black;
            public static ThemeColor GrayConcrete;
            public static ThemeColor White;
            public static ThemeColor Charcoal;
            public static ThemeColor Red;
            public static ThemeColor Red700;
            public static ThemeColor Pink;
            public static ThemeColor Magenta;
            public static ThemeColor Purple;
            public static ThemeColor DeepPurple;
            public static ThemeColor Indigo;
            public static ThemeColor BlueOcean;
            public static ThemeColor Blue;
            public static ThemeColor LightBlue;
            public static ThemeColor Cyan;
            public static ThemeColor Teal;
            public static ThemeColor Green;
            public static ThemeColor LightGreen;
            public static ThemeColor Lime;
            public static ThemeColor Yellow;
            public static ThemeColor Amber;
            public static ThemeColor Orange;
            public static ThemeColor DeepOrange;
            public static ThemeColor Brown;
            public static ThemeColor BlueGrey;
            public static ThemeColor Glass;
            public static List<ThemeColor> ColorList;

            /// <summary>
            /// Runs once, before the first access to any member, so every value here, including
            /// those read from Theme, is fixed from then on.
            /// </summary>
            static KnownColors()
            {
                AppDefaultColor = new ThemeColor("App Default", Theme.appDefaultColor, "${l:Theming_Colors_DefaultColor}", ColorSource.SpecifiedColor);
                // Theme.GetBuiltInAccentColor is called only here, so the value returned at first
                // use is kept; this is the only entry marked ColorSource.BuiltIn.
                BuiltInAccentColor = new ThemeColor("OS Accent", Theme.GetBuiltInAccentColor(), "${l:Theming_Colors_AccentColor}", ColorSource.BuiltIn);
                // Gray takes Color.DarkGray and DarkGray takes Color.Gray, as written.
                Gray = new ThemeColor("Gray", Color.DarkGray, "${l:Theming_Colors_Gray}", ColorSource.SpecifiedColor);
                DarkGray = new ThemeColor("DarkGray", Color.Gray, "${l:Theming_Colors_DarkGray}", ColorSource.SpecifiedColor);
                GrayLondon = new ThemeColor("GrayLondon", Color.Argb(255, 63, 63, 63), "${l:Theming_Colors_GrayLondon}", ColorSource.SpecifiedColor);
                DarkChrome = new ThemeColor("DarkChrome", Color.Argb(255, 31, 31, 31), "${l:Theming_Colors_DarkChrome}", ColorSource.SpecifiedColor);
                // BlackAlmost, Black and GrayConcrete are the only entries with a null third
                // argument, and none of them is in ColorList.
                BlackAlmost = new ThemeColor("BlackAlmost", Color.Argb(255, 16, 16, 16), null, ColorSource.SpecifiedColor);
                Black = new ThemeColor("Black", Color.Black, null, ColorSource.SpecifiedColor);
                GrayConcrete = new ThemeColor("GrayConcrete", Color.Argb(255, 85, 85, 85), null, ColorSource.SpecifiedColor);
                // White has blue 254, so it is not equal to Color.White under exact comparison;
                // the calculation code compares colors with it through ColorUtility.ColorsSimilar
                // rather than by equality.
                White = new ThemeColor("White", Color.Argb(255, 255, 255, 254), "${l:Theming_Colors_White}", ColorSource.SpecifiedColor);
                Charcoal = new ThemeColor("Charcoal", Color.Argb(255, 54, 69, 79), "${l:Theming_Colors_Charcoal}", ColorSource.SpecifiedColor);
                Red = new ThemeColor("Red", Color.Argb(255, 244, 67, 54), "${l:Theming_Colors_Red}", ColorSource.SpecifiedColor);
                Red700 = new ThemeColor("Red700", Color.Argb(255, 211, 47, 47), "${l:Theming_Colors_Red700}", ColorSource.SpecifiedColor);
                Pink = new ThemeColor("Pink", Color.Argb(255, 233, 30, 99), "${l:Theming_Colors_Pink}", ColorSource.SpecifiedColor);
                Magenta = new ThemeColor("Magenta", Color.Argb(255, 255, 0, 151), "${l:Theming_Colors_Magenta}", ColorSource.SpecifiedColor);
                Purple = new ThemeColor("Purple", Color.Argb(255, 156, 39, 176), "${l:Theming_Colors_Purple}", ColorSource.SpecifiedColor);
                DeepPurple = new ThemeColor("Deep Purple", Color.Argb(255, 103, 58, 183), "${l:Theming_Colors_DeepPurple}", ColorSource.SpecifiedColor);
                Indigo = new ThemeColor("Indigo", Color.Argb(255, 63, 81, 181), "${l:Theming_Colors_Indigo}", ColorSource.SpecifiedColor);
                BlueOcean = new ThemeColor("Blue Ocean", Color.Argb(255, 0, 96, 157), "${l:Theming_Colors_BlueOcean}", ColorSource.SpecifiedColor);
                Blue = new ThemeColor("Blue", Color.Argb(255, 33, 150, 243), "${l:Theming_Colors_Blue}", ColorSource.SpecifiedColor);
                LightBlue = new ThemeColor("Light Blue", Color.Argb(255, 3, 169, 244), "${l:Theming_Colors_LightBlue}", ColorSource.SpecifiedColor);
                Cyan = new ThemeColor("Cyan", Color.Argb(255, 0, 188, 212), "${l:Theming_Colors_Cyan}", ColorSource.SpecifiedColor);
                Teal = new ThemeColor("Teal", Color.Argb(255, 0, 150, 136), "${l:Theming_Colors_Teal}", ColorSource.SpecifiedColor);
                Green = new ThemeColor("Green", Color.Argb(255, 76, 175, 80), "${l:Theming_Colors_Green}", ColorSource.SpecifiedColor);
                LightGreen = new ThemeColor("Light Green", Color.Argb(255, 139, 195, 74), "${l:Theming_Colors_LightGreen}", ColorSource.SpecifiedColor);
                Lime = new ThemeColor("Lime", Color.Argb(255, 205, 220, 57), "${l:Theming_Colors_Lime}", ColorSource.SpecifiedColor);
                Yellow = new ThemeColor("Yellow", Color.Argb(255, 255, 235, 59), "${l:Theming_Colors_Yellow}", ColorSource.SpecifiedColor);
                Amber = new ThemeColor("Amber", Color.Argb(255, 255, 193, 7), "${l:Theming_Colors_Amber}", ColorSource.SpecifiedColor);
                Orange = new ThemeColor("Orange", Color.Argb(255, 255, 152, 0), "${l:Theming_Colors_Orange}", ColorSource.SpecifiedColor);
                DeepOrange = new ThemeColor("Deep Orange", Color.Argb(255, 255, 87, 34), "${l:Theming_Colors_DeepOrange}", ColorSource.SpecifiedColor);
                Brown = new ThemeColor("Brown", Color.Argb(255, 121, 85, 72), "${l:Theming_Colors_Brown}", ColorSource.SpecifiedColor);
                BlueGrey = new ThemeColor("Blue Grey", Color.Argb(255, 96, 125, 139), "${l:Theming_Colors_BlueGrey}", ColorSource.SpecifiedColor);
                // Glass copies Theme.tileBackgroundDarkThemeColor as it stands when this
                // constructor runs.
                Glass = new ThemeColor("Glass", Theme.tileBackgroundDarkThemeColor, "${l:Theming_Colors_Glass}", ColorSource.SpecifiedColor);

                // ConvertStringToThemeColor scans this list front to back and returns the first Id
                // match, so a duplicate Id here would make later entries unreachable. Entries not
                // listed, which are the hues from Red to Glass plus BlackAlmost, Black and
                // GrayConcrete, are never substituted during loading.
                ColorList = new List<ThemeColor>()
                {
                    AppDefaultColor,
                    BuiltInAccentColor,
                    Gray,
                    DarkGray,
                    White,
                    GrayLondon,
                    Charcoal,
                    DarkChrome
                };
            }
        }
	}
}
