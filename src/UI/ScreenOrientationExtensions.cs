using Android.Content.Res;

namespace Lanrabex.UI
{
    public static class ScreenOrientationExtensions
    {
        public static bool IsPortrait(this ScreenOrientation screenOrientation)
        {
            return screenOrientation == ScreenOrientation.Portrait;
        }

        public static bool IsLandscape(this ScreenOrientation screenOrientation)
        {
            return screenOrientation == ScreenOrientation.Landscape;
        }

        /// <summary>
        /// Only a landscape configuration counts as landscape; square and undefined count as portrait.
        /// </summary>
        public static ScreenOrientation ToScreenOrientation(this Orientation orientation)
        {
            return orientation == Orientation.Landscape ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
        }
    }
}
