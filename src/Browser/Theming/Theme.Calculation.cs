/*
 * Derives a theme's dependent colors from its base inputs, chiefly BrowserTabFillColor,
 * AppBarBackgroundColor and AccentColor. RefreshCalculatedColors first classifies the tab fill as
 * light or dark. It then runs one Refresh method per derived color, each picking a light or dark
 * variant field or applying a contrast check, and finally raises change notifications. Several
 * refreshes read the results of earlier ones, so the call order inside RefreshCalculatedColors
 * matters. IsLightThemeColor is the light/dark test used throughout.
 */
using Android.Graphics;

namespace Lanrabex.Browser.Theming
{
public partial class Theme
{
    private void RefreshCalculatedColors()
    {
        // The theme type comes from the tab fill alone; the app bar colors below are judged
        // separately against AppBarBackgroundColor.
        if (IsLightThemeColor(BrowserTabFillColor))
        {
            this.themeType = ThemeType.Light;
        }
        else
        {
            this.themeType = ThemeType.Dark;
        }

        // Order matters: RefreshSafeAccentColor compares against the background set here, and
        // RefreshSystemTrayColor reads backgroundChromeColor, so those producers must stay ahead
        // of their consumers.
        RefreshBackgroundColor();
        RefreshForegroundColor();
        RefreshAppBarForegroundColor();
        RefreshAppBarAccentColor();
        RefreshTabAccentColor();
        RefreshSubtleForegroundColor();
        RefreshAppBarSubtleForegroundColor();
        RefreshAppBarForegroundDisabledColor();
        RefreshBackgroundChromeColor();
        RefreshSystemTrayColor();
        RefreshTileFillColor();
        RefreshOverlayForegroundColor();
        RefreshButtonForegroundColor();
        RefreshButtonFillColorColor();
        RefreshSafeAccentColor();

        // These notifications come after all the recomputation above, so a handler reading any
        // listed property sees refreshed values.
        OnPropertyChanged(nameof(ThemeType));
        OnPropertyChanged(nameof(BackgroundColor));
        OnPropertyChanged(nameof(ForegroundColor));
        OnPropertyChanged(nameof(AppBarForegroundColor));
        OnPropertyChanged(nameof(AppBarAccentColor));
        OnPropertyChanged(nameof(TabAccentColor));
        OnPropertyChanged(nameof(SubtleForegroundColor));
        OnPropertyChanged(nameof(AppBarSubtleForegroundColor));
        OnPropertyChanged(nameof(BackgroundChromeColor));
        OnPropertyChanged(nameof(SystemTrayColor));
        OnPropertyChanged(nameof(TileFillColor));
        OnPropertyChanged(nameof(OverlayForegroundColor));
        OnPropertyChanged(nameof(ButtonForegroundColor));
        OnPropertyChanged(nameof(ButtonFillColor));
        OnPropertyChanged(nameof(SafeAccentColor));
    }

    /// <summary>
    /// Keeps the accent readable on the app bar. When AccentColor is within
    /// colorSimilarityTolerance of AppBarBackgroundColor, a light bar gets
    /// lightThemeCollisionAccentColor and a dark bar gets KnownColors.White; otherwise the accent
    /// is used unchanged.
    /// </summary>
    private void RefreshAppBarAccentColor()
    {
        var appBarColor = AppBarBackgroundColor;
        ThemeColor calculatedAccentColor;

        if (ColorUtility.ColorsSimilar(this.AccentColor.Color, appBarColor.Color, colorSimilarityTolerance))
        {
            if (IsLightThemeColor(appBarColor))
            {
                calculatedAccentColor = this.lightThemeCollisionAccentColor;
            }
            else
            {
                calculatedAccentColor = KnownColors.White;
            }
        }
        else
        {
            calculatedAccentColor = this.AccentColor;
        }

        // Unlike the sibling refreshes, this assigns through the AppBarAccentColor property rather
        // than a backing field.
        this.AppBarAccentColor = calculatedAccentColor;
    }

    /// <summary>
    /// Compares brightness rather than full color, with a fixed tolerance of 50 instead of
    /// colorSimilarityTolerance. It picks the replacement by ThemeType, which follows the tab fill,
    /// rather than by the app bar.
    /// </summary>
    private void RefreshTabAccentColor()
    {
        ThemeColor calculatedAccentColor;

        // if accent color is similar in brightness to the tab fill color
        if (ColorUtility.HasSimilarBrightness(BrowserTabFillColor.Color, AccentColor.Color, 50))
        {
            // only using lightThemeCollisionAccentColor for light tabs, since AppBar does not look good with a dark one
            if (this.ThemeType == ThemeType.Light)
            {
                calculatedAccentColor = this.lightThemeCollisionAccentColor;
            }
            else
            {
                calculatedAccentColor = KnownColors.White;
            }
        }
        else
        {
            calculatedAccentColor = this.AccentColor;
        }

        this.tabAccentColor = calculatedAccentColor;
    }

