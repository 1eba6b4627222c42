/*
 * Picks which theme colour to look up: general foreground, accent and background kinds, plus
 * app-bar, tab, overlay and chrome variants.
 */
using System.Reflection;

namespace Lanrabex.UI.Controls
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public enum ThemeColorType
    {
        Foreground,
        Accent,
        SubtleForeground,
        AppBarSubtleForeground,
        AppBarForeground,
        AppBarAccent,
        TabAccent,
        OverlayForeground,
        Background,
        BackgroundChromeColor
    }
}
