/*
 * Drives a CipherLab scanner through ReaderManager for BarcodeScanningServiceBase. Start registers
 * a broadcast receiver and initializes the reader; the receiver reports back through
 * ICipherlabListener. OnReadyToScan applies the stored configuration, and OnScanned turns each
 * scan into a BarcodeScannerDataReceivedEvent published on IMessenger. ConfigureDevice and
 * SetDecoder keep activeConfiguration current, so it can be applied whenever the reader becomes
 * ready.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Calcium;
using Calcium.Services;
using Com.Cipherlab.Barcode;
using Com.Cipherlab.Barcode.Decoder;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.Sdks.CipherLab;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	/// <summary>
	/// Scanning through the CipherLab ReaderManager: the barcode service announces itself and
	/// delivers each scan by broadcast, which <see cref="CipherlabBroadcastReceiver"/> hands to this service.
	/// </summary>
	internal class CipherLabBarcodeService : BarcodeScanningServiceBase, ICipherlabListener, ICipherLabScanningService
	{
		ReaderManager readerManager;
		CipherlabBroadcastReceiver receiver;
		Context context;
		CipherLabDeviceConfiguration activeConfiguration;
		bool started;

		/// <summary>
		/// Every change of the flag also sets ScannerState: Running when true, Paused when false.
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

		/// <summary>
		/// Null until Start has created readerManager.
		/// </summary>
		public override string ModelName => readerManager?.ReaderType.ToString();
		public override string FirmwareVersion => null;
		public override string ApiVersion => readerManager?.GetAPIVersion();
		public string ApiVersionWithPatch => readerManager?.GetAPIVersion();
		public override bool Scanning { get; protected set; }
		public override bool ScannerSupported { get; protected set; } = true;

		public override void Start()
		{
			if (Started)
				return;
			Started = true;
			context = Dependency.Resolve<Activity>();
			// The receiver is created and registered only once; Pause leaves it registered, so
			// later Starts do not register it again.
			if (receiver == null)
			{
				receiver = new CipherlabBroadcastReceiver(this);
				var filter = new IntentFilter();
				filter.AddAction("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP");
				filter.AddAction("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA");
				filter.AddAction("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED");
				filter.AddAction("com.cipherlab.barcodebaseapi.decode_error");
				context.RegisterReceiver(receiver, filter);
			}
			// The configuration is applied once SERVICE_CONNECTED arrives (OnReadyToScan).
			readerManager = ReaderManager.InitInstance(context);
		}

		public override void Pause()
		{
			if (!Started)
				return;
			Started = false;
			// Only deactivates the reader; readerManager and the receiver are kept for Resume.
			readerManager?.SetActive(false);
		}

		public override void Resume()
		{
			// Resume before any Start falls back to Start, which also sets Started.
			if (readerManager == null)
			{
				Start();
				return;
			}
			Started = true;
			readerManager.SetActive(true);
		}

		void ICipherlabListener.OnReadyToScan()
		{
			if (activeConfiguration != null)
				ApplyConfiguration(false);
		}

		void ICipherlabListener.OnScanned(int nativeId, string data)
		{
			var settings = AppSettings.Instance.EnterpriseSettings;
			if (settings.BarcodeVibrateEnabled)
				VibrateOnSuccessfulScan();
			if (settings.BarcodeBeepEnabled)
				PlayBeepSound();

			// The native id goes through the receiver's table to a CipherLab decoder id and then
			// to the shared symbology id, whose number and name both go into the event.
			var decoderId = receiver.GetBarcodeType(nativeId);
			var symbology = CipherLabSymbologyTranslations.GetSymbology(decoderId);
			// rawData is the Base64 of the text's UTF-8 bytes, e.g. "AB" becomes "QUI=".
			var rawData = data == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(data));
			var e = new BarcodeScannerDataReceivedEvent(this, data, rawData, (int)symbology, symbology.ToString(), ModelName, DateTime.Now, nativeId);
			Dependency.Resolve<IMessenger>().PublishAsync(e);
		}

		void ICipherlabListener.OnScanError(int errorCode)
		{
			VibrateOnFailedScan();
			PublishScanErrorEvent(errorCode);
		}

		protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			activeConfiguration = (CipherLabDeviceConfiguration)configuration;
			// Without a reader the configuration waits in activeConfiguration until OnReadyToScan
			// applies it, with errors not raised.
			if (readerManager == null)
			{
				Start();
				return;
			}
			ApplyConfiguration(raiseExceptionOnError);
		}

		void ApplyConfiguration(bool raiseExceptionOnError)
		{
			// When OverrideVendorConfiguration is false the reader keeps its own settings and
			// activeConfiguration is only stored.
			if (OverrideVendorConfiguration)
				new CipherLabConfigurationApplicator().ConfigureReader(activeConfiguration, readerManager, raiseExceptionOnError);
		}

		public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders() => CipherLabConfigurationGenerator.GetDefaultDecodersStatic();

		public override void BeginScan()
		{
			if (readerManager == null)
				return;
			Scanning = true;
			readerManager.SoftScanTrigger();
		}

		/// <summary>
		/// Only clears the flag; nothing is sent to the reader.
		/// </summary>
		public override void EndScan() => Scanning = false;

		public override Task<bool> ResetConfigurationAsync()
			=> Task.FromResult(readerManager != null && readerManager.ResetReaderToDefault() == ClResult.SOk);

		public override void SetDecoder(IBarcodeDecoder decoder)
		{
			if (activeConfiguration == null || readerManager == null)
				throw new DeviceSupportException("Reader not initialized.");
			// The reader is changed before the configuration, so if the applicator throws,
			// activeConfiguration keeps the old decoder.
			new CipherLabConfigurationApplicator().SetDecoder(decoder, readerManager);
			activeConfiguration.SetDecoder(decoder);
		}
	}
}
