/*
 * Activity that shows the license screen. OnCreate enables the up button, sets the content view
 * and calls Load. Load binds a LicenseViewModel to the root view once; the view model is resolved
 * from the dependency container only if none is already assigned.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Runtime;
using Calcium;
using Lanrabex.Browser.Resources;
using System.ComponentModel;
using Calcium.ComponentModel;
using Lanrabex.Browser.Theming;
using Android.Webkit;
using Android.Content;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Listed configuration changes are handled without restarting the activity, and Exported =
	/// false keeps it private to this app.
	/// </summary>
	[Activity(Label = "@string/LicenseView_Title"
		, Icon = "@drawable/icon"
		, Theme = "@style/ChildTheme"
		, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden
		, WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden
		, Exported = false)]
	public class LicenseViewActivity : ActivityBase
	{
		/// <summary>
		/// Set on the first Load so that a repeated call cannot subscribe or bind twice.
		/// </summary>
		private bool loaded = false;
		private readonly Calcium.UI.Data.XmlBindingApplicator xmlBindingApplicator = new Calcium.UI.Data.XmlBindingApplicator();
		private readonly int layoutId = Resource.Layout.View_LicenseView;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled (true);
			SetContentView (layoutId);
			Load ();
		}

		View rootView;

		private void Load ()
		{
			if(loaded)
			{
				return;
			}

			loaded = true;

			rootView = FindViewById(Resource.Id.View_LicenseView);

			if (ViewModel == null) {
				ViewModel = Dependency.Resolve<LicenseViewModel>();
			}

			// The subscription is made before binding, so changes raised during binding also reach
			// the handler.
			ViewModel.PropertyChanged += HandleViewModelPropertyChanged;
			xmlBindingApplicator.ApplyBindings(rootView, ViewModel, layoutId);
		}

		private void HandleViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{

		}
	}
}
