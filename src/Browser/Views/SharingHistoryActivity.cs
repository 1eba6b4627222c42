/*
 * Shows sharing history as an expandable list bound to a resolved SharingHistoryViewModel.
 * OnCreate attaches its handlers and a first adapter, applies the XML bindings and then awaits
 * Load. Whenever the groups are loaded again or replaced, a new adapter is attached and the first
 * group expanded. Filter text goes to the view model, a child tap runs that item's default action,
 * and an ActionPerformedEvent from this view model closes the screen. OnDestroy removes the
 * bindings and every handler.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;
using Calcium.UI.Adapters;
using Calcium.UI.Data;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The pages shared from the browser, grouped by day, with a filter box; a tap opens the page.
	/// </summary>
	[Activity(Label = "@string/SharingHistory_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden,
		WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan, Exported = false)]
	internal class SharingHistoryActivity : ActivityBase, IMessageSubscriber<ActionPerformedEvent>
	{
		/// <summary>
		/// Holds the bindings applied in OnCreate so OnDestroy can remove them.
		/// </summary>
		readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
		SharingHistoryViewModel viewModel;
		ExpandableListView expandableListView;
		EditText filterBox;

		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
			SetContentView(Resource.Layout.SharingHistory);

			ViewModel = viewModel = Dependency.Resolve<SharingHistoryViewModel>();
			Title = viewModel.Title?.ToString();
			viewModel.PropertyChanged += HandleViewModelPropertyChanged;

			filterBox = FindViewById<EditText>(Resource.Id.SharingHistory_FilterBox_EditText);
			filterBox.TextChanged += HandleFilterTextChanged;
			expandableListView = FindViewById<ExpandableListView>(Resource.Id.SharingHistory_ExandableListView);
			expandableListView.ChildClick += HandleItemClick;
			// Attached before Load, so the list already has an adapter over the current groups;
			// later loads attach a new one through the property handler.
			AttachGroups();

			xmlBindingApplicator.ApplyBindings(FindViewById(Resource.Id.SharingHistory_Root_FrameLayout), viewModel, Resource.Layout.SharingHistory);

			await viewModel.Load();
		}

		void AttachGroups()
		{
			expandableListView.SetAdapter(new BindableExpandableListAdapter<TreeNodeBase>(
				viewModel.HistoryGroupedLists, Resource.Layout.GroupHeader, item => Resource.Layout.SharingHistoryItem));
			// Only the first group is opened, and an empty list leaves nothing to expand, since
			// group 0 would not exist.
			if (viewModel.HistoryGroupedLists.Count > 0)
				expandableListView.ExpandGroup(0);
		}

		void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The groups are rebuilt on each load, so the list gets a new adapter.
			if (e.PropertyName == nameof(SharingHistoryViewModel.GroupsLoaded) && viewModel.GroupsLoaded
				|| e.PropertyName == nameof(SharingHistoryViewModel.HistoryGroupedLists))
				AttachGroups();
		}

		void HandleFilterTextChanged(object sender, TextChangedEventArgs e)
		{
			viewModel.HandleSearchTextChanged(e.Text?.ToString());
		}

		void HandleItemClick(object sender, ExpandableListView.ChildClickEventArgs e)
		{
			// The clicked group and child positions index the view model's groups directly; a
			// child whose Content is not a SharingHistoryItem is ignored.
			if (viewModel.HistoryGroupedLists[e.GroupPosition][e.ChildPosition].Content is SharingHistoryItem item)
				viewModel.PerformItemDefaultAction(item);
		}

		public System.Threading.Tasks.Task ReceiveMessageAsync(ActionPerformedEvent message)
		{
			// Opening a shared page leaves this screen for the browser.
			if (message.Performer == viewModel)
				OnBackPressed();
			// The work is done synchronously, so an already completed task is returned.
			return System.Threading.Tasks.Task.CompletedTask;
		}

		protected override void OnDestroy()
		{
			// The bindings are removed through SafeExecutor first, and the handlers attached in
			// OnCreate are detached afterwards.
			SafeExecutor.ExecuteSafely(() => xmlBindingApplicator.RemoveBindings());
			viewModel.PropertyChanged -= HandleViewModelPropertyChanged;
			filterBox.TextChanged -= HandleFilterTextChanged;
			expandableListView.ChildClick -= HandleItemClick;
			base.OnDestroy();
		}
	}
}
