/*
 * Exposes the browser's enterprise, licensing, navigation and barcode settings as typed properties
 * over an ISettingsService. Each property pairs a string key with a static default and reads or
 * writes the store on every access, so the class itself caches no setting values. The constructor
 * subscribes to the messenger, and every SettingChangeEventArgs it receives becomes a change
 * notification for all properties, so bound listeners re-read the store. SaveConfigurationFileUrl
 * validates a configuration-file URL, imports it through IEnterpriseService while a progress
 * dialog is open, and then stores the URL. RefreshEnterpriseLicenseServerAsync asks the managed
 * license service for a status check, but only when a license server URL is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Licensing.LicenseModel;

namespace Lanrabex.Browser.Settings
{
    /// <summary>
    /// Represents the enterprise settings that this app uses.
    /// </summary>
    public class EnterpriseSettings : ObservableBase, IMessageSubscriber<SettingChangeEventArgs>
    {
        /// <summary>
        /// Backing store for every property below. No copies of setting values are kept here, so
        /// each getter reads the store anew and each setter writes straight through.
        /// </summary>
        readonly ISettingsService settingsService;
        /// <summary>
        /// Built over the same settings service. Only the DisallowedUrls,
        /// ConfigurationFileLastModified and LicensedJwtPayload getters read through it; every
        /// other getter calls the service directly.
        /// </summary>
        readonly SettingsUtility settingsUtility;
        /// <summary>
        /// Backing field for the Log property. Read it through Log so the logger is resolved on
        /// first use.
        /// </summary>
        ILog log_UseProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseSettings"/> class.
        /// </summary>
        public EnterpriseSettings(ISettingsService settingsService)
            : base(raiseChangedEventOffUiThread: true)
        {
            // A null service throws here through AssertArg, before the utility is built or the
            // messenger subscription is made.
            this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));

            this.settingsUtility = new SettingsUtility(settingsService);

            // Subscribing registers this instance, so SettingChangeEventArgs messages published
            // through the messenger reach ReceiveMessageAsync below.
            IMessenger messenger = Dependency.Resolve<IMessenger>();
            messenger.Subscribe(this);
        }

        /// <summary>
        /// Every setting-change message is treated as a change to all properties, whatever key it
        /// names. An empty property name in PropertyChanged means that all properties changed, so
        /// listeners re-read every getter from the store. The method completes synchronously.
        /// </summary>
        Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            OnPropertyChanged(string.Empty);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gets the value indicating whether this installation is an industrial deployment.
        /// </summary>
        private static bool IndustrialBrowser
        {
            // Reads DeploymentConfiguration on each call. The static default fields below that use
            // it capture its value once, when the type is initialised.
            get { return DeploymentConfiguration.Industrial; }
        }

        private ILog Log
        {
            // Resolves ILog on first access and caches it. There is no locking, so two threads
            // arriving together may both resolve a logger before one of them is kept.
            get { return log_UseProperty ?? (log_UseProperty = Dependency.Resolve<ILog>()); }
        }

        /// <summary>
        /// Thin wrapper over the service. Of the properties here, only LockedDown reads through it;
        /// the others call settingsService.GetSetting directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private T GetSetting<T>(string key, T defaultValue)
        {
            return settingsService.GetSetting(key, defaultValue);
        }

        /// <summary>
        /// The storage location defaults to StorageLocation.Default. Every setter here uses that
        /// location except the two that pass StorageLocation.Local.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private SetSettingResult SetSetting(string key, object value, StorageLocation storageLocation = StorageLocation.Default)
        {
            return settingsService.SetSetting(key, value, storageLocation);
        }

        /// <summary>
        /// Defaults to false, so a device with no stored value is not locked down.
        /// </summary>
        internal const string LockedDownKey = "LockedDown";
        static readonly bool lockedDownDefaultValue = false;

        /// <summary>
        /// Gets a value indicating whether the user's access to
        /// change the configuration is restricted.
        /// </summary>
        public bool LockedDown
        {
            get { return GetSetting(LockedDownKey, lockedDownDefaultValue); }
            private set { SetSetting(LockedDownKey, value); }
        }

        internal const string AllowAddressBarKey = "AllowAddressBar";
        /// <summary>
        /// Defaults to true, so an absent key means the address bar is allowed.
        /// </summary>
        internal static readonly bool allowAddressBarDefaultValue = true;

        /// <summary>
        /// Gets a value indicating whether the configuration allows
        /// the address bar.
        /// </summary>
        public bool AllowAddressBar
        {
            get { return settingsService.GetSetting(AllowAddressBarKey, allowAddressBarDefaultValue); }
            private set { settingsService.SetSetting(AllowAddressBarKey, value); }
        }

        internal const string ConfigurationPasswordHashKey = "ConfigurationPasswordHash";
        /// <summary>
        /// Null default: with no stored hash the getter returns null, and
        /// ConfigurationPasswordRequired then reports false whatever its own stored flag says.
        /// </summary>
        static readonly string configurationPasswordHashDefaultValue = null;

        /// <summary>
        /// Gets the hash of the password required to access the configuration.
        /// </summary>
        public string ConfigurationPasswordHash
        {
            get { return settingsService.GetSetting(ConfigurationPasswordHashKey, configurationPasswordHashDefaultValue); }
            internal set { settingsService.SetSetting(ConfigurationPasswordHashKey, value); }
        }

        internal const string ConfigurationPasswordRequiredKey = "ConfigurationPasswordRequired";
        static readonly bool configurationPasswordRequiredDefaultValue = false;

        /// <summary>
        /// Gets a value indicating whether access to configuration requires an access code
        /// (only meaningful if there is a password hash).
        /// </summary>
        public bool ConfigurationPasswordRequired
        {
            // The stored flag counts only once a non-blank hash exists. Example: a null hash with
            // a stored flag of true gives false. A present hash with a stored true gives true. A
            // present hash with no stored flag gives the default, false.
            get
            {
                if (string.IsNullOrWhiteSpace(this.ConfigurationPasswordHash))
                {
                    return false; // Can't require the user to enter a password if the password is empty.
                }

                return settingsService.GetSetting(ConfigurationPasswordRequiredKey, configurationPasswordRequiredDefaultValue);
            }
            internal set { settingsService.SetSetting(ConfigurationPasswordRequiredKey, value); }
        }

        internal const string UserAuthenticatedWithConfigurationPasswordKey = "UserAuthenticatedWithConfigurationPassword";
        static readonly bool userAuthenticatedWithConfigurationPasswordDefaultValue = false;

        /// <summary>
        /// Unlike most settings here, the setter writes to StorageLocation.Local.
        /// SaveConfigurationFileUrl sets this to true after a successful import when a
        /// configuration password is required.
        /// </summary>
        public bool UserAuthenticatedWithConfigurationPassword
        {
            get { return settingsService.GetSetting(UserAuthenticatedWithConfigurationPasswordKey, userAuthenticatedWithConfigurationPasswordDefaultValue); }
            internal set { settingsService.SetSetting(UserAuthenticatedWithConfigurationPasswordKey, value, StorageLocation.Local); }
        }

        internal const string DisallowedUrlsKey = "DisallowedUrls";
        /// <summary>
        /// The default passed for an absent key is this single static collection, shared by all
        /// instances. It holds one rule whose Url is empty rather than no rules at all.
        /// </summary>
        internal static readonly ObservableCollection<UrlRule> DisallowedUrlsDefaultValue
            = new ObservableCollection<UrlRule> { new UrlRule { Url = string.Empty } };

        /// <summary>
        /// Gets or sets the URLs that are not allowed to be navigated to.
        /// </summary>
        public ObservableCollection<UrlRule> DisallowedUrls
        {
            // Read through settingsUtility with the shared default above. The setter stores
            // whatever collection it is given as the whole value.
            get { return this.settingsUtility.GetSettingAndRemoveIfInvalidCastExceptionThrown<ObservableCollection<UrlRule>>(DisallowedUrlsKey, DisallowedUrlsDefaultValue); }
            internal set { settingsService.SetSetting(DisallowedUrlsKey, value); }
        }

        /// <summary>
        /// The key is private, and the value is written with StorageLocation.Local. It defaults to
        /// null when nothing is being edited.
        /// </summary>
        const string RemoteApplicationBeingEditedKey = "RemoteApplicationBeingEdited";
        static readonly IRemoteApplication remoteApplicationBeingEditedDefaultValue = null;

        /// <summary>
        /// Gets or sets the remote application that the user
        /// is currently working with.
        /// </summary>
        internal IRemoteApplication RemoteApplicationBeingEdited
        {
            get { return settingsService.GetSetting(RemoteApplicationBeingEditedKey, remoteApplicationBeingEditedDefaultValue); }
            set { settingsService.SetSetting(RemoteApplicationBeingEditedKey, value, StorageLocation.Local); }
        }

        internal const string PreventAppExitKey = "PreventAppExit";
        internal static readonly bool preventAppExitDefaultValue = false;

        /// <summary>
        /// Gets or sets a value indicating whether the user is prevented from exiting the app.
        /// </summary>
        public bool PreventAppExit
        {
            get { return settingsService.GetSetting(PreventAppExitKey, preventAppExitDefaultValue); }
            private set { settingsService.SetSetting(PreventAppExitKey, value); }
        }

        internal const string ConfigurationFileUrlKey = "ConfigurationFileUrl";
        internal static readonly string configurationFileUrlDefaultValue = null;

        /// <summary>
        /// Gets the URL for a configuration file that will be applied when the app starts.
        /// </summary>
        public string ConfigurationFileUrl
        {
            get { return settingsService.GetSetting(ConfigurationFileUrlKey, configurationFileUrlDefaultValue); }
            private set { settingsService.SetSetting(ConfigurationFileUrlKey, value); }
        }

        /// <summary>
        /// Blank input removes the stored URL. Input that is not an absolute URI is rejected and
        /// not stored. Any other input is imported and then stored, whether or not the import
        /// worked. The result reports an invalid URL, an exception from the import, or a failure to
        /// store the URL. An import that returns false still yields Success.
        /// </summary>
        internal async Task<SaveOptionResult> SaveConfigurationFileUrl(string url, bool ignoreSameUrl)
        {
            string oldValue = this.ConfigurationFileUrl;
            bool bothValuesAreEmpty = string.IsNullOrWhiteSpace(oldValue) && string.IsNullOrWhiteSpace(url);
            if ((!ignoreSameUrl && oldValue == url) || bothValuesAreEmpty)
            {
                return new SaveOptionResult(SaveOptionResultValue.Success);
            }

            // Reached only with a blank url and a non-blank old value. Errors from the removal are
            // logged, and the result is still Success.
            if (string.IsNullOrWhiteSpace(url))
            {
                // Remove the setting entirely instead of just blanking it out.
                try
                {
                    settingsService.RemoveSetting(ConfigurationFileUrlKey);
                }
                catch (Exception ex)
                {
                    this.Log.Error("Unable to remove ConfigurationFileUrl setting.", ex);
                }

                return new SaveOptionResult(SaveOptionResultValue.Success);
            }

            Uri uri;
            // UriKind.Absolute rejects relative text such as "config.brs", so only a full URI with
            // a scheme goes on to the import. Nothing is stored on this path.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return new SaveOptionResult(SaveOptionResultValue.UnexpectedError, "URL has invalid format.");
            }

            // Set only by the finally block, when storing the URL throws. It decides the result
            // returned at the very end.
            bool raisedException = false;
            // Declared outside the try so the finally block can still close the dialog. Each
            // earlier path that closes the dialog also sets this to null.
            DialogController controller = null;
            try
            {
                controller = new DialogController();
                IDialogService dialogService = Dependency.Resolve<IDialogService>();

                // The task from ShowDialogAsync is not awaited. The dialog stays tied to
                // controller, which the exit paths use to close it.
                dialogService.ShowDialogAsync(AppResources.Options_RetrievingConfigurationFile_Message, new System.Collections.Generic.List<object>(), controller: controller);

                bool result;
                IEnterpriseService enterpriseService = Dependency.Resolve<IEnterpriseService>();

                try
                {
                    // A thrown exception goes to the catch below, while a false result is handled
                    // by the else branch further down.
                    result = await enterpriseService.ApplySettingsAtUriAsync(uri);
                }
                catch (Exception ex)
                {
                    Log.Debug("Unable to import configuration file.", ex);

                    // Closing and nulling controller here makes the finally block's
                    // controller?.Close do nothing on this path, so the dialog is closed once.
                    // ExecuteSafely guards the close.
                    SafeExecutor.ExecuteSafely(() => { controller.Close(EventArgs.Empty); controller = null; });

                    dialogService.ShowErrorAsync(AppResources.Enterprise_UnableToImportConfigurationFile_Message + "  " + ex.Message);
                    // Returning from inside the try still runs the finally block, which stores url
                    // even though the import failed. This return value stays UnexpectedError
                    // whatever the finally block does.
                    return new SaveOptionResult(SaveOptionResultValue.UnexpectedError, ex);
                }

                if (result)
                {
                    try
                    {
                        // Read after the import, so it reflects any password hash and flag the
                        // imported file may have just written. When a password is required, the
                        // user is recorded as already authenticated. A failure here is logged and
                        // does not stop the rest of the success path.
                        if (this.ConfigurationPasswordRequired)
                        {
                            this.UserAuthenticatedWithConfigurationPassword = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("EnterpriseSettings: Unable to set UserAuthenticatedWithConfigurationPassword to true after import.", ex);
                    }

                    // Closed and nulled before the toast is shown, so the finally block does not
                    // close the dialog again.
                    SafeExecutor.ExecuteSafely(() => { controller.Close(EventArgs.Empty); controller = null; });

                    dialogService.ShowToastAsync(AppResources.Options_ConfigurationImported_Message);
                }
                else
                {
                    // The dialog is not closed here. Controller is still set, so the finally block
                    // closes it. The method then returns Success, because raisedException stays
                    // false.
                    dialogService.ShowErrorAsync(AppResources.Enterprise_UnableToImportConfigurationFile_Message);
                }
            }
            finally
            {
                // Runs on every path that entered the outer try, including the early return in the
                // catch. The URL is therefore kept even after a failed or false import.
                try
                {
                    this.ConfigurationFileUrl = url;
                }
                catch (Exception ex)
                {
                    this.Log.Error("EnterpriseSettings: Unable to set ConfigurationFileUrl", ex);
                    // This is the only way a path that reaches the final return yields
                    // UnexpectedError. Paths that already returned are not affected.
                    raisedException = true;
                }

                try
                {
                    // Null when an earlier branch already closed the dialog. Otherwise, for
                    // example after a false import, this is where the dialog closes.
                    controller?.Close(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    this.Log.Error("EnterpriseSettings: Unable to close Retrieving Configuration dialog.", ex);
                }
            }

            // Worked outcomes: a successful import with the URL stored gives Success. A false
            // import with the URL stored also gives Success. If storing the URL throws, the result
            // is UnexpectedError.
            return new SaveOptionResult(raisedException ? SaveOptionResultValue.UnexpectedError : SaveOptionResultValue.Success);
        }

        internal const string ConfigurationFileLastModifiedKey = "ConfigurationFileLastModified";
        /// <summary>
        /// Null means no last-modified value is recorded. The getter reads through settingsUtility,
        /// like the other non-primitive values.
        /// </summary>
        static readonly DateTimeOffset? configurationFileLastModifiedDefaultValue = null;

        /// <summary>
        /// Gets the last modified date and time for <see cref="ConfigurationFileUrl"/>. This is used to prevent
        /// repeated loading of the same file.
        /// </summary>
        internal DateTimeOffset? ConfigurationFileLastModified
        {
            get { return this.settingsUtility.GetSettingAndRemoveIfInvalidCastExceptionThrown<DateTimeOffset?>(ConfigurationFileLastModifiedKey, configurationFileLastModifiedDefaultValue); }
            set { settingsService.SetSetting(ConfigurationFileLastModifiedKey, value); }
        }

        public const string ConfigurationFileAutoInstallUrlKey = "ConfigurationFileAutoInstallUrl";
        /// <summary>
        /// Taken from WellKnownUrls when the type is initialised. The field is static and not
        /// readonly. A stored value takes precedence over it.
        /// </summary>
        static string configurationFileAutoInstallUrlDefaultValue = WellKnownUrls.ConfigurationAutoApplyWithoutExtension;

        /// <summary>
        /// Gets the URL for a configuration file that will be applied when the app starts.
        /// (Just as though it had been set using the ConfigurationFileUrl setting.)
        /// </summary>
        public string ConfigurationFileAutoInstallUrl
        {
            get { return settingsService.GetSetting(ConfigurationFileAutoInstallUrlKey, configurationFileAutoInstallUrlDefaultValue); }
            private set { settingsService.SetSetting(ConfigurationFileAutoInstallUrlKey, value); }
        }

        public const string ConfigurationFileBinaryFileExtensionKey = "ConfigurationFileBinaryFileExtension";
        /// <summary>
        /// The getter returns ".brs" only when no value is stored. Any stored value, even an empty
        /// one, replaces it.
        /// </summary>
        static string configurationFileBinaryFileExtensionDefaultValue = ".brs";

        /// <summary>
        /// Gets the configuration file extension that should be considered "binary files." If this is set, then
        /// the browser will not actually navigate directly to one of these files, but will trigger the configuration
        /// and download process instead.
        /// </summary>
        public string ConfigurationFileBinaryFileExtension
        {
            get { return settingsService.GetSetting(ConfigurationFileBinaryFileExtensionKey, configurationFileBinaryFileExtensionDefaultValue); }
            private set { settingsService.SetSetting(ConfigurationFileBinaryFileExtensionKey, value); }
        }

        internal const string BarcodeBeepEnabledKey = "BarcodeBeepEnabled";
        /// <summary>
        /// Both barcode feedback settings, beep and vibrate, default to true.
        /// </summary>
        internal static readonly bool barcodeBeepEnabledDefaultValue = true;

        internal bool BarcodeBeepEnabled
        {
            get { return settingsService.GetSetting(BarcodeBeepEnabledKey, barcodeBeepEnabledDefaultValue); }
            private set { settingsService.SetSetting(BarcodeBeepEnabledKey, value); }
        }

        internal const string BarcodeVibrateEnabledKey = "BarcodeVibrateEnabled";
        internal static readonly bool barcodeVibrateEnabledDefaultValue = true;

        internal bool BarcodeVibrateEnabled
        {
            get { return settingsService.GetSetting(BarcodeVibrateEnabledKey, barcodeVibrateEnabledDefaultValue); }
            private set { settingsService.SetSetting(BarcodeVibrateEnabledKey, value); }
        }

        public const string LicensedJwtPayloadKey = "LicensedJwtPayload";
        /// <summary>
        /// A null default means no payload is stored. The getter reads through settingsUtility,
        /// like DisallowedUrls.
        /// </summary>
        static LicensedJwtPayload licensedJwtPayloadDefaultValue = null;

        /// <summary>
        /// Gets the JSON payload of a valid license code.
        /// </summary>
        internal LicensedJwtPayload LicensedJwtPayload
        {
            get { return this.settingsUtility.GetSettingAndRemoveIfInvalidCastExceptionThrown<LicensedJwtPayload>(LicensedJwtPayloadKey, licensedJwtPayloadDefaultValue); }
            set { settingsService.SetSetting(LicensedJwtPayloadKey, value); }
        }

        internal const string LicenseCodeValidKey = "LicenseCodeValid";
        /// <summary>
        /// Stored under its own key. Neither this getter nor the Licensed or LicensedJwtPayload
        /// getters derives its value from the others.
        /// </summary>
        static readonly bool licenseCodeValidDefaultValue = false;

        internal bool LicenseCodeValid
        {
            get { return settingsService.GetSetting(LicenseCodeValidKey, licenseCodeValidDefaultValue); }
            set { settingsService.SetSetting(LicenseCodeValidKey, value); }
        }

        public const string LicensedKey = "Licensed";
        static bool licensedDefaultValue = false;

        /// <summary>
        /// Gets a value indicating whether the user has entered a valid license code.
        /// </summary>
        public bool Licensed
        {
            get { return settingsService.GetSetting(LicensedKey, licensedDefaultValue); }
            internal set { settingsService.SetSetting(LicensedKey, value); }
        }

        public const string LicenseNagFirstShownUtcKey = "LicenseNagFirstShownUtc";
        /// <summary>
        /// Null until a value is written through the internal setter. It is kept as a nullable
        /// DateTime under its own key.
        /// </summary>
        static readonly DateTime? licenseNagFirstShownUtcDefaultValue = null;

        /// <summary>
        /// Gets a value indicating when the user first saw the license nag screen.
        /// </summary>
        public DateTime? LicenseNagFirstShownUtc
        {
            get { return settingsService.GetSetting(LicenseNagFirstShownUtcKey, licenseNagFirstShownUtcDefaultValue); }
            internal set { settingsService.SetSetting(LicenseNagFirstShownUtcKey, value); }
        }

        internal const string EulaAcceptedByUserKey = "EulaAcceptedByUser";
        static readonly bool eulaAcceptedByUserDefaultValue = false;

        internal bool EulaAcceptedByUser
        {
            get { return settingsService.GetSetting(EulaAcceptedByUserKey, eulaAcceptedByUserDefaultValue); }
            set { settingsService.SetSetting(EulaAcceptedByUserKey, value); }
        }

        internal const string ProductSerialKey = "ProductSerial";
        static readonly string productSerialDefaultValue = null;

        /// <summary>
        /// Gets the product serial number provided by the user.
        /// </summary>
        internal string ProductSerial
        {
            get { return settingsService.GetSetting(ProductSerialKey, productSerialDefaultValue); }
            set { settingsService.SetSetting(ProductSerialKey, value); }
        }

        internal const string LicenseServerUrlKey = "LicenseServerUrl";
        internal static readonly string LicenseServerUrlDefaultValue = null;

        internal string LicenseServerUrl
        {
            get { return settingsService.GetSetting(LicenseServerUrlKey, LicenseServerUrlDefaultValue); }
            set { settingsService.SetSetting(LicenseServerUrlKey, value); }
        }

        /// <summary>
        /// Async void, so callers cannot await it or observe failures. Exceptions from
        /// CheckStatusAsync are therefore caught here and shown as an error, with the exception
        /// message on a new line.
        /// </summary>
        internal async void RefreshEnterpriseLicenseServerAsync(object commandParameter)
        {
            // Leaves without any UI when LicenseServerUrl is null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(LicenseServerUrl))
            {
                return;
            }

            IDialogService dialogService = Dependency.Resolve<IDialogService>();
            // The toast is shown before the check starts and is not awaited.
            dialogService.ShowToastAsync(AppResources.Options_ConnectingToLicenseServer_Toast);

            IManagedLicenseService managedLicenseService = Dependency.Resolve<IManagedLicenseService>();
            try
            {
                await managedLicenseService.CheckStatusAsync(true);
            }
            catch (Exception ex)
            {
                dialogService.ShowErrorAsync(AppResources.Options_LicenseServerUnreachableMessage + Environment.NewLine + ex.Message);
            }
        }

        public const string LicenseStatusUrlKey = "LicenseStatusUrl";
        /// <summary>
        /// The default comes from EncryptedStrings.Licensing.DevicesEndpoint when the type is
        /// initialised. A stored value takes precedence over it.
        /// </summary>
        static string licenseStatusUrlDefaultValue = EncryptedStrings.Licensing.DevicesEndpoint;

        /// <summary>
        /// Gets the URL where the device status can be posted.
        /// </summary>
        public string LicenseStatusUrl
        {
            get { return settingsService.GetSetting(LicenseStatusUrlKey, licenseStatusUrlDefaultValue); }
            private set { settingsService.SetSetting(LicenseStatusUrlKey, value); }
        }

        public const string BookmarksModifiableKey = "BookmarksModifiable";
        /// <summary>
        /// Defaults to true, so bookmarks can be added and removed unless a stored value says
        /// otherwise.
        /// </summary>
        internal static bool bookmarksModifiableDefaultValue = true;

        /// <summary>
        /// Gets a value indicating whether bookmarks can be added and removed.
        /// </summary>
        public bool BookmarksModifiable
        {
            get { return settingsService.GetSetting(BookmarksModifiableKey, bookmarksModifiableDefaultValue); }
            private set { settingsService.SetSetting(BookmarksModifiableKey, value); }
        }

        public const string NetworkErrorNavigationKey = "NetworkErrorNavigation";
        /// <summary>
        /// Evaluated once, when the type is initialised. Industrial deployments default to PreventNavigation
        /// and others to RedirectToErrorPage. Changing DeploymentConfiguration.Industrial afterwards does not
        /// affect this default.
        /// </summary>
        internal static NavigationErrorAction networkErrorNavigationDefaultValue
            = IndustrialBrowser ? NavigationErrorAction.PreventNavigation : NavigationErrorAction.RedirectToErrorPage;

        /// <summary>
        /// Gets the action to take when navigation fails due to a network error
        /// (for example Connection Failed).
        /// </summary>
        public NavigationErrorAction NetworkErrorNavigation
        {
            get { return settingsService.GetSetting(NetworkErrorNavigationKey, networkErrorNavigationDefaultValue); }
            private set { settingsService.SetSetting(NetworkErrorNavigationKey, value); }
        }

        public const string NavigationErrorActionKey = "NavigationErrorAction";
        /// <summary>
        /// Computed the same way as networkErrorNavigationDefaultValue and likewise fixed once,
        /// when the type is initialised. It is stored under a separate key, so the two navigation
        /// settings can differ.
        /// </summary>
        internal static readonly NavigationErrorAction navigationErrorActionDefaultValue
            = IndustrialBrowser ? NavigationErrorAction.PreventNavigation : NavigationErrorAction.RedirectToErrorPage;

        /// <summary>
        /// Gets the action to take when navigation fails for any reason.
        /// </summary>
        public NavigationErrorAction NavigationErrorAction
        {
            get { return settingsService.GetSetting(NavigationErrorActionKey, navigationErrorActionDefaultValue); }
            private set { settingsService.SetSetting(NavigationErrorActionKey, value); }
        }

        public const string AllowDownloadingOfFilesKey = "AllowDownloadingOfFiles";
        /// <summary>
        /// Defaults to true, so downloads are permitted when nothing is stored.
        /// </summary>
        internal static bool allowDownloadingOfFilesDefaultValue = true;

        /// <summary>
        /// Gets a value indicating whether downloading of files is permitted.
        /// </summary>
        public bool AllowDownloadingOfFiles
        {
            get { return settingsService.GetSetting(AllowDownloadingOfFilesKey, allowDownloadingOfFilesDefaultValue); }
            private set { settingsService.SetSetting(AllowDownloadingOfFilesKey, value); }
        }

        public const string LicensingApiKeyKey = "LicensingApiKey";
        /// <summary>
        /// Null until a key is written through the internal setter.
        /// </summary>
        internal static string licensingApiKeyDefaultValue = null;

        /// <summary>
        /// Gets the Lanrabex device licensing API key.
        /// </summary>
        public string LicensingApiKey
        {
            get { return settingsService.GetSetting(LicensingApiKeyKey, licensingApiKeyDefaultValue); }
            internal set { settingsService.SetSetting(LicensingApiKeyKey, value); }
        }

        public const string DeviceConfigurationEnabledKey = "DeviceConfigurationEnabled";
        /// <summary>
        /// Defaults to true. Unlike most properties here, its setter is public.
        /// </summary>
        internal static readonly bool deviceConfigurationEnabledDefaultValue = true;

        public bool DeviceConfigurationEnabled
        {
            get { return settingsService.GetSetting(DeviceConfigurationEnabledKey, deviceConfigurationEnabledDefaultValue); }
            set { settingsService.SetSetting(DeviceConfigurationEnabledKey, value); }
        }

        public const string LicensingUseDevServerKey = "LicensingUseDevServer";
        /// <summary>
        /// Taken once from DeploymentConfiguration.DebugBuild when the type is initialised, so the
        /// default follows the build kind. A stored value overrides it.
        /// </summary>
        internal static bool licensingUseDevServerDefaultValue = DeploymentConfiguration.DebugBuild;

        /// <summary>
        /// Gets a value indicating whether to force the licensing server to the development server.
        /// </summary>
        public bool LicensingUseDevServer
        {
            get { return settingsService.GetSetting(LicensingUseDevServerKey, licensingUseDevServerDefaultValue); }
            private set { settingsService.SetSetting(LicensingUseDevServerKey, value); }
        }

        public const string AddressBarModeKey = "AddressBarMode";
        /// <summary>
        /// Normal is used whenever no mode is stored.
        /// </summary>
        internal static AddressBarMode addressBarModeDefaultValue = AddressBarMode.Normal;

        public AddressBarMode AddressBarMode
        {
            get { return settingsService.GetSetting(AddressBarModeKey, addressBarModeDefaultValue); }
            private set { settingsService.SetSetting(AddressBarModeKey, value); }
        }

        public const string SwipeForLaunchpadCoachMarkEnabledKey = "SwipeForLaunchpadCoachMarkEnabled";
        internal static bool swipeForLaunchpadCoachMarkEnabledDefaultValue = true;

        public bool SwipeForLaunchpadCoachMarkEnabled
        {
            get { return settingsService.GetSetting(SwipeForLaunchpadCoachMarkEnabledKey, swipeForLaunchpadCoachMarkEnabledDefaultValue); }
            internal set { settingsService.SetSetting(SwipeForLaunchpadCoachMarkEnabledKey, value); }
        }

        public const string OverrideVendorConfigurationKey = "OverrideVendorConfiguration";
        /// <summary>
        /// The field name differs from the key and the property name. It holds the default for
        /// OverrideVendorConfiguration, which is false.
        /// </summary>
        internal static bool overrideManufacturerSettingsDefaultValue = false;

        /// <summary>
        /// Gets or sets a value indicating whether Lanrabex Browser should override the vendor-supplied configuration.
        /// </summary>
        public bool OverrideVendorConfiguration
        {
            get { return settingsService.GetSetting(OverrideVendorConfigurationKey, overrideManufacturerSettingsDefaultValue); }
            internal set { settingsService.SetSetting(OverrideVendorConfigurationKey, value); }
        }

        public const string BarcodeIntentFilterKey = "BarcodeIntentFilter";
        /// <summary>
        /// Default value for BarcodeIntentFilter. The two settings that follow hold their own
        /// defaults, "data_string" and "symbology_type", and each is replaced by any stored value.
        /// </summary>
        public static readonly string barcodeIntentFilterDefaultValue = "com.lanrabex.browser.action.BARCODE";

        public string BarcodeIntentFilter
        {
            get { return settingsService.GetSetting(BarcodeIntentFilterKey, barcodeIntentFilterDefaultValue); }
            private set { settingsService.SetSetting(BarcodeIntentFilterKey, value); }
        }

        public const string BarcodeIntentExtraForDataStringKey = "BarcodeIntentExtraForDataString";
        public static readonly string BarcodeIntentExtraForDataStringDefaultValue = "data_string";

        public string BarcodeIntentExtraForDataString
        {
            get { return settingsService.GetSetting(BarcodeIntentExtraForDataStringKey, BarcodeIntentExtraForDataStringDefaultValue); }
            private set { settingsService.SetSetting(BarcodeIntentExtraForDataStringKey, value); }
        }

        public const string BarcodeIntentExtraForSymbologyKey = "BarcodeIntentExtraForSymbology";
        public static readonly string BarcodeIntentExtraForSymbologyDefaultValue = "symbology_type";

        public string BarcodeIntentExtraForSymbology
        {
            get { return settingsService.GetSetting(BarcodeIntentExtraForSymbologyKey, BarcodeIntentExtraForSymbologyDefaultValue); }
            private set { settingsService.SetSetting(BarcodeIntentExtraForSymbologyKey, value); }
        }
    }
}
