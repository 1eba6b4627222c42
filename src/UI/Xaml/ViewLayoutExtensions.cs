/*
 * Extension methods that change a view's margins or layout gravity in place, and do nothing when
 * its layout parameters are of a kind that lacks that setting.
 */
using Android.Views;
using Android.Widget;

namespace Lanrabex.UI.Xaml
{
    public static class ViewLayoutExtensions
    {
        /// <summary>
        /// Sets the margins given; a null margin keeps its current value.
        /// </summary>
        public static void SetMargin(this View view, int? left = null, int? top = null, int? right = null, int? bottom = null)
        {
            var layoutParams = view.LayoutParameters as ViewGroup.MarginLayoutParams;
            if (layoutParams == null)
                return;

            layoutParams.LeftMargin = left ?? layoutParams.LeftMargin;
            layoutParams.TopMargin = top ?? layoutParams.TopMargin;
            layoutParams.RightMargin = right ?? layoutParams.RightMargin;
            layoutParams.BottomMargin = bottom ?? layoutParams.BottomMargin;
            // Assigning the parameters back makes the view request a new layout; changing their
            // fields alone doesn't.
            view.LayoutParameters = layoutParams;
        }

        public static void SetLayoutGravity(this View view, GravityFlags gravity)
        {
            // Only frame and linear layout parameters carry a gravity here; any other kind returns
            // unchanged.
            var layoutParams = view.LayoutParameters;
            if (layoutParams is FrameLayout.LayoutParams frameParams)
                frameParams.Gravity = gravity;
            else if (layoutParams is LinearLayout.LayoutParams linearParams)
                linearParams.Gravity = gravity;
            else
                return;
            view.LayoutParameters = layoutParams;
        }
    }
}
