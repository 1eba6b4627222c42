/*
 * Finds, by linear search, the first theme color whose Color equals a given color. It follows the
 * Try pattern, returning true with the match or false with null.
 */
using System.Collections.Generic;
using Calcium;
using Calcium.IO;
using Calcium.UndoModel;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Lanrabex.Browser.Theming
{
    class ThemeColorUtility
    {
        public static bool TryGetThemeColor(Color color, IEnumerable<ThemeColor> themeColors, out ThemeColor themeColor)
        {
            foreach (var c in themeColors)
            {
                // Equality compares the whole Color value, so only exact matches count.
                if (c.Color.Equals(color))
                {
                    themeColor = c;

                    return true;
                }
            }

            themeColor = null;

            return false;
        }
    }
}
