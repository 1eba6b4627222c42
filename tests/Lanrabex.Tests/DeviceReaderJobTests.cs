/*
 * Starts the app as a Panasonic device to flip the reader's Enabled switch and watch which scans
 * reach the messenger, then serves a page whose script writes the scanner state into its title.
 * Scans are injected with the host's scan command; the Collector list is locked both where it is
 * filled and where it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The device's reader through the started app: the Panasonic reader's settings from the device configuration screen,
	/// and the page API's answer to whether the scanner is active.</summary>
	[Collection("Device")]
	public class DeviceReaderJobTests
	{
		class Collector : IMessageSubscriber<BarcodeScannerDataReceivedEvent>
		{
			public readonly List<string> Received = new List<string>();
			public Task ReceiveMessageAsync(BarcodeScannerDataReceivedEvent message) { lock (Received) Received.Add(message.Text); return Task.CompletedTask; }
		}

		static void ToggleReaderEnabled()
		{
			Host.Command("tap \"" + AppResources.DeviceConfiguration_Title + "\"");
			Host.Command("tap \"Reader Enabled\" Switch");
			Host.Command("back");
		}

		[Fact]
		public void PanasonicReaderTurnedOffInTheDeviceConfigurationDeliversNoScanUntilTurnedOn()
		{
			if (Fresh.Elsewhere(this)) return;
			string before = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			// ANDROID_MANUFACTURER is set only around the launch and restored in finally, so later
			// code sees the earlier value.
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "Panasonic");
			try { Host.Launch(); }
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", before); }
			try
			{
				var collector = new Collector();
				Dependency.Resolve<IMessenger>().Subscribe(collector);
				Host.Command("key Menu");
				Host.Command("tap \"Options\"");

				// The switch starts on, so the first toggle turns the reader off and the host then
				// answers that no scanner is open.
				ToggleReaderEnabled();
				Assert.Equal("no scanner is open", Host.Command("scan 222"));

				ToggleReaderEnabled();
				// Turned on again, the scan is accepted and "333" is the only text delivered;
				// "222" never arrived.
				Assert.Equal("", Host.Command("scan 333"));
				Assert.True(Host.Pump(() => { lock (collector.Received) return collector.Received.Count > 0; }));
				lock (collector.Received) Assert.Equal(new[] { "333" }, collector.Received);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void PageHearsTheZebraScannerIsActiveWhileItsReaderIsOpenAndNotAfterHome()
		{
			// whenReady retries every 50 ms until window.airlock, airlock.scanning and
			// window.pageHost all exist, then rewrites the title every 50 ms as "Active " plus
			// isScannerActive().
			string page = "<html><head><title>Start</title><script>function whenReady(f) { if (window.airlock && airlock.scanning && window.pageHost) f(); else setTimeout(function () { whenReady(f); }, 50); }\n" +
				"whenReady(function () { setInterval(function () { document.title = 'Active ' + airlock.scanning.isScannerActive(); }, 50); });</script></head><body></body></html>";
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, page);
			string url = "http://127.0.0.1:" + port + "/active";
			Host.Launch();
			try
			{
				// The remote application opens in a tab, as its launchpad tile opens it.
				var app = new RemoteWebApplication { Name = "Active", StartUrl = url };
				var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
				Assert.True(Host.Pump(() => saving.IsCompleted));
				// The saved remote application is opened by publishing NavigateCommandArgs with an
				// EnterpriseExtension for it, in a new tab where one is available.
				Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title.StartsWith("Active "))), "the page's script did not run");
				// A scan accepted while the page is open shows a reader is open, and the dump then
				// shows the title "Active true".
				Assert.Equal("", Host.Command("scan 111"));
				Assert.Contains("Active true", Host.Command("dump"));

				// The home key: the app lets the reader go.
				Host.Command("home");
				// The failure message is the current title, showing what the page last reported.
				Assert.True(Host.Pump(() => Host.WebViews().Single(w => w.Url == url).Title == "Active false"), Host.WebViews().Single(w => w.Url == url).Title);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
