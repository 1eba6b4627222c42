/*
 * Drives a Urovo scanner through ScanManager for BarcodeScanningServiceBase. Start registers
 * UrovoBroadcastReceiver for decode broadcasts, opens the scanner and applies the stored
 * configuration at once. Pause closes the scanner and unregisters the receiver, and Resume simply
 * runs Start again. Each decode reaches OnScanned through the receiver and is published on
 * IMessenger as a BarcodeScannerDataReceivedEvent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Device;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.Sdks.CipherLab;
using Lanrabex.DeviceSupport.Sdks.Urovo;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	/// <summary>
	/// Scanning through the Urovo ScanManager: the scanner runs in intent output mode and each decode
	/// arrives as a broadcast, which <see cref="UrovoBroadcastReceiver"/> hands to this service.
	/// </summary>
	internal class UrovoBarcodeService : BarcodeScanningServiceBase, IUrovoListener
	{
		ScanManager scanManager;
		UrovoBroadcastReceiver receiver;
		Context context;
		UrovoDeviceConfiguration activeConfiguration;
		bool started;

		bool Started
		{
			get => started;
			set
			{
				started = value;
				// Unlike the other services, this maps the flag to ReaderOpen and ReaderClosed.
				ScannerState = value ? ScannerState.ReaderOpen : ScannerState.ReaderClosed;
			}
		}

		public override string ModelName => Android.OS.Build.Model;
		public override string FirmwareVersion => null;
		public override string ApiVersion => null;
		public override bool Scanning { get; protected set; }
		public override bool ScannerSupported { get; protected set; } = true;

		public override void Start()
		{
			if (Started)
				return;
			Started = true;
			context = Dependency.Resolve<Activity>();
			// The receiver and ScanManager are created once, but the receiver is registered on
			// every Start because Pause unregisters it.
			receiver ??= new UrovoBroadcastReceiver(this);
			context.RegisterReceiver(receiver, new IntentFilter(ScanManager.ActionDecode));
			scanManager ??= new ScanManager();
			// Output mode 0 delivers decodes as the ACTION_DECODE broadcast instead of typed text.
			scanManager.SwitchOutputMode(0);
			if (!scanManager.OpenScanner())
			{
				// If the scanner cannot be opened, the service is marked unsupported and no
				// configuration is applied; Started stays true, so a later Start returns early.
				ScannerSupported = false;
				return;
			}
			((IUrovoListener)this).OnReadyToScan();
		}

		public override void Pause()
		{
			if (!Started)
				return;
			Started = false;
			scanManager?.CloseScanner();
			context?.UnregisterReceiver(receiver);
		}

		/// <summary>
		/// Start itself returns early when already started.
		/// </summary>
		public override void Resume() => Start();

		void IUrovoListener.OnReadyToScan()
		{
			if (activeConfiguration != null)
				ApplyConfiguration(false);
		}

		void IUrovoListener.OnScanned(int nativeId, string data)
		{
			var settings = AppSettings.Instance.EnterpriseSettings;
			if (settings.BarcodeVibrateEnabled)
				VibrateOnSuccessfulScan();
			if (settings.BarcodeBeepEnabled)
				PlayBeepSound();

			// The Urovo decoder ids carry the names of CipherLab's, so CipherLab's table translates them.
			var decoderId = UrovoBroadcastReceiver.GetBarcodeType(nativeId);
			// The decoder id is matched to CipherLabDecoderId by name; a name with no match gives
			// Unknown.
			var symbology = Enum.TryParse<CipherLabDecoderId>(decoderId.ToString(), out var id)
				? CipherLabSymbologyTranslations.GetSymbology(id) : BarcodeSymbologyId.Unknown;
			var rawData = data == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(data));
			var e = new BarcodeScannerDataReceivedEvent(this, data, rawData, (int)symbology, symbology.ToString(), ModelName, DateTime.Now, nativeId);
			Dependency.Resolve<IMessenger>().PublishAsync(e);
		}

		/// <summary>
		/// Unlike CipherLab, a scan error gives no failure vibration.
		/// </summary>
		void IUrovoListener.OnScanError(int errorCode) => PublishScanErrorEvent(errorCode);

		protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			activeConfiguration = (UrovoDeviceConfiguration)configuration;
			// Before the first Start the configuration is stored, and Start applies it through
			// OnReadyToScan.
			if (scanManager == null)
			{
				Start();
				return;
			}
			ApplyConfiguration(raiseExceptionOnError);
		}

		void ApplyConfiguration(bool raiseExceptionOnError)
		{
			if (OverrideVendorConfiguration)
				new UrovoConfigurationApplicator().ConfigureReader(activeConfiguration, scanManager, raiseExceptionOnError);
		}

		public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders() => UrovoConfigurationGenerator.GetDefaultDecodersStatic();

		public override void BeginScan()
		{
			if (scanManager == null)
				return;
			Scanning = true;
			scanManager.StartDecode();
		}

		public override void EndScan()
		{
			Scanning = false;
			// The flag is cleared even without a ScanManager.
			scanManager?.StopDecode();
		}

		/// <summary>
		/// False when there is no ScanManager, otherwise whatever ResetScannerParameters returns.
		/// </summary>
		public override Task<bool> ResetConfigurationAsync() => Task.FromResult(scanManager != null && scanManager.ResetScannerParameters());

		public override void SetDecoder(IBarcodeDecoder decoder)
		{
			if (activeConfiguration == null || scanManager == null)
				throw new DeviceSupportException("Reader not initialized.");
			// The configuration is updated before the scanner, the reverse of the CipherLab order.
			activeConfiguration.SetDecoder(decoder);
			new UrovoConfigurationApplicator().SetDecoder(decoder, scanManager);
		}
	}
}
