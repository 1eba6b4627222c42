/*
 * Drives a Honeywell scanner through the AIDC SDK for BarcodeScanningServiceBase. Start asks
 * AidcManager to create the manager asynchronously. Its callback then creates the barcode reader,
 * subscribes to its read events, applies any stored configuration and claims the reader, in that
 * order. Pause and Resume release and reclaim the reader, and each read event is published on
 * IMessenger as a BarcodeScannerDataReceivedEvent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Calcium;
using Calcium.Services;
using Com.Honeywell.Aidc;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders;
using Lanrabex.DeviceSupport.Sdks.Honeywell;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	/// <summary>
	/// Scanning through the Honeywell AIDC SDK: the manager is created asynchronously, then one
	/// barcode reader is claimed and its read events are published as BarcodeScannerDataReceivedEvent.
	/// </summary>
	internal class HoneywellBarcodeService : BarcodeScanningServiceBase
	{
		AidcManager manager;
		BarcodeReader reader;
		HoneywellDeviceConfiguration activeConfiguration;
		bool started;

		/// <summary>
		/// Setting the flag also sets ScannerState to Running or Paused.
		/// </summary>
		bool Started
		{
			get => started;
			set
			{
				started = value;
				ScannerState = value ? ScannerState.Running : ScannerState.Paused;
			}
		}

		public override string ModelName => reader?.ScannerName;
		public override string FirmwareVersion => reader?.FirmwareVersion;
		public override string ApiVersion => null;
		public override bool Scanning { get; protected set; }
		public override bool ScannerSupported { get; protected set; } = true;

		public override void Start()
		{
			if (Started)
				return;
			// Started is set before the asynchronous creation, so a second Start while it is
			// pending returns early.
			Started = true;
			// The reader is set up in HandleManagerCreated once the SDK's service is bound.
			AidcManager.Create(Dependency.Resolve<Activity>(), HandleManagerCreated);
		}

		void HandleManagerCreated(AidcManager aidcManager)
		{
			manager = aidcManager;
			try
			{
				reader = manager.CreateBarcodeReader();
				// Events are subscribed and the configuration applied before Claim, so the claimed
				// reader already has its settings.
				reader.BarcodeEvent += HandleBarcodeEvent;
				if (activeConfiguration != null)
					ApplyConfiguration(activeConfiguration, false);
				reader.Claim();
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown; ScannerSupported turns false whichever
				// step failed.
				ScannerSupported = false;
				Log.Error("Unable to create the Honeywell barcode reader.", ex);
			}
		}

		public override void Pause()
		{
			if (!Started)
				return;
			Started = false;
			// Releasing lets other apps use the scanner while this one is in the background.
			reader?.Release();
		}

		public override void Resume()
		{
			// Without a reader, as before the manager callback or after it failed, Resume runs
			// Start, which returns at once if Started is already true.
			if (reader == null)
			{
				Start();
				return;
			}
			Started = true;
			reader.Claim();
		}

		protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			activeConfiguration = (HoneywellDeviceConfiguration)configuration;
			// Without a reader the configuration is applied in HandleManagerCreated.
			if (reader == null)
			{
				Start();
				return;
			}
			ApplyConfiguration(activeConfiguration, raiseExceptionOnError);
		}

		void ApplyConfiguration(HoneywellDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			// With OverrideVendorConfiguration false nothing is sent to the reader.
			if (OverrideVendorConfiguration)
				new HoneywellSettingsApplicator().ConfigureReader(configuration, reader, raiseExceptionOnError);
		}

		void HandleBarcodeEvent(object sender, BarcodeReadEvent e)
		{
			var settings = AppSettings.Instance.EnterpriseSettings;
			if (settings.BarcodeVibrateEnabled)
				VibrateOnSuccessfulScan();
			if (settings.BarcodeBeepEnabled)
				PlayBeepSound();

			// e.CodeId is translated to the shared symbology id and is also passed as the event's
			// native id; the model name is read from the reader at that moment.
			var symbology = HoneywellSymbologyTranslator.GetSymbology(e.CodeId);
			var rawData = e.BarcodeData == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(e.BarcodeData));
			var dataEvent = new BarcodeScannerDataReceivedEvent(this, e.BarcodeData, rawData, (int)symbology, symbology.ToString(), reader?.ScannerName, DateTime.Now, e.CodeId);
			Dependency.Resolve<IMessenger>().PublishAsync(dataEvent);
		}

		/// <summary>
		/// GetDefaultDecodersStatic builds a new list of 34 decoders, one per symbology, on every
		/// call, so a caller can change its list without affecting others.
		/// </summary>
		public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders() => GetDefaultDecodersStatic();

		/// <summary>
		/// One decoder of each symbology the Honeywell settings applicator configures.
		/// </summary>
		public static IList<IBarcodeDecoder> GetDefaultDecodersStatic() => new List<IBarcodeDecoder>
		{
			new AztecDecoder(), new CodabarDecoder(), new CodablockADecoder(), new CodablockFDecoder(), new Code11Decoder(),
			new Code128Decoder(), new Code39Decoder(), new Code93Decoder(), new CompositeDecoder(), new DatamatrixDecoder(),
			new Ean13Decoder(), new Ean8Decoder(), new GS1128Decoder(), new HaxXinDecoder(), new Iata25Decoder(),
			new Interleaved25Decoder(), new Isbt128Decoder(), new Matrix25Decoder(), new MaxicodeDecoder(), new MicroPdf417Decoder(),
			new MsiDecoder(), new Pdf417Decoder(), new PostalChinaDecoder(), new PostalKoreanDecoder(), new QRCodeDecoder(),
			new RssDecoder(), new RssExpandedDecoder(), new RssLimitedDecoder(), new Standard25Decoder(), new TelepenDecoder(),
			new Tlc39Decoder(), new TriopticDecoder(), new UpcaDecoder(), new UpceDecoder()
		};

		public override void BeginScan()
		{
			if (reader == null)
				return;
			Scanning = true;
			reader.SoftwareTrigger(true);
		}

		public override void EndScan()
		{
			// The flag is cleared even when there is no reader.
			Scanning = false;
			reader?.SoftwareTrigger(false);
		}

		public override Task<bool> ResetConfigurationAsync()
		{
			if (reader == null)
				return Task.FromResult(false);
			// Writes the reader's full default property set; the result is false only when there
			// is no reader.
			reader.SetProperties(reader.AllDefaultProperties);
			return Task.FromResult(true);
		}

		public override void SetDecoder(IBarcodeDecoder decoder)
		{
			if (activeConfiguration == null)
				throw new DeviceSupportException("Reader not initialized.");
			// Records the decoder, then reapplies the whole configuration with errors raised;
			// without a reader this starts it, and the change is applied in HandleManagerCreated.
			activeConfiguration.SetDecoder(decoder);
			ConfigureDevice(activeConfiguration, true);
		}
	}
}
