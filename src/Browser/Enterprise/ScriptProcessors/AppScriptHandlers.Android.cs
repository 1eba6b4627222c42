/*
 * Android side of the script handlers. ExitAndLaunchApp checks that the package is installed,
 * throwing otherwise, and asks the app to exit by publishing an ExitAppRequest naming that package
 * to start; LaunchApp starts a package directly.
 */
using System;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Services;

using Android.App;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Enterprise.Licensing;
using Lanrabex.Browser.Services;
using Lanrabex.ServiceModel;
using Log = Calcium.Logger;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using BrowserModel;

	internal partial class AppScriptHandlers
	{
		/// <summary>
		/// Resolved when the handler is created and also used by Exit.
		/// </summary>
		private readonly IMessenger messenger = Dependency.Resolve<IMessenger>();


		public void ExitAndLaunchApp(string appPackage, bool showNotification)
		{
			AssertArg.IsNotNull(appPackage, nameof(appPackage));
			if (!PackageManagerUtility.IsPackageInstalled(appPackage))
			{
				throw new Exception("Package '" + appPackage + " in not installed.");
			}

			this.messenger.PublishAsync(new ExitAppRequest(showNotification)
			{
				StartAppPackage = appPackage
			});
		}

		public void LaunchApp(string packageName)
		{
			PackageManagerUtility.LaunchApp(packageName);
		}
	}
}
