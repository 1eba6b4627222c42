/*
 * Implements the app-level calls that page script can make: reporting the build version and
 * license flag, minimizing the browser and requesting exit. Each handler wraps the
 * EnterpriseExtension it was created with; AppScriptProcessor builds one per call and returns what
 * these methods give back.
 */
using System;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Concurrency;
using Calcium.Services;
using Android.App;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.Enterprise.Licensing;
using Lanrabex.Browser.Services;
using Lanrabex.ServiceModel;
using Log = Calcium.Logger;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using BrowserModel;
	using Lanrabex.Browser.ApplicationModel;
	using System.Diagnostics.CodeAnalysis;

	internal partial class AppScriptHandlers
	{
		#region Members
		private EnterpriseExtension extension;

		private BrowserViewModel VM => this.extension.BrowserViewModel;
		private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();
		#endregion

		#region Construction
		public AppScriptHandlers(EnterpriseExtension extension)
		{
			this.extension = extension;
		}
		#endregion

		#region Methods
		public JSAppVersion GetVersion()
		{
			return new JSAppVersion { Name = BuildInfo.ApplicationVersionName, Code = BuildInfo.VersionCode };
		}

		public bool IsLicensed()
		{
			return AppSettings.Instance.EnterpriseSettings.Licensed;
		}

		public void Minimize()
		{
			// The toast names the page by its title before the task moves to the back; nonRoot
			// true lets the task move even when this activity is not its root.
			Dependency.Resolve<IDialogService>().ShowToastAsync(AppResources.Enterprise_PageMinizedBrowser_Format1.With(this.extension.BrowserViewModel.TitleWithFallback));
			Dependency.Resolve<Activity>().MoveTaskToBack(nonRoot: true);
		}

		public void Exit(bool showNotification)
		{
			this.messenger.PublishAsync(new ExitAppRequest(showNotification));
		}
		#endregion
	}

	/// <summary>
	/// Plain serializable shape returned to script by getVersion, holding the version code and
	/// name.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public class JSAppVersion
	{
		public int Code { get; set; }
		public string Name { get; set; }
	}
}
