/*
 * Shared base for platform barcode scanners. It subscribes itself to the messenger when built and
 * maps application life-cycle messages to Start, Resume and Pause, which subclasses implement
 * along with scanning and device setup. SetConfiguration stores a device configuration and passes
 * it to ConfigureDevice, putting the previous one back if that throws. The protected helpers let
 * subclasses vibrate after a scan and publish read errors and trigger presses as messages. The
 * stored configuration, when present, overrides the vibration defaults.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.Browser.Enterprise
{
    internal abstract class BarcodeScanningServiceBase : IBarcodeScanningService,
        IMessageSubscriber<ApplicationLifeCycleMessage>
    {
        /// <summary>
        /// Null until SetConfiguration is given a value. The vibrate helpers read it for per-device
        /// options.
        /// </summary>
        private IDeviceConfiguration configuration;

        protected BarcodeScanningServiceBase()
        {
            // Subscribing here means the instance receives life-cycle messages as soon as it
            // exists, including Initialized, which calls the derived Start.
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        public bool OverrideVendorConfiguration
        {
            get { return AppSettings.Instance.EnterpriseSettings.OverrideVendorConfiguration; }
        }

        public abstract bool Scanning { get; protected set; }

        public abstract bool ScannerSupported { get; protected set; }

        public ScannerState ScannerState { get; protected set; }

        public abstract void Start();
        public abstract void Pause();
        public abstract void Resume();

        public abstract IEnumerable<IBarcodeDecoder> GetDefaultDecoders();

        public abstract string ModelName { get; }

        public abstract string FirmwareVersion { get; }

        public abstract string ApiVersion { get; }

        /// <summary>
        /// Resolved once when the instance is built, whereas Log resolves ILog again on every
        /// access.
        /// </summary>
        protected IMessenger Messenger { get; } = Dependency.Resolve<IMessenger>();

        public abstract void BeginScan();

        public abstract void EndScan();

        public abstract Task<bool> ResetConfigurationAsync();

        public abstract void SetDecoder(IBarcodeDecoder decoder);

        protected Calcium.Logging.ILog Log
        {
            get { return Dependency.Resolve<ILog>(); }
        }

        protected void PlayBeepSound()
        {
        }

        /// <summary>
        /// Vibrates only if the global setting allows it and the configuration is either missing or
        /// has vibration enabled. The duration comes from the configuration, or is 50 ms without
        /// one. Any exception is logged as a warning and not rethrown, so scan handling carries on.
        /// </summary>
        protected void VibrateOnSuccessfulScan()
        {
            try
            {
                if (AppSettings.Instance.EnterpriseSettings.BarcodeVibrateEnabled)
                {
                    if (this.configuration == null || this.configuration.BarcodeVibrate)
                    {
                        var vibrateApi = Dependency.Resolve<IVibrateController>();
                        var vibrateMS = this.configuration != null ? this.configuration.BarcodeSuccessVibrateMS : 50;
                        vibrateApi.Start(TimeSpan.FromMilliseconds(vibrateMS));
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn("Error raised vibrating after successful scan.", e);
            }
        }

        protected void VibrateOnFailedScan()
        {
            try
            {
                // Requires both the global vibrate setting and the configuration's read-failure
                // notification. Errors are logged, not rethrown.
                if (AppSettings.Instance.EnterpriseSettings.BarcodeVibrateEnabled &&
                        this.configuration.NotifyBarcodeReadFailed)
                {
                    Dependency.Resolve<IVibrateController>().VibrateAsync(100, 30, 2);
                }
            }
            catch (Exception e)
            {
                Log.Warn("Error raised vibrating after failed scan.", e);
            }
        }

        /// <summary>
        /// Initialized starts the scanner, Start resumes it and Stop pauses it; other states are
        /// ignored. The work runs synchronously and an already completed task is returned.
        /// </summary>
        Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            var state = message.State;
            switch (state)
            {
                case ApplicationLifeCycleState.Initialized:
                    this.Start();
                    break;
                case ApplicationLifeCycleState.Start:
                    this.Resume();
                    break;
                case ApplicationLifeCycleState.Stop:
                    this.Pause();
                    break;
            }
            return Task.CompletedTask;
        }

        public IDeviceConfiguration Configuration
        {
            get { return this.configuration; }
        }

        /// <summary>
        /// Passing null just clears the configuration without calling ConfigureDevice. On failure
        /// the previous configuration is restored only if there was one, so a failing first
        /// configuration stays stored. The exception is always rethrown.
        /// </summary>
        public void SetConfiguration(IDeviceConfiguration value, bool raiseExceptionOnError)
        {
            var oldConfiguration = this.configuration;
            this.configuration = value;
            if (this.configuration != null)
            {
                try
                {
                    this.ConfigureDevice(this.configuration, raiseExceptionOnError);
                }
                catch (Exception)
                {
                    if (oldConfiguration != null)
                    {
                        // On error during configuration, revert back to previous configuration so new config
                        // does not get applied when device resumes or is started.
                        this.configuration = oldConfiguration;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// raiseExceptionOnError is passed through unchanged; its meaning is left to the subclass.
        /// </summary>
        protected abstract void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError);

        protected void PublishScanErrorEvent(object errorInfo)
        {
            // The publish task is not awaited, so the caller continues at once.
            this.Messenger.PublishAsync(new BarcodeReadErrorEvent(this, errorInfo));
        }

        /// <summary>
        /// The scanner's trigger was pressed or released: pages hear of it as a hardware button
        /// (device.onButtonPress).
        /// </summary>
        protected void PublishTriggerEvent(HardwareButtonModel.ButtonState state)
        {
            // Every press and release is reported under the fixed button name "Trigger".
            this.Messenger.PublishAsync(new HardwareButtonModel.HardwareButtonPressedMessage("Trigger", state));
        }


    }
}
