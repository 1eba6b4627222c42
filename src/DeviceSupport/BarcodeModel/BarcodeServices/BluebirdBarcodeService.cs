/*
 * Drives a Bluebird scanner entirely through Android broadcast intents. Start registers a receiver
 * and broadcasts an open request, Pause broadcasts a close request and unregisters, and the
 * receiver forwards every callback to HandleReceive. Each success callback delivers a handle that
 * is kept in a static field and attached to every later request. Configuration is held in
 * activeConfiguration and reaches the reader only after the open-success callback sets
 * scannerOpen, so configuring before the open has been confirmed just stores it. Decoded data is
 * mapped to a symbology through BluebirdSymbologyTranslator and published as an event through the
 * messenger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calcium;
using Android.App;
using Android.Content;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.Sdks.Bluebird;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using System.Threading.Tasks;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	internal class BluebirdBarcodeService : BarcodeScanningServiceBase
	{
		/// <summary>
		/// When true, the open request also carries the stored handle; Start sets it and Pause
		/// clears it.
		/// </summary>
		bool isOpen;
		/// <summary>
		/// Static, so it is shared by every instance; every REQUEST_SUCCESS callback overwrites it,
		/// with 0 when the extra is absent.
		/// </summary>
		static int barcodeHandle;
		private bool registeredBluebirdBroadcastReceiver;
		BluebirdBroadcastReceiver bluebirdBroadcastReceiver;
		/// <summary>
		/// Static toggle state used only by ToggleEnabledState with no value; a decoded barcode or
		/// a decode timeout resets it to false.
		/// </summary>
		private static bool triggerOn = false;

		private BluebirdDeviceConfiguration activeConfiguration;
		/// <summary>
		/// True only after ConfigureReader returned without throwing; reset to false when a
		/// configuration is deferred or fails.
		/// </summary>
		private bool configurationApplied;
		/// <summary>
		/// Set and cleared only by the open and close success callbacks, never by the requests
		/// themselves.
		/// </summary>
		private bool scannerOpen;
		private string readerType;
		public override string FirmwareVersion { get { return null; } }
		public override string ModelName { get { return this.readerType; } }
		public override string ApiVersion { get { return null; } }

		bool started_UseProperty;
		/// <summary>
		/// Setting this also moves ScannerState: true gives Running, false gives Paused.
		/// </summary>
		bool Started
		{
			get { return started_UseProperty; }
			set
			{
				started_UseProperty = value;
				this.ScannerState = value ? ScannerState.Running : ScannerState.Paused;
			}
		}

		public override void Start()
		{
			// A repeated Start is a no-op, so the receiver and the open request go out once per
			// Pause/Start cycle.
			if (this.Started)
				return;

			this.Started = true;

			// The receiver is registered before the open broadcast, so the callback that delivers
			// the handle has a receiver.
			this.RegisterBluebirdBroadcast();

			Intent i = new Intent();
			i.SetAction(BluebirdConstants.ACTION_BARCODE_OPEN);
			if (this.isOpen)
				i.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
			// The sequence id comes back in the callback's EXTRA_INT_DATA3, which is how
			// HandleReceive tells which request succeeded or failed.
			i.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, BluebirdConstants.SEQ_BARCODE_OPEN);
			Calcium.Dependency.Resolve<Activity>().SendBroadcast(i);
			// Set as soon as the request is sent; confirmation of the open is tracked separately
			// by scannerOpen.
			this.isOpen = true;
		}

		void RegisterBluebirdBroadcast()
		{
			if (registeredBluebirdBroadcastReceiver)
				return;

			IntentFilter filter = new IntentFilter();
			filter.AddAction(BluebirdConstants.ACTION_BARCODE_CALLBACK_DECODING_DATA);
			filter.AddAction(BluebirdConstants.ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS);
			filter.AddAction(BluebirdConstants.ACTION_BARCODE_CALLBACK_REQUEST_FAILED);
			filter.AddAction(BluebirdConstants.ACTION_BARCODE_CALLBACK_GET_STATUS);

			// Unregister nulls the receiver, so a fresh one is created after each Pause.
			if (this.bluebirdBroadcastReceiver == null)
				this.bluebirdBroadcastReceiver = new BluebirdBroadcastReceiver(this);

			Android.App.Application.Context.RegisterReceiver(this.bluebirdBroadcastReceiver, filter);
			this.registeredBluebirdBroadcastReceiver = true;
		}

		public override void Pause()
		{
			if (!this.Started)
				return;

			// Started is cleared first, so ScannerState is already Paused when the close request
			// is sent.
			this.Started = false;
			Intent i = new Intent();
			i.SetAction(BluebirdConstants.ACTION_BARCODE_CLOSE);
			i.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
			i.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, BluebirdConstants.SEQ_BARCODE_CLOSE);
			Calcium.Dependency.Resolve<Activity>().SendBroadcast(i);
			this.isOpen = false;

			this.UnregisterBluebirdBroadcast();
		}

		void UnregisterBluebirdBroadcast()
		{
			if (!this.registeredBluebirdBroadcastReceiver)
				return;

			if (this.bluebirdBroadcastReceiver != null)
			{
				Android.App.Application.Context.UnregisterReceiver(this.bluebirdBroadcastReceiver);
				this.bluebirdBroadcastReceiver = null;
			}
			this.registeredBluebirdBroadcastReceiver = false;
		}

		public override void Resume()
		{
			// The Started guard in Start makes Resume a no-op while running.
			this.Start();
		}

		/// <summary>
		/// When not started, the configuration is only stored; it is applied later from the open
		/// success callback via ApplyActiveConfigurationIfOpen.
		/// </summary>
		protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			if (!this.Started)
			{
				this.activeConfiguration = (BluebirdDeviceConfiguration) configuration;
				this.configurationApplied = false;
				this.Start();
				return;
			}
			// Even when started, ApplyConfiguration only stores the configuration until the open
			// callback has set scannerOpen; the cast throws InvalidCastException for any other
			// configuration type.
			this.ApplyConfiguration((BluebirdDeviceConfiguration) configuration, raiseExceptionOnError);
		}

		private void ApplyConfiguration(BluebirdDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			this.activeConfiguration = configuration;
			// The configuration is stored before this check, so ApplyActiveConfigurationIfOpen can
			// push it once the open is confirmed.
			if (!this.scannerOpen)
				return;
			try
			{
				var applicator = new BluebirdConfigurationApplicator();
				applicator.ConfigureReader(configuration, barcodeHandle, raiseExceptionOnError);
				this.configurationApplied = true;
			}
			catch (Exception)
			{
				this.configurationApplied = false;
				// The flag is cleared, then the exception is rethrown with its original stack.
				throw;
			}
		}

		private void ApplyActiveConfigurationIfOpen()
		{
			if (this.activeConfiguration == null || !this.scannerOpen)
				return;
			// Runs from the broadcast callback, so the applicator is asked not to raise on error.
			this.ApplyConfiguration(this.activeConfiguration, raiseExceptionOnError: false);
		}

		public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders()
		{
			return BluebirdConfigurationGenerator.GetDefaultDecodersStatic();
		}

		void HandleReceive(Context context, Intent intent)
		{
			string action = intent.Action;
			// Defaults to 0 when the callback carries no sequence id.
			int seq = intent.GetIntExtra(BluebirdConstants.EXTRA_INT_DATA3, 0);

			if (action.Equals(BluebirdConstants.ACTION_BARCODE_CALLBACK_DECODING_DATA))
			{
				int nativeSymbologyId = intent.GetIntExtra(BluebirdConstants.EXTRA_INT_DATA2, 0);
				string barcode = Encoding.Default.GetString(intent.GetByteArrayExtra(BluebirdConstants.EXTRA_BARCODE_DECODING_DATA));
				this.PublishScanEvent(nativeSymbologyId, barcode);
				// Clearing the toggle state means the next value-less toggle sends ON.
				triggerOn = false;
			}
			else if (action.Equals(BluebirdConstants.ACTION_BARCODE_CALLBACK_REQUEST_SUCCESS))
			{
				// The handle is taken from every success callback, not only the open one.
				barcodeHandle = intent.GetIntExtra(BluebirdConstants.EXTRA_HANDLE, 0);

				if (seq == BluebirdConstants.SEQ_BARCODE_OPEN)
				{
					this.Log.Info("Open barcode success");

					this.scannerOpen = true;
					// This is where a configuration stored before the open is finally sent to the
					// reader.
					this.ApplyActiveConfigurationIfOpen();
				}
				else if (seq == BluebirdConstants.SEQ_BARCODE_CLOSE)
				{
					this.Log.Info("Close barcode success");

					this.scannerOpen = false;
				}
				else if (seq == BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_OFF)
					this.Log.Info("Trigger off success");
				else if (seq == BluebirdConstants.SEQ_BARCODE_SET_PARAMETER)
					this.Log.Info("Set parameter success");
			}
			// Failed to execute method
			else if (action.Equals(BluebirdConstants.ACTION_BARCODE_CALLBACK_REQUEST_FAILED))
			{
				int errorId = intent.GetIntExtra(BluebirdConstants.EXTRA_INT_DATA2, 0);
				// Unknown sequence ids give an empty name.
				string failedName = this.GetSeqNameByID(seq);

				// Decoding timeout error
				if (errorId == BluebirdConstants.ERROR_BARCODE_DECODING_TIMEOUT)
				{
					// A decode timeout ends the trigger the same way a decoded barcode does.
					triggerOn = false;
					this.Log.Info($"Failed result : Decode Timeout,{failedName}");
				}
				// Not supported
				else if (errorId == BluebirdConstants.ERROR_NOT_SUPPORTED)
				{
					this.Log.Info($"Failed result : Not Supoorted,{failedName}");
				}
				else if (errorId == BluebirdConstants.ERROR_BARCODE_ERROR_USE_TIMEOUT)
				{
					this.Log.Info($"Failed result : Use Timeout,{failedName}");
				}
				else
				{
					this.Log.Info($"Failed result error id: {errorId.ToString()},{failedName}");
				}

				// Runs for every failure, including failed open or close requests, and unlike a
				// successful scan the vibration is not gated by enterprise settings.
				this.VibrateOnFailedScan();
				this.PublishScanErrorEvent(errorId);
			}
		}

		private void PublishScanEvent(int nativeSymbologyId, string barcodeData)
		{
			// Native ids without a mapping become BarcodeSymbologyId.Unknown.
			BarcodeSymbologyId symbologyId = this.GetBarcodeType(nativeSymbologyId);

			var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;
			if (enterpriseSettings.BarcodeVibrateEnabled)
				this.VibrateOnSuccessfulScan();

			if (enterpriseSettings.BarcodeBeepEnabled)
				this.PlayBeepSound();
			var data = barcodeData;
			// The event carries the mapped id as a number and as a name, plus the raw native id,
			// stamped with local time.
			var e = new BarcodeScannerDataReceivedEvent(this, data, null, (int) symbologyId, symbologyId.ToString(), null, DateTime.Now, nativeSymbologyId);
			var messenger = Dependency.Resolve<Calcium.Services.IMessenger>();

			// The returned task is not awaited here.
			messenger.PublishAsync(e);
		}

		private string GetSeqNameByID(int seq)
		{
			// Sequence ids other than the five listed, including the default 0, return an empty
			// string.
			var failedName = string.Empty;
			if (seq == BluebirdConstants.SEQ_BARCODE_OPEN)
				failedName = "Open barcode failed";
			else if (seq == BluebirdConstants.SEQ_BARCODE_CLOSE)
				failedName = "Close barcode failed";
			else if (seq == BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_ON)
				failedName = "Trigger on failed";
			else if (seq == BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_OFF)
				failedName = "Trigger off failed";
			else if (seq == BluebirdConstants.SEQ_BARCODE_SET_PARAMETER)
				failedName = "Set parameter failed";
			return failedName;
		}

		BarcodeSymbologyId GetBarcodeType(int codeID)
		{
			return BluebirdSymbologyTranslator.GetSymbology(codeID);
		}

		protected void ToggleEnabledState(bool? on)
		{
			// An explicit value sends that value and leaves triggerOn untouched; null flips
			// triggerOn, e.g. with triggerOn false it sends 1 with SEQ_BARCODE_SET_TRIGGER_ON and
			// sets triggerOn to true.
			if (on.HasValue)
			{
				var i = new Intent();
				i.SetAction(BluebirdConstants.ACTION_BARCODE_SET_TRIGGER);
				i.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
				i.PutExtra(BluebirdConstants.EXTRA_INT_DATA2, on.Value ? 1 : 0);
				i.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, on.Value ? BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_ON : BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_OFF);
				Calcium.Dependency.Resolve<Activity>().SendBroadcast(i);
				if (on.Value)
				{
					this.Log.Info($"SET_TRIGGER : ON");
				}
				else
				{
					this.Log.Info($"SET_TRIGGER : OFF");
				}

				return;
			}

			var y = new Intent();
			y.SetAction(BluebirdConstants.ACTION_BARCODE_SET_TRIGGER);
			y.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
			if (triggerOn)
			{
				y.PutExtra(BluebirdConstants.EXTRA_INT_DATA2, 0);
				y.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_OFF);
				Calcium.Dependency.Resolve<Activity>().SendBroadcast(y);
				triggerOn = false;
				this.Log.Info($"SET_TRIGGER : OFF");
			}
			else
			{
				y.PutExtra(BluebirdConstants.EXTRA_INT_DATA2, 1);
				y.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_ON);
				Calcium.Dependency.Resolve<Activity>().SendBroadcast(y);
				triggerOn = true;
				this.Log.Info($"SET_TRIGGER : ON");
			}
		}

		public override void BeginScan()
		{
			// Goes through SetScanning rather than ToggleEnabledState, so triggerOn is not
			// updated.
			this.SetScanning(true);
		}

		public override void EndScan()
		{
			this.SetScanning(false);
		}

		/// <summary>
		/// Holds the last requested state; no callback confirms it.
		/// </summary>
		public override bool Scanning { get; protected set; }

		public override Task<bool> ResetConfigurationAsync()
		{
			// Sends nothing to the device and reports false.
			return Task.FromResult(false);
		}

		public override void SetDecoder(IBarcodeDecoder decoder)
		{
			if (this.activeConfiguration == null)
			{
				throw new DeviceSupportException("Scanner not initialized.");
			}
			// The current decoder is captured before it is replaced, so it can be restored if
			// applying fails; when none existed, the new decoder stays in the configuration after
			// a failure.
			this.activeConfiguration.TryGetDecoderWithNativeId(decoder.DecoderId, out var existingDecoder);
			this.activeConfiguration.SetDecoder(decoder);
			try
			{
				// Errors are raised here so the caller sees them; when the open has not yet been
				// confirmed, the change is only stored and nothing throws.
				this.ApplyConfiguration(this.activeConfiguration, raiseExceptionOnError: true);
			}
			catch (Exception)
			{
				if (existingDecoder != null)
				{
					this.activeConfiguration.SetDecoder(existingDecoder);
				}
				throw;
			}
		}

		/// <summary>
		/// Sends the same trigger intent as ToggleEnabledState with an explicit value, carrying the
		/// handle, the 1/0 trigger value and the trigger sequence id.
		/// </summary>
		void SetScanning(bool scanning)
		{
			// Updated before the broadcast and without waiting for a callback.
			this.Scanning = scanning;
			var i = new Intent();
			i.SetAction(BluebirdConstants.ACTION_BARCODE_SET_TRIGGER);
			i.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
			i.PutExtra(BluebirdConstants.EXTRA_INT_DATA2, scanning ? 1 : 0);
			i.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, scanning ? BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_ON : BluebirdConstants.SEQ_BARCODE_SET_TRIGGER_OFF);
			Calcium.Dependency.Resolve<Activity>().SendBroadcast(i);
		}

		public override bool ScannerSupported { get; protected set; } = true;

		/// <summary>
		/// Holds a reference to its service and forwards every matching broadcast to HandleReceive.
		/// </summary>
		class BluebirdBroadcastReceiver : BroadcastReceiver
		{
			readonly BluebirdBarcodeService barcodeService;

			public BluebirdBroadcastReceiver(BluebirdBarcodeService barcodeService)
			{
				this.barcodeService = barcodeService;
			}

			public override void OnReceive(Context context, Intent intent)
			{
				this.barcodeService.HandleReceive(context, intent);
			}
		}
	}
}
