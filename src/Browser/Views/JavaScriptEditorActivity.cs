/*
 * Activity that shows a JavaScript editor for the JavaScriptEditorViewModel passed as the
 * navigation argument. OnCreate inflates the layout, takes the view model and title, and then runs
 * a single load that binds the application bar and the layout to the view model. Content margins
 * leave room for the application bar, on the left in landscape and at the bottom in portrait, and
 * they are updated whenever ActivityBase reports an orientation change.
 */
namespace Lanrabex.Browser.Views
{
	using System;
	using Android.App;
	using Android.Views;
	using Android.Content.PM;
	using Lanrabex.Browser.UI;
	using Android.Support.V7.Widget;
	using Calcium;
	using Calcium.UI.Data;
	using Android.Support.V4.Content;
	using Android.OS;
	using Android.Runtime;
	using Calcium.Services;
	using Lanrabex.UI.Controls;
	using Lanrabex.UI.Xaml;
	using Lanrabex.UI.Xaml.Data;
	using Lanrabex.UI;
	using Lanrabex;
	using ScreenOrientation = Lanrabex.UI.ScreenOrientation;

	/// <summary>
	/// Listing Orientation and ScreenSize keeps the activity alive on rotation, so
	/// ActivityBase.OnConfigurationChanged calls HandleOrientationChanged instead of the activity
	/// being recreated.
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
	public class JavaScriptEditorActivity : ActivityBase
	{
		readonly int layoutId = Resource.Layout.javascriptitems_editor;
		readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();
		View rootView;
		View mainContent;
		ApplicationBar applicationBar;
		bool loaded;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

			this.SetContentView(this.layoutId);

			this.rootView = this.FindViewById(Resource.Id.rootLayout);
			this.mainContent = this.FindViewById(Resource.Id.mainContent);

			// Any other navigation argument, including null, makes creation fail.
			this.ViewModel = Dependency.Resolve<INavigationService>()
				.NavigationArgument as JavaScriptEditorViewModel ?? throw new Exception("JavaScriptEditorViewModel not found as navigation arg.");
			this.Title = this.ViewModel.Title?.ToString();

			this.EnsureLoaded();
		}

		void EnsureLoaded()
		{
			if (this.loaded)
				return;

			this.loaded = true;

			this.mainContent = this.FindViewById<View>(Resource.Id.mainContent);
			this.applicationBar = this.FindViewById<ApplicationBar>(Resource.Id.ApplicationBar);
			this.applicationBar.ApplyBindings();
			this.applicationBar.PerformDeferredLayout();

			ScreenOrientation currentOrientation = Resources.Configuration.Orientation.ToScreenOrientation();
			// Deferred through BeginInvoke so the application bar's NormalWidth and NormalHeight
			// are read after its deferred layout.
			this.BeginInvoke(() => this.SetMargins(currentOrientation), 0);

			this.xmlBindingApplicator.ApplyBindings(this.rootView, this.ViewModel, this.layoutId);
		}

		protected override void HandleOrientationChanged(ScreenOrientation newOrientation)
		{
			this.SetMargins(newOrientation);
		}

		void SetMargins(ScreenOrientation newOrientation)
		{
			// Landscape: the left margin is the bar's width and the bottom margin is 0; portrait:
			// the left margin is 0 and the bottom margin is the bar's height; null leaves that
			// side unchanged.
			if (newOrientation.IsLandscape())
				this.mainContent.SetMargin(this.applicationBar.NormalWidth, null, null, 0);
			else
				this.mainContent.SetMargin(0, null, null, this.applicationBar.NormalHeight);
		}
	}
}
