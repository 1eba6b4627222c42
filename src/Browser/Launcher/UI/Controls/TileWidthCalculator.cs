/*
 * Picks a tile width between 80 and 120 dips that leaves as little unused space as possible in a
 * region, and keeps the result in static fields. The dip values are converted to pixels once, when
 * the type is initialized. Until CalculatePixelWidth runs, WidthInPixels falls back to the minimum
 * width and the padded width adds a 3-dip margin on each side.
 */
namespace Lanrabex.Browser.Launcher.UI.Controls {

    using Calcium.UI;

    /// <summary>
    /// Calculates tile width for layout that fills the entire horizontal space
    /// with the maximum number of tiles that will fit, maximize space utilisation,
    /// and minimize empty space.
    /// </summary>
    internal class TileWidthCalculator {

        private static int widthMin = DipsPixelTranslator.TranslateDipsToPixels(80);
        private static int widthMax = DipsPixelTranslator.TranslateDipsToPixels(120);
        private static int marginDefault = DipsPixelTranslator.TranslateDipsToPixels(3);

        private static int? widthPixels = null;
        private static int? widthPlusPaddingPixels = null;

        public static void CalculatePixelWidth(int regionPixelWidth, int marginPixel) {
            int margins = 2 * marginPixel;
            int silentWidth = widthMax;
            int width = widthMax;

            // Later widths win ties and even a remainder 1 larger than the best so far. Example
            // with 1 px per dip and region 1000: width 100 leaves 0, then 111 leaves 1 (9 × 111 =
            // 999) and replaces it, so 111 is chosen.
            for (int currentWidth = widthMin; currentWidth <= widthMax; currentWidth++) {
                int remainder = regionPixelWidth % currentWidth;
                if (remainder <= silentWidth + 1) {
                    silentWidth = remainder;
                    width = currentWidth;
                }
            }

            // The chosen width is the whole tile slot; the tile itself is that slot minus a margin
            // on both sides.
            widthPixels = width - margins;
            widthPlusPaddingPixels = width;
        }

        public static int WidthInPixels {
            get { return widthPixels ?? widthMin; }
        }

        public static int WidthPlusPaddingInPixels {
            get { return widthPlusPaddingPixels ?? (WidthInPixels + marginDefault * 2); }
        }

        private TileWidthCalculator() {
        }

        /// <summary>
        /// All members are static, so this lazily created instance carries no state of its own.
        /// </summary>
        public static TileWidthCalculator Instance {
            get { return Nested.instance; }
        }

        private class Nested {
            internal static readonly TileWidthCalculator instance = new TileWidthCalculator();
        }

    }
}
