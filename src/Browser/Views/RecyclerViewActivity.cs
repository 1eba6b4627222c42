/*
 * Shows any list of items in a RecyclerView, building each row from a layout id supplied by the
 * caller. The layout id and the view model arrive either together in a ListViewActivityArgs
 * navigation argument, or apart as a LayoutId intent extra plus a CustomViewModel navigation
 * argument. The IListViewArgs that supplies the items, title, click handling and finishing
 * behavior comes from the view model, through IProvider or by the view model implementing it. Row
 * clicks, pauses and stops are all forwarded to that IListViewArgs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Calcium;
using Lanrabex.UI.Xaml.Data;
using Android.Support.V7.Widget;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Lanrabex.Browser.UI;
using Calcium.Services;
using Android.Content;
using Lanrabex.Browser;
using Calcium.ComponentModel;

namespace Lanrabex.Browser.Views
{
	[Activity(Label = "Items",
		Icon = "@drawable/icon",
		Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden,
		Exported = false)]
	public class RecyclerViewActivity : ActivityBase
	{
		const int layoutResourceId = Resource.Layout.recycler_view;

		View rootView;
		RecyclerView recyclerView;
		BindingRecyclerViewAdapter adapter;
		IListViewArgs listViewArgs;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var navigationService = Dependency.Resolve<INavigationService>();
			var args = navigationService.NavigationArgument as ListViewActivityArgs;

			int listItemResourceId;
			CustomViewModel vm;

			if (args == null)
			{
				listItemResourceId = Intent.GetIntExtra("LayoutId", 0);

				// A missing extra reads as 0, so this also rejects the case where no layout id was
				// passed at all.
				if (listItemResourceId < 1)
				{
					throw new Exception("Expected LayoutId > 0");
				}

				vm = (navigationService.NavigationArgument as CustomViewModel);

				if (vm == null)
				{
					throw new Exception("ListViewActivity requires either an instance of ListViewActivityArgs to be passed to the " +
						nameof(INavigationService) + " or a list item layout ID to be set along with an " + nameof(IListViewArgs) + ".");
				}
			}
			else
			{
				listItemResourceId = args.ListItemTemplateId;
				vm = (CustomViewModel)args.DataContext;
			}

			ViewModel = vm;

			SetContentView(layoutResourceId);

			// A provider's item takes precedence; the view model itself is tried only when no
			// provider gives one.
			if (vm is IProvider<IListViewArgs> provider)
			{
				listViewArgs = provider?.ProvidedItem;
			}

			if (listViewArgs == null)
			{
				listViewArgs = (vm as IListViewArgs);

				if (listViewArgs == null)
				{
					throw new Exception($"{nameof(IListViewArgs)} not found.");
				}
			}

			var items = listViewArgs.Items;

			// recyclerView is still null at this point, so AttachViewModel only builds the
			// adapter, which is attached to the view further down.
			AttachViewModel(items, listItemResourceId);

			Title = listViewArgs?.Title ?? vm.Title?.ToString() ?? string.Empty;

			rootView = FindViewById(Resource.Id.screen);

			recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.list_view);

			recyclerView.SetLayoutManager(new LinearLayoutManager(this));

			if (adapter != null)
			{
				adapter.ItemClick += HandleItemClick;

				if (recyclerView.GetAdapter() != adapter)
				{
					recyclerView.SetAdapter(adapter);
				}
			}
		}

		protected override void OnPause()
		{
			base.OnPause();

			// With NoHistory set, leaving the screen closes it instead of keeping it on the back
			// stack.
			if (listViewArgs.NoHistory)
			{
				Finish();
			}
		}

		protected override void OnStop()
		{
			// Runs on every stop, not only when the activity finishes, so OnFinish can be called
			// more than once for one screen.
			listViewArgs.OnFinish();
			base.OnStop();
		}

		void HandleItemClick(object sender, ItemClickEventArgs e)
		{
			var item = e.DataContext;

			var listViewArgs = this.listViewArgs;

			listViewArgs.OnItemClick(item);
		}

		protected override void OnDestroy()
		{
			if (adapter != null)
			{
				adapter.ItemClick -= HandleItemClick;
			}

			recyclerView.SetAdapter(null);

			base.OnDestroy();
		}

		void AttachViewModel(IEnumerable items, int itemTemplateId)
		{
			var list = items as IList;

			// The adapter needs an IList; any other sequence is copied once into a new list, while
			// an IList is passed through as is.
			if (list == null)
			{
				list = new List<object>();

				foreach (var item in items)
				{
					list.Add(item);
				}
			}

			adapter = new BindingRecyclerViewAdapter(list, itemTemplateId)
			{
				DragOnMouseDown = false,
				DragOnLongPress = false
			};

			recyclerView?.SetAdapter(adapter);
		}
	}
}
