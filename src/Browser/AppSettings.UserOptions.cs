/*
 * Builds the options screens for a set of user roles and keeps them in step with the settings.
 * ConfigureUserOptionsAsync fills lists of options, with admin-only entries added when
 * Administrator is in the roles, and registers them under Appearance, Privacy and General
 * categories. It then runs each registered change action once. RegisterForUpdate records commands
 * or actions per setting key, and HandleSettingChanged, called for each setting change, refreshes
 * or runs them. A role change clears every option and rebuilds the screens, and the search
 * provider and homepage save handlers normalise URLs and keep the homepage matched to the
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Calcium;
using Calcium.Messaging;
using Calcium.Reflection;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Security;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views;
using ErrorHandlingCommand = Lanrabex.UI.Xaml.ErrorHandlingCommand;
using StyleableCommand = Lanrabex.UI.Xaml.StyleableCommand;

namespace Lanrabex.Browser
{
    // Partial class containing UserOptions code for AppSettings
    public partial class AppSettings
    {
        #region UserOptions

        /// <summary>
        /// String ids passed to OptionCategory when the option groups are registered.
        /// </summary>
        internal class OptionCategoryIds
        {
            public const string Device = "Device";
            public const string Privacy = "Privacy";
            public const string General = "General";
            public const string Network = "Network";
            public const string Appearance = "Appearance";
            public const string Advanced = "Advanced";
        }

        /// <summary>
        /// Options are cleared and rebuilt for the new roles, then OptionsChangedMessage tells
        /// views to reload.
        /// </summary>
        async Task IMessageSubscriber<UserRoleChangedEvent>.ReceiveMessageAsync(UserRoleChangedEvent message)
        {
            var userOptionsService = Dependency.Resolve<IUserOptionsService>();
            // Everything registered is cleared first, so the rebuild below does not stack on the
            // old options.
            userOptionsService.ClearAll(true);
            // Awaited without ConfigureAwait(false), unlike the call in Initialize.
            await ConfigureUserOptionsSafelyAsync(userOptionsService, message.NewValue);

            // Published after the rebuild has finished, so listeners that reload see the new
            // options.
            await Dependency.Resolve<IMessenger>().PublishAsync(new OptionsChangedMessage(this));
        }

        /// <summary>
        /// Exceptions are swallowed after logging. A failed build leaves the options screens empty
        /// instead of crashing the caller.
        /// </summary>
        private async Task ConfigureUserOptionsSafelyAsync(IUserOptionsService userOptionsService, Enterprise.UserRoles userRoles)
        {
            try
            {
                await ConfigureUserOptionsAsync(userOptionsService, userRoles).ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                // Break when debugging - These should be caught earlier
                if (Debugger.IsAttached) Debugger.Break();

                // Capture the error in our logging in case the Debugger gets detatched in the debug session,
                // or in release mode.
                try
                {
                    // Log resolves its logger on first use, and that resolve could itself throw.
                    // The inner try keeps such a failure from escaping.
                    Log.Error("Unable to configure user options.", exc);
                }
                catch (Exception)
                {
                    // Ignore
                }
            }
        }

        #region UserOptionRegistration

		/// <summary>
		/// Setting key to the commands that HandleSettingChanged refreshes.
		/// </summary>
		private readonly Dictionary<string, List<ICommand>> settingCommands = new Dictionary<string, List<ICommand>>();

        /// <summary>
        /// Setting key to the actions that run when that setting changes, and once at the end of
        /// each build.
        /// </summary>
        private readonly Dictionary<string, List<Action>> changeActions = new Dictionary<string, List<Action>>();

        /// <summary>
        /// Several commands may be registered under one setting key. Each key maps to a list.
        /// </summary>
        private void RegisterForUpdate(string settingName, ICommand command)
        {
            List<ICommand> commands;

            // The first registration for a key creates its list, and later ones append to it.
            if (!settingCommands.TryGetValue(settingName, out commands))
            {
                commands = new List<ICommand>();
                settingCommands.Add(settingName, commands);
            }

            commands.Add(command);
        }

        private void RegisterForUpdate(string settingName, Action action)
        {
            List<Action> actions;

            // Same pattern as for commands: one list per key, created on first use.
            if (!changeActions.TryGetValue(settingName, out actions))
            {
                actions = new List<Action>();
                changeActions.Add(settingName, actions);
            }

            actions.Add(action);
        }

        private Task ConfigureUserOptionsAsync(IUserOptionsService userOptionsService, Enterprise.UserRoles userRoles)
        {
            var generalCategory = new OptionCategory(OptionCategoryIds.General, () => AppResources.OptionCategories_General);
            var generalGroup = new List<IUserOption>();

            // A copy of the enum list, handed to the search provider option as its items.
            var searchProviders = new List<SearchProvider>(this.searchProviders);

            // A flag test: any role set that includes Administrator counts as admin.
            var isAdminRole = (userRoles & UserRoles.Administrator) == UserRoles.Administrator;

            // generalRegistration and the searchRegistration below point at generalGroup, so the
            // General page holds language, then search provider and homepage, then the advanced
            // and network options.
            var generalRegistration = generalGroup;

            // Language
            generalRegistration.Add(new ListOption<string>(() => AppResources.Options_Language_Title, PreferredLanguageKey, () => string.Empty, languages)
            {
                TemplateNameFunc = () => "Language",
                SaveSettingFunc = (setting) =>
                {
                    // Goes through the PreferredLanguage setter, which stores the culture name and
                    // publishes the culture messages.
                    PreferredLanguage = setting;
                    return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success, null));
                }
            });

            if (isAdminRole)
            {
                var searchRegistration = generalGroup;

                // SearchProvider
                searchRegistration.Add(new ListOption<SearchProvider>(() => AppResources.Options_SearchProvider_Title, SearchProviderKey, () => searchProviderDefaultValue, searchProviders)
                {
                    SaveSettingFunc = HandleSaveSearchProvider
                });

                // Url
                searchRegistration.Add(new StringUserOption(() => AppResources.Options_HomePageUrl_Title, HomePageUrlKey,
                    () => SearchProvider != SearchProvider.None ? GetSearchHomepageForSearchProvider() : WellKnownUrls.BlankPageUrl, "Url")
                {
                    SaveSettingFunc = HandleSaveHomepageUrlOption
                });
            }

            var privacyGroup = new List<IUserOption>();
            if (isAdminRole)
            {
                // The setting key is the property name from nameof, so the stored key is
                // "PreventAppExit".
                privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_PreventAppExit_Title, nameof(EnterpriseSettings.PreventAppExit), () => EnterpriseSettings.preventAppExitDefaultValue));

                // Created and registered in the container before it is added to the group.
                var passcodeOption = new PasscodeOption();
                // Registered in the container so other code can resolve the same option instance.
                Dependency.Register(passcodeOption);
                privacyGroup.Add(passcodeOption);

                var fingerprintOption = new FingerprintOption();
                Dependency.Register(fingerprintOption);
                privacyGroup.Add(fingerprintOption);

                privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_RestoreTabsAtStartup, RestoreTabsAtStartupKey, () => restoreTabsAtStartupDefaultValue));
                privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_AllowPagesToKnowGeolocation_Title, AllowPagesToKnowGeolocationKey, () => allowPagesToKnowGeolocationDefaultValue));
                privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_SharingHistoryEnabled_Title, SharingHistoryEnabledKey, () => sharingHistoryEnabledDefaultValue));
                privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_AllowDownloadingOfFiles_Title, nameof(EnterpriseSettings.AllowDownloadingOfFiles), () => EnterpriseSettings.allowDownloadingOfFilesDefaultValue));
            }

            // Added for every role, between the admin-only blocks.
            privacyGroup.Add(new BooleanUserOption(() => AppResources.Options_StartAppInPrivateBrowsingMode, StartAppInPrivateBrowsingModeKey, () => startAppInPrivateBrowsingModeDefaultValue));
            if (isAdminRole)
            {
                privacyGroup.Add(new BooleanUserOption(() => AppResources.Option_SavePasswords, SavePasswordsKey, () => savePasswordsDefaultValue));
                // A toggle paired with a command that opens the data deletion settings, drawn with
                // the BooleanWithCommand template.
                privacyGroup.Add(new BooleanWithCommandOption(() => AppResources.Options_DeleteDataOnExit_Title, DeleteDataOnExitKey,
                    () => deleteDataOnExitDefaultValue, new StyleableCommand(ViewDataDeletionSettings) { IconCharacter = MaterialIconCharacters.Options }) { TemplateNameFunc = () => "BooleanWithCommand" });
            }
            // Added for every role. The deletion runs inside an ErrorHandlingCommand labelled
            // "Delete Data".
            privacyGroup.Add(new CommandOption(() => AppResources.Option_DeleteDataNow_Title, new ErrorHandlingCommand("Delete Data", DeleteDataNow)));


            // Device and software category
            var deviceGroup = new List<IUserOption>();

            if (isAdminRole)
            {
                // The command passes its argument on to MenuCustomizationSettings.ShowSettings.
                deviceGroup.Add(new CommandOption(() => AppResources.Option_MenuCustomization_Title, new AsyncActionCommand(arg => MenuCustomizationSettings.ShowSettings(arg))));
                deviceGroup.Add(new CommandOption(() => AppResources.DeviceConfiguration_Title, new ActionCommand(DeviceConfigurationSettings.ShowDeviceConfiguration)));
                deviceGroup.Add(new Settings.OptionBuilders.ConfigurationUrlOptionBuilder().CreateOption(EnterpriseSettings, Log));
            }

            // Shown as 10–90 and stored as a fraction: 70 on the slider saves DimmerLevel 0.7.
            deviceGroup.Add(new RangeUserOption(() => AppResources.Option_DimmerLevel_Title, DimmerLevelKey, () => dimmerLevelDefaultValue)
            {
                Minimum = 10,
                Maximum = 90,
                GetSettingFunc = () => Task.FromResult(DimmerLevel * 100d),
                SaveSettingFunc = (dimmerValue) =>
                {
                    // For example, a slider value of 70 becomes 70 / 100 = 0.7, stored as the
                    // float 0.7f.
                    DimmerLevel = (float)(dimmerValue / 100);
                    return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success, null));
                },
                FormatSettingFunc = (dimmerValue) => string.Format("{0:0}", dimmerValue)
            });

            // Reading and saving both go through the Theme property. SaveTheme turns a thrown
            // exception into a Failed result.
            deviceGroup.Add(new ObjectUserOption<Theme>(() => AppResources.OptionCategories_Appearance, ThemeKey, () => Theme)
            {
                SaveSettingFunc = SaveTheme,
                GetSettingFunc = () => Task.FromResult(Theme)
            });

            // Text size for webpages
            deviceGroup.Add(new RangeUserOption(() => AppResources.Options_WebPageTextSize, WebPageTextSizeKey, () => webPageTextSizeDefaultValue) { Minimum = 0.3, Maximum = 2.5 });

            // Network category
            var networkGroup = new List<IUserOption>();
            if (isAdminRole)
            {
                networkGroup.Add(new BooleanUserOption(() => AppResources.Option_DownloadImages_Title, ShowImagesOnWebPagesKey, () => showImagesOnWebPagesDefaultValue));

                // The title is built inside the lambda, so it is rebuilt whenever it is read and
                // follows a change of language.
                networkGroup.Add(new BooleanUserOption(() => AppResources.Option_AdBlockerEnabled_Title + " (" + AppResources.Global_ExperimentalFeature + ")", AdBlockerEnabledKey, () => adBlockerEnabledDefaultValue));
            }


            if (isAdminRole)
            {
                networkGroup.Add(new CommandOption(() => AppResources.Option_WifiSettings_Title, new ActionCommand(LaunchWifiSettings)));
                // A generic CommandOption, unlike the Wi-Fi entry above, with the same kind of
                // ActionCommand.
                networkGroup.Add(new CommandOption<Action>(() => AppResources.Option_DataConnectionSettings_Title, new ActionCommand(LaunchPhoneDataSettings)));
            }

            // Added for every role.
            networkGroup.Add(new CommandOption(() => AppResources.Option_AirplaneMode_Title, new ActionCommand(LaunchAirplaneModeSettings)));

            var advancedGroup = new List<IUserOption>();

            // UX settings
            advancedGroup.Add(new BooleanUserOption(() => AppResources.Options_SystemTrayAlwaysVisible_Title, SystemTrayAlwaysVisibleKey, () => systemTrayAlwaysVisibleDefaultValue));

            // Kept in a local so that the update action below can change its Enabled state.
            var trayAlwaysVisibleExceptOption = new BooleanUserOption(() => AppResources.Options_SystemTrayAlwaysVisible_ExceptFullScreen_Title, SystemTrayAlwaysVisible_ExceptFullscreenKey, () => systemTrayAlwaysVisible_ExceptFullscreenDefaultValue);

            advancedGroup.Add(trayAlwaysVisibleExceptOption);

            // Enables the except-fullscreen option only while the tray is always visible. It runs
            // again whenever that setting changes.
            RegisterForUpdate(SystemTrayAlwaysVisibleKey, () => { trayAlwaysVisibleExceptOption.Enabled = this.SystemTrayAlwaysVisible; });

            advancedGroup.Add(new BooleanUserOption(() => AppResources.Options_MinimizeAppBarOnScroll, MinimizeAppBarOnScrollKey, () => minimizeAppBarOnScrollDefaultValue));

            if (isAdminRole)
            {
                // The key is a string literal rather than a constant from this class.
                advancedGroup.Add(new ListOption<AppBarButtonMinimizedLocation>(() => AppResources.Options_AppBarButtonMinimizedLocation, "AppBarButtonMinimizedLocation",
                    () => MainViewSettings.appBarButtonMinimizedLocationDefaultValue, EnumToListConverter.CreateEnumValueList<AppBarButtonMinimizedLocation>()));
            }

            advancedGroup.Add(new ListOption<CloseLastTabBehavior>(() => AppResources.Options_CloseLastTabBehavior_Title, CloseLastTabBehaviorKey,
                () => closeLastTabBehaviorDefaultValue, EnumToListConverter.CreateEnumValueList<CloseLastTabBehavior>()));

            advancedGroup.Add(new ListOption<CloseTabGesture>(() => AppResources.Options_CloseTabGesture_Title, CloseTabGestureKey,
                () => closeTabGestureDefaultValue, EnumToListConverter.CreateEnumValueList<CloseTabGesture>()));

            if (isAdminRole)
            {
                // nameof gives the key "ScreenModeAtLaunch".
                advancedGroup.Add(new ListOption<ScreenMode>(() => AppResources.Options_ScreenModeAtLaunch, nameof(MainViewSettings.ScreenModeAtLaunch),
                    () => MainViewSettings.screenModeAtLaunchDefaultValue, EnumToListConverter.CreateEnumValueList<ScreenMode>()));

                advancedGroup.Add(new ListOption<HardwareBackButtonAction>(() => AppResources.Options_HardwareBackButtonAction, nameof(MainViewSettings.HardwareBackButtonAction),
                    () => MainViewSettings.hardwareBackButtonActionDefaultValue, EnumToListConverter.CreateEnumValueList<HardwareBackButtonAction>()));

                advancedGroup.Add(new BooleanUserOption(() => AppResources.Options_ShowLaunchPadAtStartup_Title, ShowLaunchPadAtStartupKey, () => showLaunchPadAtStartupDefaultValue)
                );

                advancedGroup.Add(new BooleanUserOption(() => AppResources.Options_PauseBrowserTabWhenInactive_Title, PauseBrowserTabWhenInactiveKey, () => pauseBrowserTabWhenInactiveDefaultValue)
                );

                advancedGroup.Add(new BooleanUserOption(() => AppResources.Options_OrientationIndicatorEnabled_Title, OrientationIndicatorEnabledKey, () => orientationIndicatorEnabledDefaultValue));
            }

            var appearanceCategory = new OptionCategory(OptionCategoryIds.Appearance, () => AppResources.OptionCategories_Appearance);

            // The device group is registered under the Appearance category.
            if (deviceGroup.Any())
            {
                userOptionsService.Register(deviceGroup, appearanceCategory);
            }

            if (privacyGroup.Any())
            {
                // The Privacy page contains at least the private-browsing option and the
                // delete-now command, so it is registered for every role.
                userOptionsService.Register(privacyGroup,
                    new OptionCategory(OptionCategoryIds.Privacy,
                        () => AppResources.OptionCategories_Privacy));
            }

            // The language option is always added, so this branch always runs. Advanced and then
            // network options are appended to the General page in that order.
            if (generalGroup.Any())
            {
                generalGroup.AddRange(advancedGroup);
                generalGroup.AddRange(networkGroup);
                userOptionsService.Register(generalGroup, generalCategory);
            }

            // Notifications
            foreach (var commands in changeActions.Values)
            {
                foreach (var command in commands)
                {
                    // Each action runs through SafeExecutor.ExecuteSafely, in dictionary order and
                    // then registration order.
                    SafeExecutor.ExecuteSafely(command);
                }
            }

            // The work above is synchronous, so the returned task is already complete.
            return Task.CompletedTask;
        }

        /// <summary>
        /// A key with registered commands refreshes only those commands. Its actions run only when
        /// no command is registered for that key.
        /// </summary>
        private void HandleSettingChanged(string settingName)
        {
            // Notifications
            List<ICommand> commands;
            if (settingCommands.TryGetValue(settingName, out commands))
            {
                // Only commands that implement ICommandBase are refreshed. Other ICommand entries
                // under the key are skipped.
                foreach (var command in commands.OfType<ICommandBase>())
                {
                    command.Refresh(null);
                }
            }
            else
            {
                List<Action> actions;
                if (changeActions.TryGetValue(settingName, out actions))
                {
                    foreach (var action in actions)
                    {
                        // Actions run in registration order through SafeExecutor.ExecuteSafely.
                        SafeExecutor.ExecuteSafely(action);
                    }
                }
            }
        }

        private async Task<SaveOptionResult> HandleSaveSearchProvider(SearchProvider provider)
        {
            string url = HomePageUrl;
            if (url != null && !url.Trim().ToLowerInvariant().StartsWith("http"))
            {
                url = "http://" + url;
            }

            Uri uri;
            // A null URL fails TryCreate, so the homepage is left alone in that case.
            var validForSearchProvider = Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri);

            // MUST set here or else we get no notification to modify the homepage
            this.SearchProvider = provider;

            // Edge Case: Only change the homepage setting if the urls being updated are in valid states.
            if (validForSearchProvider)
            {
                // Only a blank homepage, the blank page, or a search provider URL is replaced. A
                // homepage the user chose is kept.
                if (string.IsNullOrWhiteSpace(url) || string.CompareOrdinal(url, WellKnownUrls.BlankPageUrl) == 0 || searchUrlUtility.IsSearchProviderUrl(uri))
                {
                    // The new homepage follows the provider just saved, not the one that was
                    // previously stored.
                    string newUrl = searchUrlUtility.GetSearchHomepageForSearchProvider(provider);

                    this.HomePageUrl = newUrl;

                    // Do a forced refresh
                    var userOptionService = Dependency.Resolve<IUserOptionsService>();
                    bool refreshed = false;
                    // Finds the first homepage option and forces it to re-read, so the screen
                    // shows the new URL.
                    foreach (var optionGrouping in userOptionService.UserOptionGroupings)
                    {
                        foreach (var option in optionGrouping)
                        {
                            if (option.UserOption.SettingKey == HomePageUrlKey)
                            {
                                // A forced refresh of the homepage option, so the screen shows the
                                // new URL.
                                await option.Refresh(true);
                                refreshed = true;
                                break;
                            }
                        }

                        if (refreshed)
                        {
                            break;
                        }
                    }
                }
            }

            // Success is returned whether or not the homepage was changed.
            return new SaveOptionResult(SaveOptionResultValue.Success, null);
        }

        #region Homepage Url

        private Task<SaveOptionResult> HandleSaveHomepageUrlOption(string url)
        {
            // Validate the URL

            bool success = true;
            // A null url leaves this empty, so a null input stores an empty homepage.
            string validateUrl = string.Empty;

            if (url != null)
            {
                validateUrl = url.Trim();

                // "about:blank" in any case is stored as empty.
                if (String.Compare(validateUrl, "about:blank", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // For example, " About:Blank " is trimmed, matches, and is stored as an empty
                    // string.
                    validateUrl = String.Empty;
                }

                if (!string.IsNullOrEmpty(validateUrl))
                {
                    if (!validateUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !validateUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    {
                        validateUrl = "http://" + validateUrl;
                    }

                    Uri uri;
                    if (!Uri.TryCreate(validateUrl, UriKind.Absolute, out uri))
                    {
                        // Nothing is stored when the URL does not parse as absolute.
                        success = false;
                    }
                }
            }

            if (success)
            {
                // The trimmed, prefixed form is stored rather than the raw input.
                HomePageUrl = validateUrl;
                return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success, null));
            }
            else
            {
                // The failure carries no exception, only the Failed value.
                return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Failed, null));
            }
        }

        #endregion

        private void LaunchPhoneDataSettings(object commandParameter)
        {
            // The command parameter is not read. Context is resolved from the container on each
            // call.
            var intent = new Intent(global::Android.Provider.Settings.ActionDataRoamingSettings);
            Dependency.Resolve<global::Android.Content.Context>().StartActivity(intent);
        }

        private void LaunchWifiSettings(object commandParameter)
        {
            // Opens the system Wi-Fi settings screen, in the same way as the data settings
            // launcher.
            var intent = new Intent(global::Android.Provider.Settings.ActionWifiSettings);
            Dependency.Resolve<global::Android.Content.Context>().StartActivity(intent);
        }

        private void LaunchAirplaneModeSettings(object commandParameter)
        {
            // Opens the system airplane mode settings screen.
            var intent = new Intent(global::Android.Provider.Settings.ActionAirplaneModeSettings);
            Dependency.Resolve<global::Android.Content.Context>().StartActivity(intent);
        }


        #endregion UserOptionRegistration

        #region SpecialUserOptionHandlers

        /// <summary>
        /// The key is saved before the check, so it is stored even if the check fails.
        /// </summary>
        private async Task<SaveOptionResult> HandleSaveLicensingApiKeyOption(string arg)
        {
            // Save the setting
            this.EnterpriseSettings.LicensingApiKey = arg;

            // Update the license
            if (!string.IsNullOrEmpty(arg))
            {
                // The license status is rechecked only when a key is present.
                var managedLicenseService = Dependency.Resolve<IManagedLicenseService>();
                await managedLicenseService.CheckStatusSafelyAsync();
            }

            // Success is returned whatever the licence check found.
            return new SaveOptionResult(SaveOptionResultValue.Success, null);
        }

        private async void ImportCertificate(object obj)
        {
            // The certificate service is resolved on each call.
            var certificateService = Dependency.Resolve<ISslCertificateService, SslCertificateService>(true);

            // The pick-and-install call runs through SafeExecutor.ExecuteSafelyAsync under the
            // name "ImportCertificate".
            await SafeExecutor.ExecuteSafelyAsync(async () => await certificateService.SelectAndInstallCertificateAsync(), "ImportCertificate");
        }

        #endregion SpecialUserOptionHandlers

        #endregion UserOptions
    }
}
