/*
 * Item decoration that copies a stored offset onto each toolbar item. It sets left and right in
 * portrait and top and bottom otherwise, following the orientation that AppConfiguration reports.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Support.V7.Widget;
using Calcium;
using Lanrabex.Browser;

namespace Lanrabex.UI.Controls
{
	public class ToolbarItemDecoration : RecyclerView.ItemDecoration
	{
		/// <summary>
		/// Resolved from Dependency each time an instance is created, so AppConfiguration must be
		/// registered first.
		/// </summary>
		private AppConfiguration appConfiguration = Dependency.Resolve<AppConfiguration>();

		private int horizontalSpacingDips;
		private int verticalSpacingDips;

		/// <summary>
		/// Static, so every instance of the decoration shares one offset.
		/// </summary>
		private static Rect offset;
		private static bool offsetCalculated = false;

		public ToolbarItemDecoration(int horizontalSpacingDips, int verticalSpacingDips)
		{
			this.horizontalSpacingDips = horizontalSpacingDips;
			this.verticalSpacingDips = verticalSpacingDips;
		}
		
		static ToolbarItemDecoration()
		{

		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			if (!offsetCalculated)
				offset = GetOffset();

			if (appConfiguration.ScreenOrientation.IsPortrait())
			{
				outRect.Left = offset.Left;
				outRect.Right = offset.Right;
			}
			else
			{
				outRect.Top = offset.Top;
				outRect.Bottom = offset.Bottom;
			}
		}

		private Rect GetOffset()
		{
			
			return new Rect();
		}
	}
}
