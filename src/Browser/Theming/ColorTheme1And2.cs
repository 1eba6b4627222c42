/*
 * Defines two themes built on ColorThemeBase. ColorTheme1 swaps in its own eleven colors, while
 * ColorTheme2 keeps eleven copies of the default.
 */
namespace Lanrabex.Browser.Theming
{
    internal class ColorTheme1 : ColorThemeBase
    {
        static string[] colors = {"#9acced", "#efb361", "#83bd8c", "#ece37f", "#f07679", "#c27bab", "#2c62ac", "#8a3d94", "#f19935", "#30a954", "#99c94a"};

        /// <summary>
        /// The base's ten default entries are discarded when Colors is reassigned below. The shared
        /// static array has eleven entries, so Color10 works for this theme.
        /// </summary>
        public ColorTheme1() : base("#56A0D3", 10)
        {
            Colors = colors;
        }
    }

    internal class ColorTheme2 : ColorThemeBase
    {
        public ColorTheme2() : base("#56A0D3", 11)
        {
        }
    }

    internal class SecondaryColors
    {
    }
}
