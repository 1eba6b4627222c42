using Android.App;
using Calcium;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Looks up and launches other installed apps by package name.
	/// </summary>
	public static class PackageManagerUtility
	{
		public static bool IsPackageInstalled(string packageName)
		{
			try
			{
				Dependency.Resolve<Activity>().PackageManager.GetPackageInfo(packageName, 0);
				return true;
			}
			catch (Android.Content.PM.PackageManager.NameNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		/// Starts the package's launcher activity; <paramref name="closeCurrent"/> finishes this app's activity.
		/// </summary>
		public static void LaunchApp(string packageName, bool closeCurrent = false)
		{
			var activity = Dependency.Resolve<Activity>();
			var intent = activity.PackageManager.GetLaunchIntentForPackage(packageName);
			activity.StartActivity(intent);
			if (closeCurrent)
			{
				activity.Finish();
			}
		}
	}
}
