/*
 * Declares four child screens, each overriding ReusableActivity members to name its layout and,
 * for three of them, to resolve a view model as the data context. UrlRulesActivity and
 * BarcodeDecoderListActivity also fill a list once the content view is set, reading the list's
 * items from DataContext. UrlRulesActivity creates no data context of its own, so it depends on
 * one that is already a UrlRulesViewModel.
 */
using System.Collections;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.UI.Adapters;
using Lanrabex.Browser.UI;
using Lanrabex.UI.Xaml.Data;

namespace Lanrabex.Browser.Views
{
	/// <summary>Edits the remote web application set as being edited in the enterprise settings.</summary>
	[Activity(Label = "@string/RemoteApplication_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class RemoteWebApplicationActivity : ReusableActivity
	{
		protected override int LayoutId => Resource.Layout.RemoteWebApplication;

		/// <summary>
		/// Returns a newly resolved RemoteWebApplicationViewModel as this screen's data context.
		/// </summary>
		protected override object CreateDataContext() => Dependency.Resolve<RemoteWebApplicationViewModel>();
	}

	/// <summary>Edits the URL rules of the UrlRulesViewModel passed as the navigation argument.</summary>
	[Activity(Label = "@string/UrlRules_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class UrlRulesActivity : ReusableActivity
	{
		RecyclerView recyclerView;

		protected override int LayoutId => Resource.Layout.UrlRules;

		/// <summary>
		/// Runs once the layout is in place, so FindViewById can locate the list; if DataContext is
		/// not a UrlRulesViewModel, the cast throws.
		/// </summary>
		protected override void OnContentViewSet()
		{
			recyclerView = FindViewById<RecyclerView>(Resource.Id.UrlRules_RecyclerView);
			recyclerView.SetLayoutManager(new LinearLayoutManager(this));
			// UrlRules is cast to the non-generic IList that the adapter takes, and each rule is
			// shown with the UrlRuleListItem layout.
			recyclerView.SetAdapter(new BindingRecyclerViewAdapter((IList)((UrlRulesViewModel)DataContext).UrlRules, Resource.Layout.UrlRuleListItem));
		}

		protected override void OnDestroy()
		{
			// Clearing the adapter releases the list's reference to it and its rules; the null
			// check covers a destroy that happens before OnContentViewSet ran.
			recyclerView?.SetAdapter(null);
			base.OnDestroy();
		}
	}

	/// <summary>Lists the barcode decoders of the device configuration passed as the navigation argument.</summary>
	[Activity(Label = "@string/DeviceConfiguration_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class BarcodeDecoderListActivity : ReusableActivity
	{
		protected override int LayoutId => Resource.Layout.BarcodeDecodersList;

		protected override object CreateDataContext() => Dependency.Resolve<BarcoderDecoderListViewModel>();

		protected override void OnContentViewSet()
		{
			// ToList takes a copy of the decoders at this moment, so later changes to Decoders are
			// not shown, and a null Decoders passes null to the adapter.
			var decoders = ((BarcoderDecoderListViewModel)DataContext).Decoders?.ToList();
			FindViewById<ListView>(Resource.Id.BarcodeDecodersList_ListView).Adapter = new BindableListAdapter(decoders, Resource.Layout.BarcodeDecoderListItem);
		}
	}

	/// <summary>Offers the subscriptions of the PurchaseViewModel.</summary>
	[Activity(Label = "@string/Purchase_Title", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class PurchaseActivity : ReusableActivity
	{
		protected override int LayoutId => Resource.Layout.Purchase;

		/// <summary>
		/// Resolves the PurchaseViewModel that supplies the subscriptions shown on this screen.
		/// </summary>
		protected override object CreateDataContext() => Dependency.Resolve<PurchaseViewModel>();
	}
}
