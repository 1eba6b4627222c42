/*
 * Shows the menu items of a MenuCustomizationViewModel in a RecyclerView, where a long press
 * starts dragging a row and swiping is turned off. OnCreate takes the view model already set on
 * the activity or, failing that, the navigation argument, sets the parsed title, then calls
 * EnsureLoaded. EnsureLoaded builds the adapter, applies the XML bindings and tells the view model
 * it is shown. A nested adapter utility gives every row one layout and view type and reads rows
 * straight from the view model's Items list. OnDestroy undoes the adapter, binding and click
 * setup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using static System.FormattableString;
using Calcium.UI.Data;
using Lanrabex.UI.Xaml.Data;
using Android.Support.V7.Widget;
using Calcium.ComponentModel;
using Android.Content;
using Lanrabex.Browser;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.UI.Controls;
using Calcium;
using Calcium.Services;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Listing keyboard, orientation and screen size changes stops Android from recreating the
	/// activity on rotation, so OnCreate and EnsureLoaded do not run again for those changes.
	/// </summary>
	[Android.App.ActivityAttribute(Label = "@string/Global_ConsumerAppName",
			Icon = "@drawable/icon",
			Theme = "@style/ChildTheme",
			ConfigurationChanges = (global::Android.Content.PM.ConfigChanges) ((int)global::Android.Content.PM.ConfigChanges.KeyboardHidden | (int)global::Android.Content.PM.ConfigChanges.Orientation | (int)global::Android.Content.PM.ConfigChanges.ScreenSize),
			WindowSoftInputMode = (global::Android.Views.SoftInput.AdjustPan | global::Android.Views.SoftInput.StateHidden),
			Exported = false)]
	public class MenuCustomizationActivity : ActivityBase
	{
		/// <summary>
		/// Used both to inflate the screen and as the layout id given to ApplyBindings, which keeps
		/// the two tied to the same layout.
		/// </summary>
		readonly int layoutId = Resource.Layout.menu_customization;

		View rootView;
		RecyclerView recyclerView;
		BindingRecyclerViewAdapter adapter;
		readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
		MenuCustomizationViewModel vm;
		bool loaded;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

			SetContentView(layoutId);

			rootView = FindViewById(Resource.Id.screen);
			recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.option_list);

			vm = (MenuCustomizationViewModel)ViewModel;

			if (vm == null)
			{
				var nav = Dependency.Resolve<INavigationService>();
				// A null argument raises this descriptive exception; an argument of another type
				// fails earlier, with an InvalidCastException from the cast.
				ViewModel = vm = ((MenuCustomizationViewModel)nav.NavigationArgument) ?? throw new Exception( $"{nameof(MenuCustomizationActivity)} expects a {nameof(MenuCustomizationViewModel)} to be supplied via the {nameof(INavigationService)}.{nameof(INavigationService.NavigationArgument)} property." );
			}

			var title = vm.Title?.ToString() ?? string.Empty;
			var stringParser = Dependency.Resolve<IStringParserService>();

			Title = stringParser.Parse(title, null);

			EnsureLoaded();
		}

		void EnsureLoaded()
		{
			// The flag keeps the adapter, the click subscription and the bindings from being set
			// up twice.
			if (loaded)
				return;

			loaded = true;

			var items = vm.Items;

			var adapterUtility = new MenuCustomizationAdapterUtility(items);

			adapter = new BindingRecyclerViewAdapter(items, adapterUtility);

			var layoutManager = new LinearLayoutManagerEx(this);
			recyclerView.SetLayoutManager(layoutManager);
			recyclerView.SetAdapter(adapter);

			adapter.DragOnLongPress = true;
			adapter.SwipeEnabled = false;

			adapter.ItemClick += HandleItemClick;

			xmlBindingApplicator.ApplyBindings(rootView, ViewModel, layoutId);

			((MenuCustomizationViewModel)ViewModel).UponShownAsync();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Clearing the adapter and unsubscribing HandleItemClick drop the references that the
			// list and the adapter hold back to this activity.
			SafeExecutor.ExecuteSafely(() =>
			{
				recyclerView?.SetAdapter(null);
			});

			SafeExecutor.ExecuteSafely(() =>
			{
				xmlBindingApplicator?.RemoveBindings();
			});

			SafeExecutor.ExecuteSafely(() =>
			{
				if (adapter != null)
				{
					adapter.ItemClick -= HandleItemClick;
				}
			});
		}

		void HandleItemClick(object sender, ItemClickEventArgs e)
		{

		}

		class MenuCustomizationAdapterUtility : IViewAdapterUtility
		{
			readonly IList<CustomizedMenuItem> dataContexts;

			public MenuCustomizationAdapterUtility(IList<CustomizedMenuItem> options)
			{
				this.dataContexts = AssertArg.IsNotNull(options, nameof(options));
			}

			public int GetViewType(object listItem, int childPosition)
			{
				return 1;
			}

			public bool AllowDrag(object dataContext, int position)
			{
				return true;
			}

			public object GetDataContext(int position)
			{
				return (dataContexts[position]);
			}

			public int GetItemViewLayoutId(object dataContext, int position)
			{
				return Resource.Layout.menu_customization_list_item;
			}

			/// <summary>
			/// The listSize argument is ignored; the count always comes from the list given to the
			/// constructor.
			/// </summary>
			public int GetItemCount(int listSize)
			{
				return dataContexts.Count;
			}

			public void UponBind(View view, object dataContext, int position)
			{
			}

			/// <summary>
			/// The id is the item's ListId rather than its position, so it does not change when the
			/// item moves to another position.
			/// </summary>
			public long GetItemId(object dataContext, int position)
			{
				var customizedMenuItem = (CustomizedMenuItem)dataContext;
				return customizedMenuItem.ListId;
			}
		}
	}
}
