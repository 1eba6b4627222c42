using Android.Content;
using Android.Util;
using Android.Widget;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// The grid of the tab drop-down menu.
	/// </summary>
	public class DropDownMenuGrid : FrameLayout
	{
		public DropDownMenuGrid(Context context) : this(context, null)
		{
		}

		public DropDownMenuGrid(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Called once the app's services are registered; the grid has nothing to prepare.
		/// </summary>
		public void InitializeAfterBootstrapper()
		{
		}
	}
}
