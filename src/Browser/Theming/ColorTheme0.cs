/*
 * Supplies a fixed theme of eleven hex color strings. They are exposed both as static Color0 to
 * Color10 properties and as the instance Colors array in the same order, so Colors[i] matches
 * Color{i}.
 */
namespace Lanrabex.Browser.Theming
{
    internal class ColorTheme0 : IColorTheme
    {
        public static string Color0 => "#fbb735";
        public static string Color1 => "#e98931";
        public static string Color2 => "#eb403b";
        public static string Color3 => "#b32e37";
        public static string Color4 => "#6c2a6a";
        public static string Color5 => "#5c4399";
        public static string Color6 => "#274389";
        public static string Color7 => "#1f5ea8";
        public static string Color8 => "#227fb0";
        public static string Color9 => "#2ab0c5";
        public static string Color10 => "#39c0b3";

        /// <summary>
        /// The array is built per instance from the static properties. Unlike in ColorThemeBase,
        /// the ColorN members here are static, so they are reached through the type.
        /// </summary>
        public string[] Colors { get; } = new[]
        {
            Color0,
            Color1,
            Color2,
            Color3,
            Color4,
            Color5,
            Color6,
            Color7,
            Color8,
            Color9,
            Color10,
        };
    }
}
