/*
 * Builds the options screen as a ViewPager of tab fragments over a resolved OptionsViewModel.
 * OnCreate attaches the pager adapter, subscribes to the tab collection and only then awaits Load,
 * so tabs added while loading reach the pager. Each collection change just calls
 * NotifyDataSetChanged, which asks the pager to rebuild its pages. OnDestroy unsubscribes first
 * and awaits Unload after the base teardown.
 */
using System.Collections.Specialized;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Calcium;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The options screen: one page (IOptionsTabView) per option group of the OptionsViewModel.
	/// Options are loaded when the screen opens and saved when it closes.
	/// </summary>
	[Activity(Label = "@string/Options_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class OptionsTabsActivity : ActivityBase
	{
		OptionsViewModel optionsViewModel;
		ViewPager viewPager;
		OptionsPagerAdapter adapter;

		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
			SetContentView(Resource.Layout.OptionsTabs);

			ViewModel = optionsViewModel = Dependency.Resolve<OptionsViewModel>();
			Title = optionsViewModel.Title?.ToString();

			adapter = new OptionsPagerAdapter(SupportFragmentManager, optionsViewModel);
			viewPager = FindViewById<ViewPager>(Resource.Id.OptionsTabs_ViewPager);
			viewPager.Adapter = adapter;

			((INotifyCollectionChanged)optionsViewModel.TabViewModels).CollectionChanged += HandleTabsChanged;
			// Load runs after the CollectionChanged handler is attached, so tabs it adds are not
			// missed.
			await ((ILoadable)optionsViewModel).Load();
		}

		void HandleTabsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			adapter.NotifyDataSetChanged();
		}

		protected override async void OnDestroy()
		{
			((INotifyCollectionChanged)optionsViewModel.TabViewModels).CollectionChanged -= HandleTabsChanged;
			base.OnDestroy();
			// Unload is awaited after base.OnDestroy, so the activity is already torn down when it
			// completes.
			await ((ILoadable)optionsViewModel).Unload();
		}

		/// <summary>Page i shows option group i; the tabs are built from the groups in the same order.</summary>
		class OptionsPagerAdapter : FragmentStatePagerAdapter
		{
			readonly OptionsViewModel viewModel;

			public OptionsPagerAdapter(FragmentManager fragmentManager, OptionsViewModel viewModel) : base(fragmentManager)
			{
				this.viewModel = viewModel;
			}

			/// <summary>
			/// The smaller of the two counts is used, so GetItem is never asked for an index
			/// missing from either list; for example, 3 groups and 2 tab view models give 2 pages,
			/// and null groups give 0.
			/// </summary>
			public override int Count => System.Math.Min(viewModel.UserOptionGroups?.Count ?? 0, viewModel.TabViewModels.Count);

			public override Fragment GetItem(int position)
			{
				// Each call resolves a new tab view and fills it before the pager attaches it; the
				// cast requires the registered IOptionsTabView to be a Fragment.
				var view = Dependency.Resolve<IOptionsTabView>();
				view.ViewModel = viewModel.TabViewModels[position];
				view.Options = viewModel.UserOptionGroups[position];
				return (Fragment)view;
			}

			/// <summary>
			/// A null title shows as an empty page title.
			/// </summary>
			public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
				=> new Java.Lang.String(viewModel.TabViewModels[position].Title?.ToString() ?? string.Empty);
		}
	}
}
