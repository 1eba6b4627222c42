using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.UI.Data;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml.Data;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// The grid of the tab drop-down menu: the main view model's tab menu items, each running its command when tapped; a tap on
	/// an item or on the background around the grid closes the menu.
	/// </summary>
	public class DropDownMenuGrid : FrameLayout
	{
		readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
		MainViewModel viewModel;

		public DropDownMenuGrid(Context context) : this(context, null)
		{
		}

		public DropDownMenuGrid(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Called once the app's services are registered: the grid shows the main view model's tab menu items.
		/// </summary>
		public void InitializeAfterBootstrapper()
		{
			viewModel = Dependency.Resolve<IMainViewModel>() as MainViewModel;
			Inflate(Context, Resource.Layout.DropDownMenuGrid, this);

			var recyclerView = FindViewById<RecyclerView>(Resource.Id.DropDownMenuGrid_RecyclerView);
			recyclerView.SetLayoutManager(new GridLayoutManager(Context, 2));
			// Each item's row closes the menu when tapped, after its command has run.
			recyclerView.ChildViewAdded += (sender, e) =>
			{
				e.Child.Click -= HandleItemClick;
				e.Child.Click += HandleItemClick;
			};
			bindingApplicator.ApplyBindings(this, viewModel, Resource.Layout.DropDownMenuGrid);

			if (recyclerView.GetAdapter() is BindingRecyclerViewAdapter adapter)
			{
				adapter.DragOnLongPress = false;
			}

			FindViewById<View>(Resource.Id.DropDownMenuGrid_InvisibleBackground).Click += (sender, e) => viewModel.BrowserTabs.HandleTabContextMenuTouchBackgroundTap();
		}

		void HandleItemClick(object sender, System.EventArgs e) => viewModel.BrowserTabs.HandleTabContextMenuItemTapped();
	}
}
