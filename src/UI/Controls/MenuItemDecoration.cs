/*
 * Grid item decoration that adds a horizontal inset before every column except the first, and a
 * vertical inset above items outside the first row. Both inset sizes come from dimension resources
 * that are read once at construction.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Support.V7.Widget;

namespace Lanrabex.UI.Controls
{
	public class MenuItemDecoration : RecyclerView.ItemDecoration
	{
		private int insetHorizontal;
		private int insetVertical;

		public MenuItemDecoration(Context context)
		{
			Resources resources = context.Resources;
			insetHorizontal = resources.GetDimensionPixelSize(Lanrabex.Browser.Resource.Dimension.menuItemInsetHorizontal);
			insetVertical = resources.GetDimensionPixelOffset(Lanrabex.Browser.Resource.Dimension.menuItemInsetVertical);
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			var layoutParams = (GridLayoutManager.LayoutParams)view.LayoutParameters;
			// get adapter position from layout params
			int position = layoutParams.ViewPosition;
			// A position of -1 means the view has no adapter position, so it gets zero offsets.
			if (position == -1)
			{
				outRect.Set(0, 0, 0, 0);
				return;
			}

			// the span associed with the item
			var spanIndex = layoutParams.SpanIndex;

			outRect.Left = spanIndex == 0 ? 0 : insetHorizontal;
			// With one span per item and 3 spans, position 1 has span index 1 and gets no top
			// inset. Position 4, also span index 1, gets insetVertical.
			outRect.Top = spanIndex == position ? 0:insetVertical;
			outRect.Right = 0;
			outRect.Bottom = 0;
		}
	}
}