    /// <summary>
    /// Follows the app bar's own lightness, not ThemeType, so a dark app bar on a light theme still
    /// gets darkThemeForegroundColor; the subtle and disabled variants below use the same test.
    /// </summary>
    private void RefreshAppBarForegroundColor()
    {
        ThemeColor calculatedForegroundColor;

        if (IsLightThemeColor(AppBarBackgroundColor))
        {
            calculatedForegroundColor = this.lightThemeForegroundColor;
        }
        else
        {
            calculatedForegroundColor = this.darkThemeForegroundColor;
        }

        this.appBarForegroundColor = calculatedForegroundColor;
    }

    private void RefreshAppBarSubtleForegroundColor()
    {
        ThemeColor calculatedSubtleForegroundColor;

        if (IsLightThemeColor(AppBarBackgroundColor))
        {
            calculatedSubtleForegroundColor = this.lightThemeSubtleForegroundColor;
        }
        else
        {
            calculatedSubtleForegroundColor = this.darkThemeSubtleForegroundColor;
        }

        this.appBarSubtleForegroundColor = calculatedSubtleForegroundColor;
    }

    private void RefreshAppBarForegroundDisabledColor()
    {
        var calculatedForegroundColor = IsLightThemeColor(AppBarBackgroundColor) ? this.lightThemeForegroundDisabledColor : this.darkThemeForegroundDisabledColor;
        this.appBarForegroundDisabledColor = calculatedForegroundColor;
    }

    private void RefreshSubtleForegroundColor()
    {
        if (this.ThemeType == ThemeType.Light)
        {
            subtleForegroundColor = lightThemeSubtleForegroundColor;
        }
        else
        {
            subtleForegroundColor = darkThemeSubtleForegroundColor;
        }
    }

    private void RefreshBackgroundChromeColor()
    {
        if (this.ThemeType == ThemeType.Light)
        {
            backgroundChromeColor = lightThemeBackgroundChromeColor;
        }
        else
        {
            backgroundChromeColor = darkThemeBackgroundChromeColor;
        }
    }

    /// <summary>
    /// Uses pure Color.White or Color.Black and builds a fresh ThemeColor on every call, so the
    /// instance changes even when the value does not.
    /// </summary>
    private void RefreshBackgroundColor()
    {
        Color backgroundColor;

        if (this.ThemeType == ThemeType.Light)
        {
            backgroundColor = Color.White;
        }
        else
        {
            backgroundColor = Color.Black;
        }

        this.backgroundColor = new ThemeColor("Background", backgroundColor, null, ColorSource.SpecifiedColor);
    }

    /// <summary>
    /// Exact equality with Color.Black decides the branch, so a tab fill of KnownColors.BlackAlmost
    /// (16,16,16) takes backgroundChromeColor instead. When the computed color equals the current
    /// one, the existing ThemeColor instance is kept.
    /// </summary>
    private void RefreshSystemTrayColor()
    {
        Color systemTrayColorValue;

        if (BrowserTabFillColor.Color == Color.Black)
        {
            if (systemTrayColor != null && systemTrayColor.Color == statusBarColorWhenTabsBlack.Color)
            {
                return;
            }

            systemTrayColorValue = statusBarColorWhenTabsBlack.Color;
        }
        else
        {
            systemTrayColorValue = backgroundChromeColor.Color;
        }

        if (systemTrayColor != null && systemTrayColor.Color == systemTrayColorValue)
        {
            return;
        }

        systemTrayColor = new ThemeColor("System Tray", systemTrayColorValue, null, ColorSource.SpecifiedColor);
    }

    private void RefreshForegroundColor()
    {
        ThemeColor calculatedForegroundColor;

        if (this.ThemeType == ThemeType.Light)
        {
            calculatedForegroundColor = this.lightThemeForegroundColor;
        }
        else
        {
            calculatedForegroundColor = this.darkThemeForegroundColor;
        }

        this.foregroundColor = calculatedForegroundColor;
    }

