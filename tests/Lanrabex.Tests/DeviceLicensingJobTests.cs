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

		[Fact]
		public void ScanReachesTheAppAgainAfterItReturnsFromTheBackground()
		{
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
	}
}
