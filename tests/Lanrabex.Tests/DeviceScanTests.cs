/*
 * Checks that each barcode service, fed a scan through its SDK's Simulate hook, publishes a
 * BarcodeScannerDataReceivedEvent carrying the scanned text and the symbology mapped to the app's
 * identifiers. The Scan helper starts the service, fires the trigger, pauses the service and
 * returns the single event that service sent; one further test checks that the Bluebird service
 * drives the device trigger.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class DeviceScanTests
	{
		class Collector : IMessageSubscriber<BarcodeScannerDataReceivedEvent>
		{
			public readonly List<BarcodeScannerDataReceivedEvent> Received = new List<BarcodeScannerDataReceivedEvent>();
			public Task ReceiveMessageAsync(BarcodeScannerDataReceivedEvent message) { lock (Received) Received.Add(message); return Task.CompletedTask; }
		}

		static BarcodeScannerDataReceivedEvent Scan(IBarcodeScanningService service, System.Func<bool> trigger, string data)
		{
			// A scan reads AppSettings, which exists once the app's bootstrapper has run: the host starts the app first.
			if (!Dependency.IsRegistered<Lanrabex.Browser.BootstrapperProgressMonitor>())
			{
				AndroidHost.Host.Launch();
				AndroidHost.Host.Command("quit");
			}
			DeviceSupportTests.RegisterActivity();
			var collector = new Collector();
			// The collector subscribes before Start, so no event from this service can be missed.
			Dependency.Resolve<IMessenger>().Subscribe(collector);
			service.Start();
			// The looper is pumped after Start and again after the trigger, so posted work runs
			// before the trigger fires and before the events are read.
			Looper.Pump();
			Assert.True(trigger());
			Looper.Pump();
			service.Pause(); // closes its scanner, so the app's own scanner takes the next scan
			// Only events whose Sender is this service count, so scans taken by the app's own
			// scanner don't match; exactly one must exist.
			var e = Assert.Single(collector.Received, x => x.Sender == service);
			Assert.Equal(data, e.Text);
			return e;
		}

		[Fact]
		public void ZebraScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			var e = Scan(new EmdkBarcodeService(), () => Symbol.XamarinEMDK.Barcode.Scanner.Simulate("Z-1", Symbol.XamarinEMDK.Barcode.ScanDataCollection.LabelType.Code128), "Z-1");
			// The EMDK Code128 label type must come out as BarcodeSymbologyId.Code128.
			Assert.Equal((int)BarcodeSymbologyId.Code128, e.SymbologyId);
		}

		[Fact]
		public void HoneywellScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			// The code "j" passed to Simulate must come out as BarcodeSymbologyId.Code128.
			var e = Scan(new HoneywellBarcodeService(), () => Com.Honeywell.Aidc.BarcodeReader.Simulate("H-1", "j"), "H-1");
			Assert.Equal((int)BarcodeSymbologyId.Code128, e.SymbologyId);
		}

		[Fact]
		public void CipherLabScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			var e = Scan(new CipherLabBarcodeService(), () => Com.Cipherlab.Barcode.ReaderManager.Simulate("C-1", Com.Cipherlab.Barcode.Decoder.BcDecodeType.Code39), "C-1");
			Assert.Equal((int)BarcodeSymbologyId.Code39, e.SymbologyId);
		}

		[Fact]
		public void BluebirdScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdDevice.Install();
			var e = Scan(new BluebirdBarcodeService(), () => Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdDevice.Simulate("B-1", Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdApi.SYMBOLOGY_EAN13), "B-1");
			Assert.Equal((int)BarcodeSymbologyId.Ean13, e.SymbologyId);
		}

		[Fact]
		public void BluebirdBeginScanPullsTheTriggerAndEndScanReleasesIt()
		{
			if (Fresh.Elsewhere(this)) return;
			DeviceSupportTests.RegisterActivity();
			var device = Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdDevice.Install();
			var service = new BluebirdBarcodeService();
			service.Start();
			Looper.Pump();
			service.BeginScan();
			Looper.Pump();
			// BeginScan turns the device trigger on once the looper has run, and EndScan turns it
			// off again.
			Assert.True(device.TriggerOn);
			service.EndScan();
			Looper.Pump();
			Assert.False(device.TriggerOn);
			service.Pause();
		}

		[Fact]
		public void DatalogicScanIsPublishedWithItsBarcodeId()
		{
			if (Fresh.Elsewhere(this)) return;
			Com.Datalogic.Decode.DatalogicDevice.Install();
			var e = Scan(new DatalogicBarcodeService(), () => Com.Datalogic.Decode.DatalogicDevice.Simulate("D-1", "QRCODE"), "D-1");
			// This service passes the symbology on by name, so SymbologyName is checked instead of
			// an id.
			Assert.Equal("QRCODE", e.SymbologyName);
		}

		[Fact]
		public void ToughpadScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			var e = Scan(new ToughpadBarcodeService(), () => Com.Panasonic.Toughpad.Android.Api.Barcode.BarcodeReaderManager.Simulate("T-1", "code128"), "T-1");
			// This service reports its own ToughpadDecoderId value rather than a
			// BarcodeSymbologyId.
			Assert.Equal((int)Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad.ToughpadDecoderId.Code128, e.SymbologyId);
		}

		[Fact]
		public void UrovoScanIsPublishedWithItsSymbology()
		{
			if (Fresh.Elsewhere(this)) return;
			// Pdf417 from the scanner configuration must come out as BarcodeSymbologyId.Pdf417.
			var e = Scan(new UrovoBarcodeService(), () => Android.Device.ScanManager.Simulate("U-1", Android.Device.Scanner.Configuration.Symbology.Pdf417), "U-1");
			Assert.Equal((int)BarcodeSymbologyId.Pdf417, e.SymbologyId);
		}
	}
}
