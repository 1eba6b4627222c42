/*
 * Drives a hardware barcode scanner through the decode SDK's BarcodeManager and turns its
 * callbacks into app events. Start creates the manager and registers one listener object for the
 * start, stop, read and timeout callbacks, and Pause releases the manager. Writes to the Started
 * property are mirrored into ScannerState. Listener callbacks route to the Handle methods, which
 * update Scanning and publish trigger events. Each read becomes a BarcodeScannerDataReceivedEvent
 * sent through the resolved IMessenger, after an optional vibrate and beep. ConfigureDevice,
 * SetDecoder and ResetConfigurationAsync use barcodeManager directly, so Start must run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01;
using Com.Datalogic.Decode;
using Com.Datalogic.Decode.Configuration;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	internal class DatalogicBarcodeService : BarcodeScanningServiceBase
	{
		/// <summary>
		/// Derives from Java.Lang.Object so the SDK can hold this one object as its Java listener
		/// for all four callback kinds.
		/// </summary>
		class DatalogicScannerListener : Java.Lang.Object, IStartListener, IStopListener, ITimeoutListener, IReadListener
		{
			readonly DatalogicBarcodeService barcodeService;

			internal DatalogicScannerListener(DatalogicBarcodeService barcodeService)
			{
				this.barcodeService = barcodeService;
			}

			public void OnScanStarted()
			{
				barcodeService.HandleScanStarted();
			}

			public void OnScanStopped()
			{
				barcodeService.HandleScanStopped();
			}

			public void OnScanTimeout()
			{
				barcodeService.HandleScanTimeOut();
			}

			public void OnRead(IDecodeResult p0)
			{
				barcodeService.HandleRead(p0);
			}
		}

		BarcodeManager barcodeManager;

		DatalogicScannerListener scannerListener;

		string readerType;

		#region IBarcodeScanner implementation

		public override string ModelName { get { return readerType; } }

		public override string FirmwareVersion { get { return null; } }

		public override string ApiVersion { get { return null; } }

		/// <summary>
		/// The setter also updates ScannerState, so writes must go through this property; writing
		/// the backing field directly would leave ScannerState stale.
		/// </summary>
		bool Started {
			get { return started_UseProperty; }
			set
			{
				started_UseProperty = value;
				ScannerState = value ? ScannerState.Enabled : ScannerState.Disabled;
			}
		}

		bool started_UseProperty;

		public override bool Scanning { get; protected set; }

		public override void Start()
		{
			// A repeated Start or Resume returns here, so no second manager or duplicate listeners
			// are created.
			if (Started)
				return;

			barcodeManager = new BarcodeManager();

			scannerListener = new DatalogicScannerListener(this);
			barcodeManager.AddStartListener(scannerListener);
			barcodeManager.AddStopListener(scannerListener);
			barcodeManager.AddReadListener(scannerListener);
			barcodeManager.AddTimeoutListener(scannerListener);

			Started = true;
		}

		public override void Pause()
		{
			if (!Started)
				return;

			// The reference is kept after Release, and the next Start replaces it with a new
			// instance.
			barcodeManager.Release();

			Started = false;
		}

		protected void SetEnabled(bool enable)
		{
			if (enable)
				Start();
			else
				Pause();
		}

		/// <summary>
		/// When on is null, the current Scanning value decides: an active scan is stopped,
		/// otherwise decoding starts.
		/// </summary>
		protected void ToggleEnabled(bool? on)
		{
			if (on != null)
				Toggle(on.Value);
			else
				Toggle(!Scanning);
		}

		public override void Resume()
		{
			Start();
		}

		protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			// This reads properties from barcodeManager, so Start must have run first; vendor
			// settings are applied only when OverrideVendorConfiguration is set.
			var barcodeProperties = ScannerProperties.Edit(barcodeManager);
			if (OverrideVendorConfiguration)
			{
				var applicator = new DatalogicConfigurationApplicator();
				applicator.ApplyConfiguration((DatalogicDeviceConfiguration)configuration, barcodeProperties, raiseExceptionOnError);
			}
		}

		void Toggle(bool on)
		{
			try
			{
				if (on)
					barcodeManager.StartDecode();
				else
					barcodeManager.StopDecode();
			}
			catch (DecodeException ex)
			{
				// Decode failures are logged and not rethrown, so callers of Toggle see no error.
				Log.Info(string.Format("Failed to toggle scanner {0}.", on), ex);
			}
		}

		void HandleScanStarted()
		{
			Scanning = true;
			PublishTriggerEvent(Lanrabex.Browser.Enterprise.HardwareButtonModel.ButtonState.Down);
		}

		void HandleScanStopped()
		{
			Scanning = false;
			PublishTriggerEvent(Lanrabex.Browser.Enterprise.HardwareButtonModel.ButtonState.Up);
		}

		void HandleScanTimeOut()
		{
			// A timeout clears Scanning but, unlike HandleScanStopped, publishes no trigger Up
			// event.
			Scanning = false;
		}

		void HandleRead(IDecodeResult decodeResult)
		{
			var nativeBarcodeId = decodeResult.BarcodeID;
			PublishScanEvent(nativeBarcodeId, decodeResult.Text, decodeResult.GetRawData());
		}

		void PublishScanEvent(BarcodeID nativeBarcodeId, string barcodeText, byte[] rawBytes)
		{
			var settings = AppSettings.Instance.EnterpriseSettings;

			if (settings.BarcodeVibrateEnabled)
				VibrateOnSuccessfulScan();

			if (settings.BarcodeBeepEnabled)
				PlayBeepSound();

			string text = barcodeText;
			// Raw bytes are carried as a base64 string, so binary payloads fit in a string field;
			// for example, bytes 0x41 0x42 become "QUI=".
			string rawData = Convert.ToBase64String(rawBytes);
			
			// The native symbology id is passed twice, once as its enum name and once as its
			// integer value.
			var scanEvent = new BarcodeScannerDataReceivedEvent(this, text, rawData, 0, nativeBarcodeId.ToString(), null, DateTime.Now, (int)nativeBarcodeId);

			var eventBroker = Dependency.Resolve<IMessenger>();
			eventBroker.PublishAsync(scanEvent);
		}

		#endregion

		#region IHardwareDevice implementation

		public override bool ScannerSupported { get; protected set; } = true;

		#endregion

		public override void BeginScan()
		{
			// Because of the null-conditional call, BeginScan and EndScan do nothing before the
			// first Start.
			barcodeManager?.PressTrigger();
		}

		public override void EndScan()
		{
			barcodeManager?.ReleaseTrigger();
		}

		public override Task<bool> ResetConfigurationAsync()
		{
			barcodeManager.SetDefaults();
			return Task.FromResult(true);
		}

		public override void SetDecoder(IBarcodeDecoder decoder)
		{
			if (Configuration == null)
				throw new DeviceSupportException("Scanner not initialized.");

			// The earlier decoder with the same id is captured so Configuration can be rolled back
			// if applying the new one throws.
			Configuration.TryGetDecoderWithNativeId(decoder.DecoderId, out IBarcodeDecoder oldDecoder);
			Configuration.SetDecoder(decoder);

			var scannerProperties = ScannerProperties.Edit(barcodeManager);
			var applicator = new DatalogicConfigurationApplicator();
			try
			{
				// Passing true lets applicator failures reach the catch below.
				applicator.ApplyConfiguration((DatalogicDeviceConfiguration)Configuration, scannerProperties, true);
			}
			catch (Exception)
			{
				if (oldDecoder != null)
				{
					try
					{
						// Only Configuration is restored here, and the exception from applying is
						// not rethrown, so SetDecoder returns normally either way.
						Configuration.SetDecoder(oldDecoder);
					}
					catch (Exception e)
					{
						Log.Error("Unable to restore decoder.", e);
					}
				}
			}
		}

		
		public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders() => GetDefaultDecodersStatic();

		public static IEnumerable<IBarcodeDecoder> GetDefaultDecodersStatic()
		{
			var decoderList = new List<IBarcodeDecoder>();

			return decoderList;
		}
	}
}
