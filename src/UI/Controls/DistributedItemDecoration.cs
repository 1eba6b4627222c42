/*
 * Item decoration that spreads a RecyclerView's items evenly across the screen by padding each
 * item equally on both sides. Portrait uses the display width and pads left and right. Any other
 * Orientation uses the display height less 25 dips and pads top and bottom. The screen extent is
 * measured once and cached until Orientation is set again.
 */
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Support.V7.Widget;

namespace Lanrabex.UI.Controls
{
	public class DistributedItemDecoration : RecyclerView.ItemDecoration
	{
		public int HorizontalWidth { get; set; }

		public int VerticalHeight { get; set; }

		/// <summary>
		/// Fallback item extent in pixels, used for views that have not been measured yet.
		/// </summary>
		private readonly int viewSize;

		private ScreenOrientation orientation;

		public ScreenOrientation Orientation
		{
			get { return orientation; }
			set
			{
				orientation = value;
				// Clearing the cache makes the next offset pass measure the display again for the
				// new orientation.
				size = null;
			}
		}

		private int? size;

		public DistributedItemDecoration(int viewSize)
		{
			this.viewSize = viewSize;
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			var position = parent.GetChildViewHolder(view).AdapterPosition;
			var itemCount = state.ItemCount;
			var layoutManager = parent.GetLayoutManager();

			SetSpacingForDirection(outRect, layoutManager, position, itemCount, view, parent);
		}

		private void SetSpacingForDirection(Rect outRect, RecyclerView.LayoutManager layoutManager, int position, int itemCount, View view, RecyclerView parent)
		{
			var direction = Orientation == ScreenOrientation.Portrait ? DisplayModeValue.Horizontal : DisplayModeValue.Vertical;

			if (size == null)
			{
				// The view's Context must be an Activity, because the window manager is taken from
				// it.
				var display = ((Android.App.Activity)view.Context).WindowManager.DefaultDisplay;
				var display_metrics = new DisplayMetrics();
				display.GetMetrics(display_metrics);
				size = Orientation == ScreenOrientation.Portrait ? display_metrics.WidthPixels : display_metrics.HeightPixels - Calcium.UI.DipsPixelTranslator.TranslateDipsToPixels(25);
			}

			var itemExtent = view.Width;
			if (itemExtent < 1)
				itemExtent = viewSize;

			switch (direction)
			{
				case DisplayModeValue.Horizontal:
					// This is half of the gap left in each item's equal share of the extent, using
					// integer division. For example, an extent of 1080 with 4 items of width 200
					// gives (270 - 200) / 2 = 35 pixels per side. Items wider than their share get
					// no offset.
					var delta = (size.Value / itemCount - itemExtent) / 2;
					if (delta > 0)
					{
						outRect.Left = delta;
						outRect.Right = delta;
					}
					break;
				case DisplayModeValue.Vertical:
					var delta2 = (size.Value / itemCount - itemExtent) / 2;
					if (delta2 > 0)
					{
						outRect.Top = delta2;
						outRect.Bottom = delta2;
					}
					break;
			}
		}

		private DisplayModeValue ResolveDisplayMode(RecyclerView.LayoutManager layoutManager)
		{
			if (layoutManager is GridLayoutManager)
				return DisplayModeValue.Grid;

			return layoutManager.CanScrollHorizontally()
					? DisplayModeValue.Horizontal
					: DisplayModeValue.Vertical;
		}

		public enum DisplayModeValue
		{
			Horizontal,
			Vertical,
			Grid
		}
	}
}
