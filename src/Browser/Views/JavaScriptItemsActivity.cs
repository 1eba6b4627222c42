/*
 * Activity that lists a JavaScriptItemsViewModel's JavaScript items in a RecyclerView, where items
 * can be reordered by long-press drag and removed by swipe. The view model is the one already set
 * on the activity or, failing that, the navigation argument. A single load builds the adapter,
 * binds the application bar and layout, and sets margins that leave room for the bar. Adapter
 * events are forwarded to the view model as item indexes or items, and OnDestroy detaches the
 * adapter and bindings.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using System.Collections.Generic;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Content.PM;
	using Android.Support.V7.Widget;
	using Calcium;
	using Calcium.Services;
	using Calcium.UI.Data;
	using Lanrabex;
	using Lanrabex.UI;
	using Lanrabex.UI.Controls;
	using Lanrabex.UI.Xaml;
	using Lanrabex.UI.Xaml.Data;
	using Lanrabex.Browser.Enterprise;
	using ScreenOrientation = Lanrabex.UI.ScreenOrientation;

	/// <summary>
	/// Rotation and size changes are handled in place, so margins are updated through
	/// HandleOrientationChanged rather than by recreating the activity.
	/// </summary>
	[Activity(
		Theme = "@style/ChildTheme",
		Label = "@string/" + nameof(Resource.String.JavaScriptItems_Title),
		Icon = "@drawable/" + nameof(Resource.Drawable.icon),
		ConfigurationChanges = ConfigChanges.KeyboardHidden 
			| ConfigChanges.Orientation | ConfigChanges.ScreenSize
		, Exported = false
		, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan
	)]
	public class JavaScriptItemsActivity : ActivityBase
	{
		readonly int layoutId = Resource.Layout.javascriptitems_items;
		readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
		View rootView;
		View mainContent;
		RecyclerView recyclerView;
		BindingRecyclerViewAdapter adapter;
		JavaScriptItemsViewModel vm;
		ApplicationBar applicationBar;
		bool loaded;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

			this.SetContentView(this.layoutId);

			this.rootView = this.FindViewById(Resource.Id.rootLayout);
			this.mainContent = this.FindViewById(Resource.Id.mainContent);
			this.recyclerView = this.rootView.FindViewById<RecyclerView>(Resource.Id.RecyclerView);

			// This cast throws if some other kind of view model was assigned; null falls through
			// to the navigation argument.
			this.vm = (JavaScriptItemsViewModel)this.ViewModel;

			if (this.vm == null)
			{
				var navigationService = Dependency.Resolve<INavigationService>();
				this.vm = (navigationService.NavigationArgument as JavaScriptItemsViewModel);

				if (this.vm != null)
					this.ViewModel = this.vm;
				else
					throw new Java.Lang.Exception("A JavaScriptItemsViewModel is required.");
			}

			this.Title = this.vm.Title?.ToString();

			this.EnsureLoaded();
		}

		void EnsureLoaded()
		{
			if (this.loaded)
				return;

			this.loaded = true;

			// The adapter and the helper share this list, so changes the view model makes to
			// JavaScriptItems are what the RecyclerView shows.
			IList<JavaScriptItem> dataContexts = this.vm.JavaScriptItems;

			var javaScriptAdapterUtility = new JavaScriptItemAdapterUtility(this, dataContexts);
			this.adapter = new BindingRecyclerViewAdapter((System.Collections.IList)dataContexts, javaScriptAdapterUtility);

			var layoutManager = new LinearLayoutManagerEx(this);

			this.recyclerView.SetLayoutManager(layoutManager);
			this.recyclerView.SetAdapter(this.adapter);

			// Long press starts a drag and a swipe dismisses an item; HandleAdapterItemDismiss
			// passes the dismissed index to the view model.
			this.adapter.DragOnLongPress = true;
			this.adapter.SwipeEnabled = true;
			this.adapter.ItemDismiss += this.HandleAdapterItemDismiss;
			this.adapter.ItemClick += this.HandleItemClick;

			this.applicationBar = this.FindViewById<ApplicationBar>(Resource.Id.ApplicationBar);
			this.applicationBar.ApplyBindings();
			this.applicationBar.PerformDeferredLayout();

			ScreenOrientation currentOrientation = Resources.Configuration.Orientation.ToScreenOrientation();
			// Deferred so the application bar's measured size is available when the margins are
			// set.
			this.BeginInvoke(() => this.SetMargins(currentOrientation), 0);

			this.xmlBindingApplicator.ApplyBindings(this.rootView, this.ViewModel, this.layoutId);
		}

		void HandleAdapterItemDismiss(object sender, BindingRecyclerViewAdapter.ItemDismissEventArgs e)
		{
			// The view model receives the adapter position, so positions must match indexes in
			// JavaScriptItems.
			this.vm?.HandleItemDismissed(e.Index);
		}

		void HandleItemClick(object sender, ItemClickEventArgs e)
		{
			var item = (JavaScriptItem)e.DataContext;
			this.vm?.HandleItemClick(item);
		}

		/// <summary>
		/// Maps adapter positions to items in the shared list and gives every item the same view
		/// type and item layout.
		/// </summary>
		class JavaScriptItemAdapterUtility : IViewAdapterUtility
		{
			readonly JavaScriptItemsActivity view;
			readonly IList<JavaScriptItem> dataContexts;

			public JavaScriptItemAdapterUtility(JavaScriptItemsActivity view, IList<JavaScriptItem> items)
			{
				this.view = AssertArg.IsNotNull(view, nameof(view));
				this.dataContexts = AssertArg.IsNotNull(items, nameof(items));
			}

			public int GetViewType(object listItem, int childPosition) => 1;
			/// <summary>
			/// Every item can be dragged.
			/// </summary>
			public bool AllowDrag(object dataContext, int position) => true;
			public object GetDataContext(int position) => this.dataContexts[position];
			public int GetItemViewLayoutId(object dataContext, int position) => Resource.Layout.javascriptitems_itemview;
			public int GetItemCount(int listSize) => this.dataContexts.Count;
			public void UponBind(View view, object dataContext, int position) {}
			/// <summary>
			/// Each item's ListId is used as its stable adapter id.
			/// </summary>
			public long GetItemId(object dataContext, int position) => ((JavaScriptItem)dataContext).ListId;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Each step runs on its own through SafeExecutor, so one failing step still lets the
			// later ones run.
			SafeExecutor.ExecuteSafely(() => this.recyclerView?.SetAdapter(null));
			SafeExecutor.ExecuteSafely(() => this.xmlBindingApplicator?.RemoveBindings());
			SafeExecutor.ExecuteSafely(() =>
			{
				if (this.adapter != null)
					this.adapter.ItemClick -= this.HandleItemClick;
			});
		}

		protected override void HandleOrientationChanged(ScreenOrientation newOrientation)
		{
			this.SetMargins(newOrientation);
		}

		void SetMargins(ScreenOrientation newOrientation)
		{
			// Same rule as the editor: the left margin is the bar width in landscape, and the
			// bottom margin is the bar height in portrait.
			if (newOrientation.IsLandscape())
				this.mainContent.SetMargin(this.applicationBar.NormalWidth, null, null, 0);
			else
				this.mainContent.SetMargin(0, null, null, this.applicationBar.NormalHeight);
		}
	}
}
