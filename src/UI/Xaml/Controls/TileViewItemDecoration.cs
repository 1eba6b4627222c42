using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Lanrabex.Browser.Launcher.UI.Controls;

namespace Lanrabex.UI.Xaml.Controls
{
    /// <summary>
    /// Surrounds each tile with the margin TileWidthCalculator leaves between a tile and its cell.
    /// </summary>
    public class TileViewItemDecoration : RecyclerView.ItemDecoration
    {
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            int margin = (TileWidthCalculator.WidthPlusPaddingInPixels - TileWidthCalculator.WidthInPixels) / 2;
            outRect.Set(margin, margin, margin, margin);
        }
    }
}
