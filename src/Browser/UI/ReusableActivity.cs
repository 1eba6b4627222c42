using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Calcium;
using Calcium.Navigation;
using Calcium.Services;
using Calcium.UI.Data;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.UI
{
	/// <summary>
	/// Shows a layout bound to a data context. The layout id comes from the intent extra
	/// NavigationServiceRoutes.LayoutIdKey unless a subclass fixes it; the data context is a
	/// resolved instance of the type named in DataContextTypeKey (ReusableActivityLauncher), else
	/// the navigation argument.
	/// </summary>
	[Activity(Label = "", Icon = "@drawable/icon", Theme = "@style/ChildTheme",
		ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize,
		WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden, Exported = false)]
	public class ReusableActivity : ActivityBase
	{
		internal const string DataContextTypeKey = "DataContextType";

		protected readonly XmlBindingApplicator xmlBindingApplicator = new XmlBindingApplicator();

		protected object DataContext { get; private set; }

		protected virtual int LayoutId => Intent.GetIntExtra(NavigationServiceRoutes.LayoutIdKey, 0);

		protected virtual object CreateDataContext()
		{
			var typeName = Intent.GetStringExtra(DataContextTypeKey);
			return typeName != null
				? Dependency.ResolveWithType(Type.GetType(typeName, true))
				: Dependency.Resolve<INavigationService>().NavigationArgument;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

			int layoutId = LayoutId;
			if (layoutId < 1)
				throw new Exception("Expected LayoutId > 0");

			DataContext = CreateDataContext();
			if (DataContext is CustomViewModel viewModel)
			{
				ViewModel = viewModel;
				Title = viewModel.Title?.ToString();
			}

			SetContentView(layoutId);
			OnContentViewSet();
			xmlBindingApplicator.ApplyBindings(this, DataContext, layoutId);
		}

		/// <summary>Runs after the layout is inflated and before its bindings are applied.</summary>
		protected virtual void OnContentViewSet()
		{
		}

		protected override void OnDestroy()
		{
			SafeExecutor.ExecuteSafely(() => xmlBindingApplicator.RemoveBindings());
			base.OnDestroy();
		}
	}

	/// <summary>
	/// Starts a ReusableActivity (or OptionListActivity) whose data context is resolved from the
	/// given type.
	/// </summary>
	class ReusableActivityLauncher : IReusableActivityLauncher
	{
		public void LaunchActivity(int layoutId, Type dataContextType)
		{
			Launch(typeof(ReusableActivity), layoutId, dataContextType);
		}

		public void LaunchOptionsList(Type dataContextType)
		{
			Launch(typeof(OptionListActivity), 0, dataContextType);
		}

		static void Launch(Type activityType, int layoutId, Type dataContextType)
		{
			var activity = Dependency.Resolve<Activity>();
			var intent = new Intent(activity, activityType);
			intent.PutExtra(NavigationServiceRoutes.LayoutIdKey, layoutId);
			intent.PutExtra(ReusableActivity.DataContextTypeKey, dataContextType.AssemblyQualifiedName);
			activity.StartActivity(intent);
		}
	}
}
