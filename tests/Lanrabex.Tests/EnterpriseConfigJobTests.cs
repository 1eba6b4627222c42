/*
 * Tests enterprise configuration in the started app. One test imports a configuration through its
 * protocol URL, and another opens the device configuration screen from Options. Two tests span two
 * launches through Relaunch. The first launch either saves a configuration URL in Options or
 * points the remote configuration URL at a generated settings file. The second launch checks that
 * PreventAppExit is applied at start and again on return. A local server hands out one shared temp
 * file, so what the first launch writes there is what the second one fetches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Enterprise configuration through the started app: applied from its URL at start, from the configuration protocol URL
	/// and from the remote configuration; the device configuration screen opened from the Options screen.
	/// </summary>
	[Collection("Device")]
	public class EnterpriseConfigJobTests
	{
		static T Run<T>(Func<Task<T>> action)
		{
			var task = Task.Run(action);
			Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
			return task.Result;
		}

		/// <summary>The Options screen's row with the given title (its title, then its field and button).</summary>
		static ViewGroup OptionRow(string title)
		{
			// Navigates to Options and waits up to 5000 for the Options screen, without asserting
			// it arrived; the local All function walks the whole view tree from the decor view.
			Dependency.Resolve<INavigationService>().Navigate("/Options");
			Host.Pump(() => ActivityThread.Current is Lanrabex.Browser.Views.OptionsTabsActivity, 5000);
			IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);
			// The first TextView showing the title gives its parent row; First throws when no row
			// has that title.
			return (ViewGroup)All(ActivityThread.Current.Window.DecorView).OfType<TextView>().First(t => t.Text == title).Parent;
		}

		/// <summary>Serves the file's bytes (read at each request) for every path at 127.0.0.1.</summary>
		static HttpListener ServeFile(out string url, string file)
		{
			var server = new HttpListener();
			int port = new Random().Next(20000, 60000);
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			Task.Run(() =>
			{
				while (server.IsListening)
					try { var c = server.GetContext(); c.Response.OutputStream.Write(File.ReadAllBytes(file)); c.Response.Close(); } catch (Exception) { }
			});
			// Every path is answered, so /config is only the URL passed on to the launches.
			url = "http://127.0.0.1:" + port + "/config";
			return server;
		}

		/// <summary>Runs each launch of the app in its own load context (a new process), in one data folder.</summary>
		void Relaunch(params string[] launches)
		{
			// All launches of one run share a new data folder, named by a fresh GUID, and one
			// empty temp file, so settings saved by the first launch are there for the next while
			// other runs start clean.
			string data = Path.Combine(Path.GetTempPath(), "android-host", "enterprise-" + Guid.NewGuid().ToString("N")), file = Path.GetTempFileName();
			// The server lives through every launch and stops when Relaunch returns.
			using var server = ServeFile(out string served, file);
			foreach (var launch in launches)
				Fresh.Run(GetType(), launch, data, file, served);
		}

		static void SetPreventAppExit(bool value) => Dependency.Resolve<ISettingsService>().SetSetting(Lanrabex.Browser.Settings.EnterpriseSettings.PreventAppExitKey, value);

		[Fact]
		public void ConfigurationProtocolUrlOpenedByAnotherAppImportsTheConfiguration()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// PreventAppExit is true while the protocol URL is made and false afterwards, so
				// only importing that URL can set it again.
				SetPreventAppExit(true);
				string url = Run(() => Dependency.Resolve<IEnterpriseService>().GetConfigurationProtocolHandlerUrlAsync());
				SetPreventAppExit(false);

				Host.Command("open " + url);

				Assert.True(AppSettings.Instance.EnterpriseSettings.PreventAppExit);
				// The import's message must appear, and tapping OK must dismiss it.
				Assert.Contains(AppResources.EnterpriseAdminViewModel_ConfigurationImported_Message, Host.Command("dump"));
				Host.Command("tap \"OK\"");
				Assert.DoesNotContain(AppResources.EnterpriseAdminViewModel_ConfigurationImported_Message, Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void DeviceConfigurationScreenOpensFromTheOptionsScreen()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// OptionRow throws if Options has no such row, before the tap is tried.
				OptionRow(AppResources.DeviceConfiguration_Title);
				Host.Command("tap \"" + AppResources.DeviceConfiguration_Title + "\"");

				// Waits up to 5000 for the device configuration screen to become the current
				// activity.
				Assert.True(Host.Pump(() => ActivityThread.Current is Lanrabex.Browser.Views.OptionListActivity, 5000), "no device configuration screen");
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void ConfigurationUrlSavedInOptionsIsFetchedAndAppliedAtTheNextStart()
			=> Relaunch(nameof(SaveTheConfigurationUrlOfAnExportInOptions), nameof(KioskSettingOfTheConfigurationTakesEffectAtStartAndOnReturn));

		void SaveTheConfigurationUrlOfAnExportInOptions(string data, string file, string url)
		{
			Host.Launch(null, data);
			try
			{
				SetPreventAppExit(true);
				// The export, written to the file the server hands out, carries PreventAppExit
				// true; clearing the setting afterwards leaves applying the fetched file as the
				// only way to set it.
				Run(async () => { await Dependency.Resolve<IEnterpriseService>().ExportToExternalStorageAsync(file); return 0; });
				SetPreventAppExit(false);

				var row = OptionRow(AppResources.Options_ConfigurationFileUrl_Title);
				// The row's children are its title, field and button, so child 1 gets the URL
				// typed in and child 2 is tapped to save it.
				ViewHost.Type((EditText)row.GetChildAt(1), url);
				ViewHost.Tap(ActivityThread.Current, row.GetChildAt(2));
				Assert.True(Host.Pump(() => AppSettings.Instance.EnterpriseSettings.PreventAppExit), "not applied when saved");
				// Saving already applies the configuration, so the setting is cleared again and
				// the next launch must fetch it anew.
				SetPreventAppExit(false);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		void KioskSettingOfTheConfigurationTakesEffectAtStartAndOnReturn(string data, string file, string url)
		{
			Host.Launch(null, data);
			try
			{
				// Waits up to 10000 for the configuration fetched at start to set PreventAppExit.
				Assert.True(Host.Pump(() => AppSettings.Instance.EnterpriseSettings.PreventAppExit, 10000), "not applied at start");
				// Kept from exiting, the back key at the start page leaves the app open.
				Host.Command("back");
				// After the back key, the current activity is still MainActivity.
				Assert.IsType<MainActivity>(ActivityThread.Current);

				// Leaving the app and coming back fetches it again.
				SetPreventAppExit(false);
				Host.Command("home");
				Host.Command("open");
				// Cleared before leaving, the setting can only be true again if the return fetched
				// and applied the file.
				Assert.True(Host.Pump(() => AppSettings.Instance.EnterpriseSettings.PreventAppExit, 10000), "not applied on return");
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void RemoteConfigurationIsAppliedAtTheNextStart()
			=> Relaunch(nameof(PointRemoteConfigUrlAtAServedSettingsFile), nameof(KioskSettingOfTheConfigurationTakesEffectAtStartAndOnReturn));

		void PointRemoteConfigUrlAtAServedSettingsFile(string data, string file, string url)
		{
			Host.Launch(null, data);
			try
			{
				var settings = new Dictionary<string, object> { [Lanrabex.Browser.Settings.EnterpriseSettings.PreventAppExitKey] = true };
				// The generated binary file holds only PreventAppExit true, written to the file
				// the server hands out.
				Run(async () => { await new Lanrabex.RemoteConfiguration.ConfigGenerator().GenerateBinaryConfigAsync(settings, file, string.Empty, null); return 0; });
				Dependency.Resolve<ISettingsService>().SetSetting(AppSettings.RemoteConfigUrlKey, url);
				// Setting the remote configuration URL does not apply it in this launch; the
				// setting stays false until the next start.
				Assert.False(AppSettings.Instance.EnterpriseSettings.PreventAppExit);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
