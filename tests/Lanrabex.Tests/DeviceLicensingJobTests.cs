using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using AndroidHost;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Device support and licensing through the started app: the device SDK chooser, device configurations carried by
	/// the configuration export and import to the scanner, the scanner after the app returns from the background, and
	/// the page API's scanner configuration.
	/// </summary>
	[Collection("Device")]
	public class DeviceLicensingJobTests
	{
		class Collector : IMessageSubscriber<BarcodeScannerDataReceivedEvent>
		{
			public readonly List<string> Received = new List<string>();
			public Task ReceiveMessageAsync(BarcodeScannerDataReceivedEvent message) { lock (Received) Received.Add(message.Text); return Task.CompletedTask; }
		}

		/// <summary>Launches the app on a device of the given make (ANDROID_MANUFACTURER for this launch).</summary>
		static void LaunchOn(string make)
		{
			string before = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", make);
			try { Host.Launch(); }
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", before); }
		}

		static IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);

		[Fact]
		public void OnAnUnknownMakeTheSdkChooserListsTheSdksAndAPickOpensItsConfiguration()
		{
			if (Fresh.Elsewhere(this)) return;
			LaunchOn("Acme");
			try
			{
				// The Options screen's Device configuration row: an unknown make's SDK is asked for first.
				Dependency.Resolve<INavigationService>().Navigate(Routes.Options);
				Host.Pump(() => ActivityThread.Current is OptionsTabsActivity, 5000);
				Host.Command("tap \"" + AppResources.DeviceConfiguration_Title + "\"");
				Assert.True(Host.Pump(() => ActivityThread.Current is RecyclerViewActivity, 5000), "no SDK chooser");
				var sdks = new[] { AppResources.Enum_DeviceSdkId_Bluebird, AppResources.Enum_DeviceSdkId_CipherLab, AppResources.Enum_DeviceSdkId_Honeywell, AppResources.Enum_DeviceSdkId_Toughpad, AppResources.Enum_DeviceSdkId_Emdk };
				Assert.Equal(sdks, All(ActivityThread.Current.Window.DecorView).OfType<Android.Widget.TextView>().Select(t => t.Text));

				// Picking Honeywell opens the Honeywell configuration.
				Host.Command("tap \"" + AppResources.Enum_DeviceSdkId_Honeywell + "\"");
				Assert.True(Host.Pump(() => ActivityThread.Current is OptionListActivity, 5000), "no configuration screen");
				Assert.IsType<Lanrabex.DeviceSupport.Sdks.Honeywell.Views.HoneywellDeviceConfigurationViewModel>(((OptionListActivity)ActivityThread.Current).ViewModel);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void OnAHoneywellMakeTheExportedDeviceConfigurationImportedChangesTheScannersSettings()
		{
			if (Fresh.Elsewhere(this)) return;
			LaunchOn("Honeywell");
			try
			{
				// The scanner keeps the vendor's settings until the app is told to override them.
				var service = Dependency.Resolve<IBarcodeScanningService>();
				var reader = (Com.Honeywell.Aidc.BarcodeReader)service.GetType().GetField("reader", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(service);
				Assert.Empty(reader.Properties);

				// The export carries the generated device configurations.
				string folder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText browser://commands/export-config");
				Host.Command("key Enter");
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\""); // the folder shown
				Assert.True(Host.Pump(() => System.IO.Directory.GetFiles(folder, "Config-*").Any()));

				// Importing the file applies the Honeywell configuration to the scanner.
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText browser://commands/import-config");
				Host.Command("key Enter");
				Host.Command("tap \"" + System.IO.Path.GetFileName(System.IO.Directory.GetFiles(folder, "Config-*").Single()) + "\"");
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.True(Host.Pump(() => reader.Properties.Count > 0, 5000), "no scanner setting changed");
				Assert.Equal("true", reader.Properties["DEC_CODE128_ENABLED"].ToString());
				Assert.Equal("50", reader.Properties["DEC_WINDOW_TOP"].ToString());
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void ScanReachesTheAppAgainAfterItReturnsFromTheBackground()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				var collector = new Collector();
				Dependency.Resolve<IMessenger>().Subscribe(collector);
				Assert.Equal("", Host.Command("scan 111"));

				// The home key: the app goes to the background and lets the scanner go.
				Host.Command("home");
				Assert.Equal("no scanner is open", Host.Command("scan 222"));

				// The launcher icon: the app comes back and takes the scanner again.
				Host.Command("open");
				Assert.Equal("", Host.Command("scan 333"));
				lock (collector.Received) Assert.Equal(new[] { "111", "333" }, collector.Received);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void PageScriptGetsTheScannersConfigurationAndDecoders()
		{
			string page = "<html><head><title>Start</title><script>function whenReady(f) { if (window.airlock && airlock.scanning && window.pageHost) f(); else setTimeout(function () { whenReady(f); }, 50); }\n" +
				"whenReady(function () { var beam = airlock.scanning.getConfiguration().beamTimerMS;\n" +
				"airlock.scanning.getDecoders().then(function (d) { document.title = 'Beam ' + beam + ', decoders ' + d.length; }); });</script></head><body></body></html>";
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, page);
			string url = "http://127.0.0.1:" + port + "/scanning";
			Host.Launch();
			try
			{
				var app = new RemoteWebApplication { Name = "Scanning", StartUrl = url };
				var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
				Assert.True(Host.Pump(() => saving.IsCompleted));
				Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title.StartsWith("Beam "))), "the page's script did not finish");

				// The make's configuration (Zebra's here) reached the scanning service at the start.
				var configuration = (Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.EmdkDeviceConfiguration)Dependency.Resolve<IBarcodeScanningService>().Configuration;
				Assert.Contains("Beam " + configuration.BeamTimerMS + ", decoders " + configuration.BarcodeDecoderDictionary.Count, Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void RateDialogShowsOnTheFifteenthRunAfterACleanExitAndItsRateButtonOpensTheStorePage()
		{
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-host", "rate-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(RunFourteen), folder);
			Fresh.Run(GetType(), nameof(RunFifteen), folder);
		}

		/// <summary>The fourteenth run (its count set, the new-version note seen), which the user leaves cleanly.</summary>
		public void RunFourteen(string folder)
		{
			Host.Launch(null, folder);
			AppSettings.Instance.RunCount = 14;
			AppSettings.Instance.SaveDialogDisplayState(DeploymentConfiguration.NewVersionDialogId, AppSettings.DialogDisplayState.Hide);
			Host.Command("quit");
		}

		public void RunFifteen(string folder)
		{
			Host.Launch(null, folder);
			try
			{
				string caption = AppResources.Dialogs_PromptToReview_Caption;
				Assert.True(Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(d => d.Title == caption); }, 10000), "no rate dialog");
				Assert.Contains(AppResources.Dialogs_PromptToReview_MessagePart01, Host.Command("dump"));

				Host.Command("tap \"" + AppResources.Dialogs_PromptToReview_Rate + "\"");
				lock (Dialog.Showing) Assert.DoesNotContain(Dialog.Showing, d => d.Title == caption);
				Assert.True(AppSettings.Instance.UserAgreedToReview);
				lock (ActivityThread.ExternalIntents) Assert.Contains(ActivityThread.ExternalIntents, i => i.Data?.ToString() == "market://details?id=" + Application.Context.PackageName);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
