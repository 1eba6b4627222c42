/*
 * Picks the landing page logo asset from the current theme colors, and reports which theme
 * property changes should refresh the browser. The first call to SelectImagePath resolves the
 * Theme and lists the logo asset folder into a static lookup. Later calls reuse the cached Theme.
 * A greyscale color falls back from tab fill to app bar to accent.
 */
using Android.Content;
using Calcium;
using Lanrabex.Browser.Theming;
using System.Collections.Generic;
using System.IO;

namespace Lanrabex.Browser.BrowserModel
{
    class LandingPageImageSelector
    {
        /// <summary>
        /// Maps each asset's name without its extension to the file name, for example "Subtle" to
        /// "Subtle.png".
        /// </summary>
        private static readonly Dictionary<string, string> idNameLookup = new Dictionary<string, string>();
        private static bool initialized;
        private static Theme theme;        

        internal static string SelectImagePath()
        {
            if (!initialized)
            {
                Initialize();
            }

            ThemeColor themeColor = theme.BrowserTabFillColor;

            // A greyscale tab fill (tolerance 5) falls back to the app bar color, and a greyscale
            // app bar falls back to the accent. The accent is used even when it is greyscale.
            if (Theming.ColorUtility.IsGreyScale(themeColor.Color, 5))
            {
                themeColor = theme.AppBarBackgroundColor;
            }

            if (Theming.ColorUtility.IsGreyScale(themeColor.Color, 5))
            {
                themeColor = theme.AccentColor;
            }

            string fileName;
            // Only an exact match with the app default color gets AppDefault.png; any other color
            // that reaches this check gets Subtle.png.
            if (themeColor.Color != Theme.KnownColors.AppDefaultColor.Color)
            {
                fileName = "Subtle.png";
            }
            else
            {
                fileName = "AppDefault.png";
            }

            return "file:///android_asset/Web/Images/LandingPageLogos/" + fileName;            
        }

        internal static bool ShouldRefreshBrowser(string themeProperty)
        {
            // These are exactly the three properties that SelectImagePath reads, so a change to
            // any of them can alter the chosen image.
            return themeProperty == nameof(Theme.BrowserTabFillColor) || themeProperty == nameof(Theme.AccentColor) || themeProperty == nameof(Theme.AppBarBackgroundColor);
        }

        private static void Initialize()
        {
            // The flag is set first, so once it is set later calls skip this method, even if a
            // step below throws.
            initialized = true;
            theme = Dependency.Resolve<Theme>();

            var assets = Dependency.Resolve<Context>().Assets;
            string[] files = assets.List("Web/Images/LandingPageLogos");

            idNameLookup.Clear();

            foreach (string file in files)
            {
                string idName = Path.GetFileNameWithoutExtension(file);
                // Assigning through the indexer lets a later file with the same stem overwrite an
                // earlier entry instead of throwing.
                idNameLookup[idName] = file;
            }
        }
    }
}
