/*
 * Checks that a scan from the device's scanner reaches subscribers as a
 * BarcodeScannerDataReceivedEvent. The module initializer reports a scanner manufacturer before
 * anything launches. The test then subscribes a collector to the app's messenger, sends a scan
 * through the host, and inspects the event it received.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AndroidHost;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Enterprise;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class ScanStartTests
	{
		// The app picks its scanning service once per process, at its first start: every launch of this test run is on a scanner make.
		[ModuleInitializer]
		internal static void OnAScannerMake() => System.Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "Zebra Technologies");

		/// <summary>
		/// Records every scan event it is sent, adding to the list under a lock on that list, and
		/// completes at once.
		/// </summary>
		class Collector : IMessageSubscriber<BarcodeScannerDataReceivedEvent>
		{
			public readonly List<BarcodeScannerDataReceivedEvent> Received = new List<BarcodeScannerDataReceivedEvent>();
			public Task ReceiveMessageAsync(BarcodeScannerDataReceivedEvent message) { lock (Received) Received.Add(message); return Task.CompletedTask; }
		}

		[Fact]
		public void TheStartedAppPublishesAScanOfTheDevicesScanner()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				var collector = new Collector();
				Dependency.Resolve<IMessenger>().Subscribe(collector);
				// The scan command must print nothing; the event has to be delivered before this
				// returns, because it is checked right after without pumping.
				Assert.Equal("", Host.Command("scan 12345"));
				var e = Assert.Single(collector.Received);
				// The sender must be the very scanning service the app resolved, not some other
				// instance.
				Assert.Same(Dependency.Resolve<IBarcodeScanningService>(), e.Sender);
				Assert.Equal("12345", e.Text);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
