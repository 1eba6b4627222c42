/*
 * Drives a Panasonic Toughpad barcode reader through the Toughpad API. Start initializes the API
 * with a single listener; the API's connect callback then fetches the first reader, enables or
 * disables it according to the last applied configuration and registers the same listener for
 * reads. Each read is turned into a BarcodeScannerDataReceivedEvent and published through
 * IMessenger. The reader and currentConfiguration fields are shared by these callbacks, so
 * ConfigureDevice's stored settings take effect on the next connection as well as immediately.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Calcium;
using Com.Panasonic.Toughpad.Android.Api;
using Com.Panasonic.Toughpad.Android.Api.Barcode;
using Java.Lang;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad;
using Calcium.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    internal class ToughpadBarcodeService : BarcodeScanningServiceBase
    {
        /// <summary>
        /// One object serves as both the API-connection listener and the barcode listener, so a
        /// single instance is passed to Initialize and to AddBarcodeListener.
        /// </summary>
        private class ToughpadListener : Java.Lang.Object, IToughpadApiListener, IBarcodeListener
        {
            private readonly ToughpadBarcodeService barcodeService;

            internal ToughpadListener(ToughpadBarcodeService barcodeService)
            {
                this.barcodeService = barcodeService;
            }

            /// <summary>
            /// Callbacks are not handled inline; they go through SafeExecutor.BeginSafeInvoke
            /// before reaching the service.
            /// </summary>
            public void OnApiConnected(int p0)
            {
                SafeExecutor.BeginSafeInvoke(() => barcodeService.HandleApiConnected(p0));
            }

            /// <summary>
            /// A disconnect changes no state here: Started, reader and ScannerState all keep their
            /// values.
            /// </summary>
            public void OnApiDisconnected()
            {
            }

            public void OnRead(IBarcodeReader p0, BarcodeData p1)
            {
                SafeExecutor.BeginSafeInvoke(() => barcodeService.HandleRead(p0, p1));
            }
        }

        private ToughpadListener toughpadListener;
        private IBarcodeReader reader;
        private ToughpadDeviceConfiguration currentConfiguration;
        private bool started_UseProperty;

        public override string ModelName
        {
            get
            {
                return reader?.DeviceName;
            }
        }

        public override string FirmwareVersion
        {
            get
            {
                return reader?.DeviceFirmwareVersion;
            }
        }

        public override string ApiVersion
        {
            get
            {
                return null;
            }
        }

        bool Started
        {
            get
            {
                return started_UseProperty;
            }

            // Keeps ScannerState in step with the flag, so all start and stop transitions should
            // go through this setter rather than the backing field.
            set
            {
                started_UseProperty = value;
                ScannerState = value ? ScannerState.Running : ScannerState.Idle;
            }
        }

        public override void Start()
        {
            // Also returns when the API was initialized elsewhere, in which case Started stays
            // false and this service registers no listener.
            if (Started || ToughpadApi.IsAlreadyInitialized)
                return;

            Started = true;

            // The listener is created once and reused across Pause and Resume cycles.
            toughpadListener ??= new ToughpadListener(this);

            ToughpadApi.Initialize(Calcium.Dependency.Resolve<Activity>(), toughpadListener);
        }

        public override void Pause()
        {
            // Before a reader has been obtained, Pause does nothing, and Started keeps its value.
            if ((reader == null))
                return;

            try
            {
                ToughpadApi.Destroy();
            }
            finally
            {
                // Runs even if Destroy throws, so the service reports Idle either way; reader is
                // not cleared and still refers to the old device.
                Started = false;
            }
        }

        public override void Resume()
        {
            Start();
        }

        protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
        {
            var applicator = new ToughpadSettingsApplicator();

            // Any configuration type other than ToughpadDeviceConfiguration throws
            // InvalidCastException here.
            var toughpadConfiguration = (ToughpadDeviceConfiguration)configuration;

            applicator.ConfigureReader(reader, toughpadConfiguration, raiseExceptionOnError);

            // Stored only after the applicator returns without throwing, so a failed apply leaves
            // the previous configuration in effect for the next connection.
            currentConfiguration = toughpadConfiguration;
        }

        public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders()
        {
            return new IBarcodeDecoder[0];
        }

        void HandleRead(IBarcodeReader barcodeReader, BarcodeData barcodeData)
        {
            var settings = AppSettings.Instance.EnterpriseSettings;

            // The settings are read on every scan, so changes to vibrate or beep apply to the next
            // read.
            if (settings.BarcodeVibrateEnabled)
                VibrateOnSuccessfulScan();

            if (settings.BarcodeBeepEnabled)
                PlayBeepSound();

            string decodedData = barcodeData.TextData;
            byte[] decodedDataBinary = barcodeData.GetBinaryData();
            // Missing binary data gives a null Base64 string rather than an empty one.
            string decodedDataBinaryBase64 = decodedDataBinary == null ? null : Convert.ToBase64String(decodedDataBinary);
            string barcodeType = barcodeData.Symbology;

            var symbology = ToughpadSymbologyTranslations.GetSymbology(barcodeType);

            // The name comes from the reader field, not from the barcodeReader argument of this
            // callback.
            var deviceName = reader.DeviceName;

            // Send notification of barcode
            var barcodeScannerDataReceivedEvent = new BarcodeScannerDataReceivedEvent(this, decodedData, decodedDataBinaryBase64, (int)symbology, barcodeType, deviceName, DateTime.Now, barcodeData.Symbology);
            // The returned task is not awaited, so this handler finishes before subscribers do.
            Calcium.Dependency.Resolve<IMessenger>().PublishAsync(barcodeScannerDataReceivedEvent);
        }

        void RetrieveReader()
        {
            var barcodeReaders = BarcodeReaderManager.BarcodeReaders;
            // Only the first reader is used; a null or empty list leaves reader null.
            reader = null == barcodeReaders ? null : barcodeReaders.FirstOrDefault();
        }

        void HandleApiConnected(int p0)
        {
            RetrieveReader();

            if (reader == null)
            {
                // With no reader the listener is never attached, and BeginScan and EndScan will
                // throw.
                ScannerSupported = false;
                return;
            }

            if (!reader.IsEnabled)
            {
                // Without a stored configuration the reader defaults to enabled; the argument is
                // 1000 * 10 = 10000.
                if (currentConfiguration?.ReaderEnabled ?? true)
                    reader.Enable(1000 * 10);
            }
            else if (!(currentConfiguration?.ReaderEnabled ?? true))
            {
                // A reader that is already enabled on connection is disabled here only when
                // configuration asks for it to be disabled.
                reader.Disable();
            }

            // The trigger is only ever switched on here; a configuration that disables it does not
            // turn it off on connection.
            if (currentConfiguration != null && currentConfiguration.HardwareTriggerEnabled && reader.IsHardwareTriggerAvailable)
            {
                reader.HardwareTriggerEnabled = true;
            }

            reader.AddBarcodeListener(toughpadListener);
        }

        public static IEnumerable<IBarcodeDecoder> GetDefaultDecodersStatic()
        {
            List<IBarcodeDecoder> decoders = new List<IBarcodeDecoder>();
            return decoders;
        }

        /// <summary>
        /// Start a barcode scan
        /// </summary>
        public override void BeginScan()
        {
            // Calls made before the API connect callback has found a reader fail here.
            if (null == reader)
                throw new System.Exception("Barcode reader not initialized.");

            // Scanning is set before the trigger press, so it stays true if PressSoftwareTrigger
            // throws.
            Scanning = true;
            reader.PressSoftwareTrigger(true);
        }

        /// <summary>
        /// End a barcode scan
        /// </summary>
        public override void EndScan()
        {
            if (null == reader)
                throw new System.Exception("Barcode reader not initialized.");

            Scanning = false;
            reader.PressSoftwareTrigger(false);
        }

        /// <summary>
        /// Returns true if a scan is in progress
        /// </summary>
        public override bool Scanning { get; protected set; }

        /// <summary>
        /// Starts true and becomes false only when a connection finds no reader.
        /// </summary>
        public override bool ScannerSupported { get; protected set; } = true;

        public override Task<bool> ResetConfigurationAsync()
        {
            // Always reports false, without doing any reset work.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Decoder selection has no effect on this device.
        /// </summary>
        public override void SetDecoder(IBarcodeDecoder decoder)
        {
        }
    }
}