    /// <summary>
    /// Gives a near-white accent a GrayConcrete fill only on dark themes. On light themes the
    /// accent stays as the fill, and RefreshButtonForegroundColor switches the text to GrayConcrete
    /// instead.
    /// </summary>
    private void RefreshButtonFillColorColor()
    {
        var calculatedButtonFillColor = this.AccentColor;

        if (ColorUtility.ColorsSimilar(KnownColors.White.Color, this.AccentColor.Color, colorSimilarityTolerance) && this.themeType == ThemeType.Dark)
        {
            calculatedButtonFillColor = KnownColors.GrayConcrete;
        }

        this.buttonFillColor = calculatedButtonFillColor;
    }


    private void RefreshButtonForegroundColor()
    {
        var calculatedButtonForegroundColor = KnownColors.White;

        if (ColorUtility.ColorsSimilar(this.AccentColor.Color, KnownColors.White.Color, colorSimilarityTolerance) && this.ThemeType == ThemeType.Light)
        {
            calculatedButtonForegroundColor = KnownColors.GrayConcrete;
        }

        this.buttonForegroundColor = calculatedButtonForegroundColor;
    }

    /// <summary>
    /// Falls back when the accent would vanish against BackgroundColor, which is pure white or
    /// black by now. Example: a White accent on a light theme is similar to the white background,
    /// so AppDefaultColor is used; if the accent already has the default's color, Black (light) or
    /// White (dark) is chosen.
    /// </summary>
    private void RefreshSafeAccentColor()
    {
        var accentColor = this.AccentColor;
        var safeColor = accentColor;

        if (ColorUtility.ColorsSimilar(this.AccentColor.Color, this.BackgroundColor.Color, colorSimilarityTolerance))
        {
            var defaultAccent = KnownColors.AppDefaultColor;

            if (accentColor.Color != defaultAccent.Color)
            {
                safeColor = defaultAccent;
            }
            else if (this.ThemeType == ThemeType.Light)
            {
                safeColor = KnownColors.Black;
            }
            else
            {
                safeColor = KnownColors.White;
            }
        }

        this.safeAccentColor = safeColor;
    }

    private void RefreshTileFillColor()
    {
        this.tileFillColor = this.AccentColor;
    }

    /// <summary>
    /// With a fixed tolerance of 30, a near-white accent is replaced by the first of tab fill, app
    /// bar background or AppDefaultColor that is not itself near white; AppDefaultColor is taken
    /// without a check.
    /// </summary>
    private void RefreshOverlayForegroundColor()
    {
        var colorToLookAt = this.AccentColor.Color;
        Color colorToSetTo;

        // if accent color is too close to white...
        if (ColorUtility.ColorsSimilar(colorToLookAt, Color.White, 30))
        {
            // ...use another color instead
            if (ColorUtility.ColorsSimilar(BrowserTabFillColor.Color, Color.White, 30))
            {
                if (ColorUtility.ColorsSimilar(AppBarBackgroundColor.Color, Color.White, 30))
                {
                    colorToSetTo = KnownColors.AppDefaultColor.Color;
                }
                else
                {
                    colorToSetTo = AppBarBackgroundColor.Color;
                }
            }
            else
            {
                colorToSetTo = BrowserTabFillColor.Color;
            }
        }
        else
        {
            // otherwise, use the color chosen as foreground color
            colorToSetTo = colorToLookAt;
        }

        this.overlayForegroundColor = new ThemeColor("Overlay Foreground", colorToSetTo, null, ColorSource.SpecifiedColor);
    }

    /// <summary>
    /// Writes the same backgroundColor field as RefreshBackgroundColor, tinted from
    /// BrowserTabFillColor through ColorUtility.ChangeBrightness with 0.97 for light themes and
    /// 0.15 for dark ones. RefreshCalculatedColors does not call it, so whichever of the two runs
    /// last decides the background.
    /// </summary>
    private void RefreshSecondaryFillColor()
    {
        var defaultTileColor = this.BrowserTabFillColor;
        ThemeColor backgroundColor;

        if (this.ThemeType == ThemeType.Light)
        {
            backgroundColor = new ThemeColor("Background", ColorUtility.ChangeBrightness(defaultTileColor.Color, 0.97f), null, ColorSource.SpecifiedColor);
        }
        else
        {
            backgroundColor = new ThemeColor("Background", ColorUtility.ChangeBrightness(defaultTileColor.Color, 0.15f), null, ColorSource.SpecifiedColor);
        }

        this.backgroundColor = backgroundColor;
    }

    /// <summary>
    /// Brightness strictly above 0.6 counts as light, so exactly 0.6 is dark; pure white (1.0) is
    /// light and pure black (0.0) is dark.
    /// </summary>
    internal static bool IsLightThemeColor(ThemeColor themeColor)
    {
        if (themeColor.Color.GetBrightness() > 0.6)
        {
            return true;
        }

        return false;
    }
}
}
