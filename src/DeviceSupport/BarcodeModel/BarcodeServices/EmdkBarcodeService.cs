 /*
  * Wraps the EMDK barcode API as a barcode scanning service. Start asks EMDKManager for a manager,
  * and the nested listener later hands it to HandleReaderOpened, which gets the barcode manager,
  * picks a scanner with EnumerateScanners and enables it through InitializeScanner. Scanner status
  * events re-arm reads, apply deferred configuration and raise trigger up/down events, while data
  * events become messenger events carrying decoded text and Base64 raw bytes. A configuration
  * requested before a scanner exists, or while it is not idle, is kept in activeConfiguration with
  * configurationApplied false and applied on a later Idle status. Pause tears down the scanner and
  * releases the barcode feature, Resume starts the cycle again, and connection events for the
  * selected scanner re-create it.
  */
 using System;
using Android;
using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;
using Android.Runtime;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// The EMDK objects live in fields that are replaced or set to null as the manager, barcode
    /// manager and scanner are opened and torn down, so most members must tolerate them being null.
    /// </summary>
    internal class EmdkBarcodeService : BarcodeScanningServiceBase
    {
        /// <summary>
        /// Created on the first Start and reused on later Starts, so every GetEMDKManager call
        /// reports back to the same listener.
        /// </summary>
        EmdkListener emdkListener;
        /// <summary>
        /// Set only in HandleReaderOpened; Pause releases just the Barcode feature through it and
        /// keeps the reference.
        /// </summary>
        EMDKManager emdkManager;

        /// <summary>
        /// The last configuration requested; configurationApplied tells HandleStatusUpdate whether
        /// it still has to be applied on the next Idle status.
        /// </summary>
        EmdkDeviceConfiguration activeConfiguration;
        bool configurationApplied;
        BarcodeManager barcodeManager;
        /// <summary>
        /// Null until InitializeScanner gets a device from the barcode manager, and null again
        /// after DeInitializeScanner.
        /// </summary>
        Scanner scanner;
        /// <summary>
        /// When true, every Idle status re-arms a read after a 100 ms delay; the saved copy keeps
        /// the value across Pause and disconnects and is restored on a Connected event.
        /// </summary>
        bool isContinuousMode = false;
        bool isContinuousModeSaved = false;
        /// <summary>
        /// Snapshot of SupportedDevicesInfo taken by EnumerateScanners; scannerIndex points into
        /// it.
        /// </summary>
        IList<ScannerInfo> scannerList;

        int scannerIndex = 0; //scanner index to use
        int defaultIndex = 0; //Only used to show the default scanner
        int triggerIndex = 0; //trigger index to use

        bool Started_UseProperty = false;

        /// <summary>
        /// The setter keeps the base ScannerState in step: true gives ReaderOpen and false gives
        /// ReaderClosed. Start sets it before the manager exists, so ReaderOpen is reported before
        /// OnOpened arrives.
        /// </summary>
        bool Started
        {
            get { return Started_UseProperty; }
            set
            {
                Started_UseProperty = value;
                ScannerState = value ? ScannerState.ReaderOpen : ScannerState.ReaderClosed;
            }
        }
        /// <summary>
        /// The last state reported by HandleStatusUpdate, starting at the enum's default value. It
        /// lets an Idle that follows Scanning be read as a trigger release, and ApplyConfiguration
        /// only touches the scanner while it is Idle.
        /// </summary>
        StatusData.ScannerStates scannerState;

        /// <summary>
        /// Null while no scanner is assigned.
        /// </summary>
        public override string ModelName => scanner?.ScannerInfo?.ModelNumber;

        public override string FirmwareVersion => null;
        public override string ApiVersion => null;

        /// <summary>
        /// Repeated calls do nothing while started. Started becomes true before the request, so it
        /// stays true even when the status check below throws.
        /// </summary>
        public override void Start()
        {
            if (Started)
                return;
            Started = true;

            if (emdkListener == null)
                emdkListener = new EmdkListener(this);

            // The EMDKManager object will be created and returned in the callback.
            var context = Dependency.Resolve<Activity>();
            // Only a status comes back here; the manager itself arrives later through the
            // listener's OnOpened.
            EMDKResults results = EMDKManager.GetEMDKManager(context, emdkListener);

            // Check the return status of EMDKManager object creation.
            if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
                throw new System.Exception("Unable to get the EMDK Manager.");
        }

        /// <summary>
        /// The connection handler is hooked before enumerating, so later connects and disconnects
        /// re-select the scanner. EnumerateScanners must run before InitializeScanner because it
        /// fills scannerList and scannerIndex. A failure is logged and not rethrown, which leaves
        /// the scanner null.
        /// </summary>
        void HandleReaderOpened(EMDKManager emdkManager)
        {
            this.emdkManager = emdkManager;

            try
            {
                //Acquire the barcode manager resources
                barcodeManager = (BarcodeManager)emdkManager.GetInstance(EMDKManager.FEATURE_TYPE.Barcode);

                //Add connection listener
                if (barcodeManager != null)
                {
                    barcodeManager.Connection += HandleConnection;
                }

                //Enumerate scanner devices
                EnumerateScanners();

                // Init Scanner
                InitializeScanner();
            }
            catch (System.Exception ex)
            {
                Log.Info("Status: BarcodeManager object creation failed.", ex);
            }
        }

        /// <summary>
        /// The continuous flag is cleared before the scanner is cancelled and disabled. Setting
        /// barcodeManager to null makes BeginScan a no-op until the manager is reopened.
        /// </summary>
        public override void Pause()
        {
            if (!Started)
                return;
            Started = false;

            //SAve continuous mode setting
            isContinuousModeSaved = isContinuousMode;
            isContinuousMode = false; //Do not allow start scanner when it is idle

            DeInitializeScanner();

            if (barcodeManager != null)
            {
                barcodeManager.Connection -= HandleConnection;
                barcodeManager = null;
                scannerList = null;
            }

            // Only the Barcode feature is released; the next Start asks for a manager again.
            emdkManager?.Release(EMDKManager.FEATURE_TYPE.Barcode);
        }

        /// <summary>
        /// Called only after a Connected event. Any triggerIndex other than 0 or 1 leaves the
        /// trigger type unchanged, and the default of 0 selects the hardware trigger.
        /// </summary>
        void SetTrigger()
        {
            if (scanner == null)
                return;

            switch (triggerIndex)
            {

                case 0: //triggerIndex is 0 - Choose hardware trigger
                    scanner.TriggerType = Scanner.TriggerTypes.Hard;
                    break;

                case 1: // triggerIndex is 1 - Choose software trigger
                    scanner.TriggerType = Scanner.TriggerTypes.SoftAlways;
                    break;

            }
        }
        /// <summary>
        /// Does nothing unless Pause ran first, because Start returns early while Started is true.
        /// </summary>
        public override void Resume()
        {
            Start(); // HandleReaderOpened will be called when the EMDK manager is ready
        }

        /// <summary>
        /// Without a scanner, the configuration is stored as unapplied and Start is called, which
        /// does nothing if already started. InitializeScanner or a later Idle status then applies
        /// it. With a scanner, the pending read is cancelled so the scanner can return to Idle; if
        /// it is not Idle yet, ApplyConfiguration defers the work.
        /// </summary>
        protected override void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
        {

            if (!Started || scanner == null)
            {
                activeConfiguration = (EmdkDeviceConfiguration)configuration;
                configurationApplied = false;
                Start();
                return;
            }

            // Cancel Read
            if (scanner != null)
            {
                try
                {
                    // A failed cancel is only logged; the configuration is still attempted.
                    scanner.CancelRead();
                }
                catch (Exception e)
                {
                    Log.Info("Unable to cancel read.", e);
                }
            }

            ApplyConfiguration((EmdkDeviceConfiguration)configuration, scanner, raiseExceptionOnError);
        }

        /// <summary>
        /// Always records the configuration as active, even when it cannot be applied yet. It is
        /// applied only when the last status was Idle and no read is pending; otherwise
        /// configurationApplied stays false and the next Idle retries. When
        /// OverrideVendorConfiguration is false, nothing is sent to the scanner but it still counts
        /// as applied. On failure the flag is reset and the exception rethrown.
        /// </summary>
        void ApplyConfiguration(EmdkDeviceConfiguration configuration, Scanner scanner, bool raiseExceptionOnError)
        {
            this.activeConfiguration = configuration;

            if (scannerState == StatusData.ScannerStates.Idle && scanner != null && !scanner.IsReadPending)
            {
                try
                {
                    if (OverrideVendorConfiguration)
                    {
                        var configurator = new EmdkSettingsApplicator();
                        configurator.ConfigureReader(configuration, scanner, raiseExceptionOnError);
                    }

                    configurationApplied = true;
                }
                catch (Exception)
                {
                    configurationApplied = false;
                    throw;
                }
            }
            else
            {
                configurationApplied = false;

            }
        }

        /// <summary>
        /// Builds a fresh generator on each call, giving the same result as
        /// GetDefaultDecodersStatic.
        /// </summary>
        public override IEnumerable<IBarcodeDecoder> GetDefaultDecoders()
        {
            EmdkConfigurationGenerator generator = new EmdkConfigurationGenerator();
            return generator.GetDefaultDecoders();
        }

        /// <summary>
        /// The label type is translated to a symbology whose number and name both go into the
        /// event. The beep plays before the event is published, and the timestamp is local time
        /// from DateTime.Now.
        /// </summary>
        void PublishScanEvent(ScanDataCollection.LabelType labelType, string barcodeData, string deviceId, byte[] rawData)
        {
            var symbologyId = EmdkSymbologyTranslations.GetSymbology(labelType);

            var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;

            var vibrate = enterpriseSettings.BarcodeVibrateEnabled;

            if (enterpriseSettings.BarcodeBeepEnabled)
            {
                PlayBeepSound();
            }

            string decodedData = barcodeData;
            // Raw bytes travel as Base64 text, for example bytes 0x41 0x42 become "QUI="; null raw
            // data stays null.
            string base64RawData = rawData == null ? null : Convert.ToBase64String(rawData);

            var e = new BarcodeScannerDataReceivedEvent(this, decodedData, base64RawData, (int)symbologyId, symbologyId.ToString(), deviceId, DateTime.Now, labelType);
            // PublishAsync is not awaited, so the data handler returns without waiting for
            // subscribers.
            Dependency.Resolve<IMessenger>().PublishAsync(e);
        }

        /// <summary>
        /// Runs when the EMDK manager closes; only the scanner is torn down, while barcodeManager
        /// and Started are kept.
        /// </summary>
        void HandleReaderClosed()
        {
            DeInitializeScanner();
        }

        /// <summary>
        /// Reuses an existing scanner, or takes scannerList[scannerIndex]; it returns quietly when
        /// the list is empty. Handlers are removed before being added, so repeated calls never
        /// subscribe twice. The configuration is tried before Enable; if the last status was not
        /// Idle it is deferred, and HandleStatusUpdate applies it once Idle is reported.
        /// </summary>
        void InitializeScanner()
        {
            if (scanner == null)
            {
                if (scannerList != null && scannerList.Count > 0)
                {
                    scanner = barcodeManager.GetDevice(scannerList[scannerIndex]);
                    Log.Info("EMDK Scanner assigned.");
                }
                else
                {
                    return;
                }
            }

            if (scanner != null)
            {
                scanner.Data -= HandleScannerData;
                scanner.Data += HandleScannerData;
                scanner.Status -= HandleStatusUpdate;
                scanner.Status += HandleStatusUpdate;

                if (activeConfiguration != null)
                {
                    try
                    {
                        ApplyConfiguration(activeConfiguration, scanner, false);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Unable to configure scanner.", e);
                    }
                }

                try
                {
                    // Only ScannerException is caught here; any other exception reaches the
                    // caller.
                    scanner.Enable();
                }
                catch (ScannerException e)
                {
                    Log.Error("Unable to enable scanner.", e);
                }
            }
            else
            {
                Log.Warn("Failed to initialize scanner device.");
            }
        }

        /// <summary>
        /// CancelRead and Disable share one try, so a throwing CancelRead skips Disable. Handlers
        /// are unhooked before Release, and the field is cleared even if Release fails, so the next
        /// InitializeScanner takes a fresh device. Calling it with no scanner does nothing.
        /// </summary>
        void DeInitializeScanner()
        {
            if (scanner != null)
            {
                try
                {
                    scanner.CancelRead();
                    scanner.Disable();
                }
                catch (ScannerException e)
                {
                    Log.Info("Status: Unable to cancel or disable scanner.", e);
                }

                scanner.Data -= HandleScannerData;
                scanner.Status -= HandleStatusUpdate;

                try
                {
                    scanner.Release();
                }
                catch (ScannerException e)
                {
                    Log.Info("Status: Unable to release scanner.", e);
                }

                scanner = null;
            }
        }

        /// <summary>
        /// P0 carries the scanner info and P1 the connection state. The list is enumerated again
        /// first, which may move scannerIndex. The selected scanner is rebuilt only when its
        /// friendly name matches the event's, ignoring case, so "RS6000" matches "rs6000".
        /// Connected restores the continuous flag and the trigger; Disconnected saves and clears
        /// the flag, then InitializeScanner picks from the refreshed list.
        /// </summary>
        void HandleConnection(object sender, BarcodeManager.ScannerConnectionEventArgs e)
        {
            string status;
            //get bluetooth device all info.
            string scannerNameExtScanReceived = string.Empty;
            ScannerInfo scannerInfoExtScanReceived = e.P0;
            BarcodeManager.ConnectionState connectionStateExtScanReceived = e.P1;
            string connectionState = connectionStateExtScanReceived.ToString();
            string scannerNameExtScanReceivedByName = scannerInfoExtScanReceived.FriendlyName;

            //Update the device list
            EnumerateScanners();

            // With an empty list the name stays empty, so only an event whose friendly name is
            // also empty takes the matching branch.
            if (scannerList.Count != 0)
            {
                scannerNameExtScanReceived = scannerList[scannerIndex].FriendlyName;
            }

            if (scannerNameExtScanReceived.ToLower().Equals(scannerNameExtScanReceivedByName.ToLower()))
            {
                status = "Status: " + scannerNameExtScanReceivedByName + ":" + connectionState;

                Log.Info(status);

                //Handle the connection
                if (connectionStateExtScanReceived == BarcodeManager.ConnectionState.Connected)
                {
                    isContinuousMode = isContinuousModeSaved;
                    DeInitializeScanner();
                    InitializeScanner();
                    SetTrigger();
                }

                if (connectionStateExtScanReceived == BarcodeManager.ConnectionState.Disconnected)
                {
                    isContinuousModeSaved = isContinuousMode;
                    isContinuousMode = false;
                    DeInitializeScanner();
                    InitializeScanner();
                }


                status = "Status: " + scannerNameExtScanReceivedByName + ":" + connectionState;

                Log.Info(status);
            }
            else
            {
                status = "Status: " + scannerNameExtScanReceivedByName + ":" + connectionState;

                Log.Info(status);
            }
        }

        /// <summary>
        /// Chooses scannerIndex in up to three passes. The local scanner is a ScannerInfo used only
        /// for logging, not the field. In the first pass a connected device with one of the listed
        /// identifiers wins over the default scanner whatever their order. Example: a connected
        /// default internal imager at 0 and a connected BluetoothImagerRs6000 at 1 give index 1.
        /// </summary>
        void EnumerateScanners()
        {
            // Enumerate scanners in the list
            if (barcodeManager != null)
            {
                int indexAddScanner = 0;
                scannerList = barcodeManager.SupportedDevicesInfo;
                bool found = false;
                ScannerInfo scanner = null;

                if ((scannerList != null) && (scannerList.Count > 0))
                {
                    foreach (ScannerInfo device in scannerList)
                    {
                        if (device.IsDefaultScanner)
                        {
                            // A default scanner sets the index only while no listed device has
                            // been found, so a listed device found earlier keeps its place.
                            defaultIndex = indexAddScanner;

                            //BT device might be the default scanner hence only set index if paired device not found 
                            if (!found)
                            {
                                //Update Bt device as initial device
                                scannerIndex = indexAddScanner;
                                scanner = device;
                            }
                        }

                        if (device.IsConnected)
                        {
                            // Only use if paired scanners found, set the scanner index to the found one;
                            var deviceIdentifier = device.DeviceIdentifier;
                            // Only these two Bluetooth imagers and two pluggable devices count as
                            // a first-choice match; among several, the last in the list wins.
                            if (deviceIdentifier == BarcodeManager.DeviceIdentifier.BluetoothImager1
                                || deviceIdentifier == BarcodeManager.DeviceIdentifier.BluetoothImagerRs6000
                                || deviceIdentifier == BarcodeManager.DeviceIdentifier.PluggableImagerRs5000
                                || deviceIdentifier == BarcodeManager.DeviceIdentifier.PluggableLaser1)
                            {
                                scannerIndex = indexAddScanner;
                                found = true;
                                scanner = device;
                            }
                        }

                        indexAddScanner++;
                    }

                    // If the BT device is not such a case, go through the list and look for connected Bluetooth Devices with default flag set indicating 
                    // Moto BT scanner, not 3rd party BT scanner

                    if (found == false)
                    {
                        // The counter restarts because the index is rebuilt from the start of the
                        // list; a connected default scanner is chosen, the last one if several.
                        indexAddScanner = 0;
                        foreach (ScannerInfo device in scannerList)
                        {
                            if ((device.IsConnected) && (device.IsDefaultScanner))
                            {
                                scannerIndex = indexAddScanner;
                                found = true;
                                scanner = device;
                            }

                            indexAddScanner++;
                        }
                    }

                    if (found == false)
                    {
                        //Otherwise go through the list and look for paired bt devices, no check to see if this device is the default scanner or not.

                        indexAddScanner = 0;
                        // Last resort: any connected device, the last one listed. If nothing is
                        // connected, the index keeps the default scanner from the first pass, or
                        // its earlier value when there is no default.
                        foreach (ScannerInfo device in scannerList)
                        {
                            if (device.IsConnected)
                            {
                                scannerIndex = indexAddScanner; ;
                                found = true;
                                scanner = device;
                            }

                            indexAddScanner++;
                        }
                    }

                    if (scanner != null)
                    {
                        Log.Info("Active scanner is: " + scanner.FriendlyName);
                    }
                    else
                    {
                        Log.Info("No connected scanning device found.");
                    }
                }
                else
                {
                    Log.Info("Status: Failed to get the list of supported scanner devices! Please close and restart the application.");
                }
            }
        }

        /// <summary>
        /// Because this is async void, the awaited delay hands control back to the event source.
        /// &amp;&amp; binds tighter than ||, so Down is raised on each Scanning status and Up only
        /// for Idle straight after Scanning. Waiting, Scanning, Idle gives Down then Up, while Idle
        /// then Idle gives nothing.
        /// </summary>
        async void HandleStatusUpdate(object sender, Scanner.StatusEventArgs e)
        {
            if (scanner == null)
                return;
            
            StatusData statusData = e.P0;

            StatusData.ScannerStates state = e.P0.State;
            // The beam goes on while the trigger is held, and the reader is idle again once it is released.
            if (state == StatusData.ScannerStates.Scanning || state == StatusData.ScannerStates.Idle && scannerState == StatusData.ScannerStates.Scanning)
                PublishTriggerEvent(state == StatusData.ScannerStates.Scanning ? Lanrabex.Browser.Enterprise.HardwareButtonModel.ButtonState.Down : Lanrabex.Browser.Enterprise.HardwareButtonModel.ButtonState.Up);
            // Stored after the trigger check, which needs the previous state, and before
            // ApplyConfiguration, which requires Idle.
            scannerState = state;

            if (state == StatusData.ScannerStates.Idle)
            {
                Log.Info("Status: " + statusData.FriendlyName + " is enabled and idle...");

                // The deferred configuration is applied before the read is re-armed, because
                // ApplyConfiguration skips a scanner that has a read pending.
                if (activeConfiguration != null && !configurationApplied && !scanner.IsReadPending)
                {
                    try
                    {
                        ApplyConfiguration(activeConfiguration, scanner, false);
                    }
                    catch (Exception e2)
                    {
                        Log.Error("Unable to apply configuration on status update.", e2);
                    }
                }

                if (isContinuousMode)
                {
                    try
                    {
                        // The null-conditional call matters here: Pause or a disconnect can
                        // release the scanner and set the field to null during the delay.
                        await System.Threading.Tasks.Task.Delay(100);

                        scanner?.Read();
                    }
                    catch (ScannerException ke)
                    {
                        Log.Info("Status: Scanner Exception", ke);
                    }
                    catch (NullReferenceException ke)
                    {
                        Log.Info("Status: An error has occurred.", ke);
                    }
                }
                else
                {
                    // Without continuous mode the read is armed at once and completes when the
                    // trigger is pressed.
                    try
                    {
                        //This is not continous scanning. Call Read so that user press trigger
                        scanner?.Read();
                    }
                    catch (ScannerException e2)
                    {
                        Log.Error("Error raised calling scanner.Read()", e2);
                    }
                }
            }
            if (state == StatusData.ScannerStates.Waiting)
            {
                Log.Info("Status: Scanner is waiting for trigger press...");
            }

            if (state == StatusData.ScannerStates.Scanning)
            {
                Log.Info("Status: Scanning...");
            }

            if (state == StatusData.ScannerStates.Disabled)
            {
                Log.Info("Status: " + statusData.FriendlyName + " is disabled.");
            }

            // The error event carries null.
            if (state == StatusData.ScannerStates.Error)
            {
                Log.Info("Status: An error has occurred.");

                // Should really send an error event here because this can really mess up the browser client.
                PublishScanErrorEvent(null);
            }
        }

        /// <summary>
        /// Each ScanData in a successful collection is published separately, with the scanner's
        /// friendly name as the device id; other results are only logged.
        /// </summary>
        void HandleScannerData(object sender, Scanner.DataEventArgs e)
        {
            ScanDataCollection scanDataCollection = e.P0;
            ScannerResults results = scanDataCollection?.Result;

            if (scanDataCollection != null)
            {
                if (results == ScannerResults.Success)
                {
                    var scanDatas = scanDataCollection.GetScanData();

                    foreach (ScanDataCollection.ScanData data in scanDatas)
                    {
                        string barcodeData = data.Data;

                        PublishScanEvent(data.LabelType, barcodeData, scanner?.ScannerInfo?.FriendlyName, data.GetRawData());
                    }
                }
                else
                {
                    Log.Info("Scan failed. " + results);
                }
            }
            else
            {
                Log.Info("ScanDataCollection is null.");
            }
        }

        /// <summary>
        /// Extends Java.Lang.Object so it can implement the Java listener interface, and forwards
        /// open and close callbacks to the service; status callbacks are ignored.
        /// </summary>
        class EmdkListener : Java.Lang.Object, EMDKManager.IEMDKListener
        {
            readonly EmdkBarcodeService barcodeService;

            internal EmdkListener(EmdkBarcodeService barcodeService)
            {
                this.barcodeService = barcodeService;
            }

            public void OnClosed()
            {
                barcodeService.HandleReaderClosed();
            }

            public void OnOpened(EMDKManager p0)
            {
                barcodeService.HandleReaderOpened(p0);
            }

            public void OnStatus(EMDKManager.StatusData p0, EMDKBase p1)
            {
                
            }
        }


        /// <summary>
        /// Lets callers get the default decoders without a service instance.
        /// </summary>
        public static IEnumerable<IBarcodeDecoder> GetDefaultDecodersStatic()
        {
            EmdkConfigurationGenerator generator = new EmdkConfigurationGenerator();
            return generator.GetDefaultDecoders();
        }

        /// <summary>
        /// Does nothing before the manager opens or after Pause. The work is queued and not
        /// awaited. A pending read is cancelled before a single soft-triggered read. The trigger
        /// type stays SoftOnce afterwards, and in this class only SetTrigger, on a Connected event,
        /// changes it.
        /// </summary>
        public override void BeginScan()
        {
            if (barcodeManager == null)
                return;

            Scanning = true;

            Lanrabex.SafeExecutor.InvokeIfRequiredAsync(() =>
            {
                if (scanner.IsReadPending)
                {
                    scanner.CancelRead();
                }
                scanner.TriggerType = Scanner.TriggerTypes.SoftOnce;
                scanner.Read();

                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Scanning is cleared first, so it is false even when cancelling throws; any exception is
        /// logged.
        /// </summary>
        public override void EndScan()
        {
            try
            {
                Scanning = false;

                if (scanner.IsReadPending)
                {
                    scanner.CancelRead();
                }
            }
            catch (Exception e2)
            {
                Log.Info("Unable to cancel read during EndScan.", e2);
            }
        }

        /// <summary>
        /// Changed only by BeginScan and EndScan, not by scanner status.
        /// </summary>
        public override bool Scanning { get; protected set; }

        /// <summary>
        /// A failed cancel is logged before the scanner is reset to defaults. The work runs
        /// synchronously and returns true, so an exception from the reset is thrown directly rather
        /// than placed in the task. activeConfiguration and configurationApplied are left
        /// unchanged.
        /// </summary>
        public override Task<bool> ResetConfigurationAsync()
        {
            try
            {
                scanner.CancelRead();
            }
            catch (Exception e)
            {
                Log.Info("Unable to cancel read during configuration reset.", e);
            }
            
            scanner.GetConfig().ResetToDefault(scanner);

            return Task.FromResult(true);
        }

        /// <summary>
        /// The previous decoder with the same id is remembered before the new one is set and
        /// applied with errors raised. On failure the previous one is restored in the configuration
        /// object only, not re-sent to the scanner, and the exception rethrown. If the scanner is
        /// not Idle, nothing throws and the decoder is applied on the next Idle.
        /// </summary>
        public override void SetDecoder(IBarcodeDecoder decoder)
        {
            if (activeConfiguration == null)
                throw new DeviceSupportException("Reader not initialized.");

            activeConfiguration.TryGetDecoderWithNativeId(decoder.DecoderId, out var prevDecoder);
            activeConfiguration.SetDecoder(decoder);

            try
            {
                ApplyConfiguration(activeConfiguration, scanner, true);
            }
            catch (Exception)
            {
                if (prevDecoder != null)
                {
                    try
                    {
                        activeConfiguration.SetDecoder(prevDecoder);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Unable to restore decoder.", e);
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Starts as true; only derived or base code can change it.
        /// </summary>
        public override bool ScannerSupported { get; protected set; } = true;
    }
}
