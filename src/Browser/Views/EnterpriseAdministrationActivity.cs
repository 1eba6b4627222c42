/*
 * Activity that shows the enterprise administration screen. OnCreate enables the up button,
 * inflates the layout and calls Load. Load resolves the view model if none is set yet, subscribes
 * to its changes and binds it to the root view.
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
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Because of these ConfigurationChanges, rotation, screen-size and keyboard changes do not
	/// recreate the activity. Exported = false means other apps cannot start it.
	/// </summary>
	[Activity(Label = "@string/EnterpriseAdministrationView_Title"
		, Icon = "@drawable/icon"
		, Theme = "@style/ChildTheme"
		, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden
		, WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden
		, AlwaysRetainTaskState = true
		, Exported = false)]
	public class EnterpriseAdministrationActivity : ActivityBase
	{
		/// <summary>
		/// Guards Load so that bindings and the PropertyChanged subscription are set up only once
		/// per instance.
		/// </summary>
		private bool loaded = false;
		private readonly Calcium.UI.Data.XmlBindingApplicator xmlBindingApplicator = new Calcium.UI.Data.XmlBindingApplicator();
		/// <summary>
		/// The same id is used for both SetContentView and the bindings, which read the layout's
		/// binding markup.
		/// </summary>
		private readonly int layoutId = Resource.Layout.View_EnterpriseAdministrationView;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled (true);

			SetContentView (layoutId);
			Load ();
		}

		ApplicationBar applicationBar;
		View rootView;

		private void Load ()
		{
			if(loaded)
			{
				return;
			}

			loaded = true;

			rootView = FindViewById(Resource.Id.View_EnterpriseAdministrationView);

			// A view model already assigned to ViewModel is kept; the dependency container
			// supplies one only when none is set.
			if (ViewModel == null) {
				ViewModel = Dependency.Resolve<EnterpriseAdministrationViewModel>();
			}

			ViewModel.PropertyChanged += HandleViewModelPropertyChanged;
			xmlBindingApplicator.ApplyBindings(rootView, ViewModel, layoutId);
		}

		private void HandleViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{

		}
	}
}
