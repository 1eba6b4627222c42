/*
 * Holds the browser's global settings as one shared instance reached through Instance. Each typed
 * property pairs a key constant with a default and reads or writes that key through the settings
 * service resolved in the constructor, so an unsaved key returns its default. The constructor also
 * builds the sub-settings objects and subscribes to the messenger. Initialize must run once after
 * construction: it stamps the first-run date, fills the language list, registers the passcode keys
 * for export and starts the background build of the options screens. Incoming setting-change
 * messages are raised as PropertyChanged and then passed to HandleSettingChanged in the
 * UserOptions part, and Theme keeps a cached object whose property changes publish messages and
 * reapply the app theme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Reflection;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Theming;
using Lanrabex.Licensing;
using Lanrabex.UI;
using ApplicationBarMode = Lanrabex.UI.Controls.ApplicationBarMode;
using MobilizerMode = Lanrabex.Browser.BrowserModel.MobilizerMode;
using TabVirtualizationCondition = Lanrabex.Browser.MemoryModel.TabVirtualizationCondition;
using UrlPreferences = Lanrabex.Browser.BrowserModel.UrlPreferences;
using WebsitePreference = Lanrabex.Browser.WebsitePreference;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Stores the application settings
	/// </summary>
    public partial class AppSettings
		: ObservableBase, IMessageSubscriber<SettingChangeEventArgs>, IMessageSubscriber<UserRoleChangedEvent>
	{
		// Only one instance can exist at once, since the settings are global to the application.
		private static bool instanceCreated = false;

		/// <summary>
		/// Null until the first read of Instance and assigned only inside the lock there. It is
		/// never cleared in this class.
		/// </summary>
		private static AppSettings instance;

		/// <summary>
		/// Guards construction in Instance. The Theme, add-in and dialog locks are separate
		/// objects, so holding this lock never blocks them.
		/// </summary>
		private static readonly object instanceCreateLock = new object();

        /// <summary>
        /// Resolved once in the constructor and passed to every sub-settings object. Every keyed
        /// property below reads and writes through it, so no property may be used before the
        /// constructor has assigned it.
        /// </summary>
        private readonly ISettingsService? settingsService;

        /// <summary>
        /// Static, so the Initialize guard is shared by the whole process rather than held per
        /// object.
        /// </summary>
        private static bool userOptionsInitialized;

        /// <summary>
        /// Every MobilizerMode value, built once when the instance is created.
        /// </summary>
        private readonly IEnumerable<MobilizerMode> mobilizerModes = EnumToListConverter.CreateEnumValueList<MobilizerMode>();
        /// <summary>
        /// Maps a search provider to its homepage URL and recognises provider URLs. It supplies the
        /// HomePageUrl default and is used again when the search provider option is saved.
        /// </summary>
        private readonly SearchUrlUtility searchUrlUtility;
        /// <summary>
        /// Wraps the same settingsService and supplies the read that deletes a stored value of the
        /// wrong type.
        /// </summary>
        private readonly SettingsUtility settingsUtility;

        /// <summary>
        /// Backing field for Log. Read it through the Log property so that the lazy resolve happens
        /// first.
        /// </summary>
        private ILog log_UseProperty;

        /// <summary>
        /// Private so that Instance is the only way in. instanceCreated makes a second construction
        /// throw rather than produce a second set of global settings.
        /// </summary>
        private AppSettings() : base(true)
        {
            // This is set only after the progress monitor resolves. A construction that fails
            // before line 67 leaves the flag clear, so a later attempt can still succeed.
            if (instanceCreated)
            {
                // Raised when instanceCreated is already set, which also covers an earlier
                // construction that failed after the flag was set.
                throw new Exception("Only one instance of AppSettings can exist.");
            }

            // Resolved before anything else, so that boot progress records entry into the
            // constructor even if a later step throws.
            var progressMonitor = Dependency.Resolve<BootstrapperProgressMonitor>();
            progressMonitor.IncrementProgress("Appsettings constructor");

            // After this line a second construction throws, even if a later step in this
            // constructor fails and instance stays null.
            instanceCreated = true;

            // Every sub-settings object created below is given this same service instance, so they
            // all read and write the same store.
            settingsService = Dependency.Resolve<ISettingsService>();
            searchUrlUtility = new SearchUrlUtility();
            settingsUtility = new SettingsUtility(settingsService);

            // The seven sub-settings objects are assigned only here and exposed through get-only
            // properties, so they are never replaced for the life of the instance.
            MainViewSettings = new MainViewSettings(settingsService);
            LaunchPadSettings = new LaunchPadSettings(settingsService);
            EnterpriseSettings = new EnterpriseSettings(settingsService);
            DeviceConfigurationSettings = new DeviceConfigurationSettings(settingsService);
            UrlRulesSetting = new UrlRulesSetting(settingsService);
            MenuCustomizationSettings = new MenuCustomizationSettings(settingsService);
            DataDeletionSettings = new DataDeletionSettings(settingsService);

            // The subscription receives SettingChangeEventArgs and UserRoleChangedEvent. The
            // sub-settings must already exist by now, because the handlers read them.
            Dependency.Resolve<IMessenger>().Subscribe(this);

            // A second progress step marks the end of construction, so the monitor counts two
            // steps for this constructor.
            progressMonitor.IncrementProgress("Leaving Appsettings constructor");
        }

        /// <summary>
        /// Double-checked lock: the outer null test avoids taking the lock on every read, and the
        /// inner test stops two threads from racing into the constructor.
        /// </summary>
        public static AppSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceCreateLock)
                    {
                        if (instance == null)
                        {
                            // If the constructor throws, instance stays null and the exception
                            // reaches the caller. The next read tries again and then fails on
                            // instanceCreated if that flag was already set.
                            instance = new AppSettings();
                        }
                    }
                }

                // Once assigned, every later read returns the same object without taking the lock.
                return instance;
            }
        }

        /// <summary>
        /// The static guard makes repeat calls no-ops for the life of the process. Without it,
        /// languages would get duplicate entries and the options would be registered twice.
        /// </summary>
        public void Initialize()
        {
            // Checked without a lock, so two threads that call Initialize at the same moment may
            // both get past this test.
            if (userOptionsInitialized)
            {
                return;
            }

            // Set before any work is done, so an exception further down still prevents a second
            // run.
            userOptionsInitialized = true;

            // MinValue is the default returned when no date is stored. FirstRun is therefore true
            // only in the process that stamps the date.
            if (FirstRunDate == DateTime.MinValue)
            {
                // FirstRun is an in-memory property, so after a restart it reads false even though
                // the date stays stored.
                FirstRun = true;
                // Stored as UTC. From now on FirstRunDate no longer equals MinValue, and later
                // starts skip this branch.
                FirstRunDate = DateTime.UtcNow;
            }

            // Keys are copied in dictionary order, so the empty key (use the phone's language)
            // heads the list.
            foreach (KeyValuePair<string, string> pair in languageTitles)
            {
                // languages supplies the items of the Language option built in
                // ConfigureUserOptionsAsync, so it must be filled before the Task.Run below starts
                // that build.
                languages.Add(pair.Key);
            }

            // Only the passcode keys are registered here. The passcode itself goes to Sensitive
            // storage, matching the setter's StorageLocation.
            var exportableSettingRegistry = Dependency.Resolve<IExportableSettingRegistry>();
            // The required flag is a plain bool kept in Local storage, unlike the passcode string
            // registered next.
            exportableSettingRegistry.Register(LaunchPasscodeRequiredKey, typeof(bool), StorageLocation.Local);
            exportableSettingRegistry.Register(LaunchPasscodeKey, typeof(string), StorageLocation.Sensitive);

            // The options are built on a thread-pool thread and not awaited, so Initialize returns
            // before the options screens exist. Failures are logged by
            // ConfigureUserOptionsSafelyAsync, not thrown.
            Task.Run(async () =>
            {
                // Resolved inside the task, so the options service has to be registered by the
                // time the pool thread runs, not when Initialize is called.
                var userOptionsService = Dependency.Resolve<IUserOptionsService>();
                // UserRoles returns Administrator and User together, so this first build includes
                // every admin-only option.
                await ConfigureUserOptionsSafelyAsync(userOptionsService, UserRoles).ConfigureAwait(false);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The setting name is raised as the property name. Properties whose key string differs
        /// from their name, e.g. SystemTrayAlwaysVisible_ExceptFullscreen, are notified under the
        /// key.
        /// </summary>
        Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            // The setting name doubles as the property name, so the string is raised unchanged.
            string settingName = message.SettingName;
            OnPropertyChanged(settingName);
            // This runs after OnPropertyChanged, so option refresh handlers see listeners already
            // updated.
            HandleSettingChanged(settingName);
            // All work above runs on the publishing thread before the completed task is returned.
            return Task.CompletedTask;
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public MainViewSettings MainViewSettings { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public LaunchPadSettings LaunchPadSettings { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public EnterpriseSettings EnterpriseSettings { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public DeviceConfigurationSettings DeviceConfigurationSettings { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public UrlRulesSetting UrlRulesSetting { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public MenuCustomizationSettings MenuCustomizationSettings { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public DataDeletionSettings DataDeletionSettings { get; }

        /// <summary>
        /// Resolved lazily on first use instead of in the constructor.
        /// </summary>
        private ILog Log
        {
            // There is no lock, so concurrent first reads may each call Resolve and the last
            // assignment wins.
            get
            {
                if (log_UseProperty == null)
                {
                    log_UseProperty = Dependency.Resolve<ILog>();
                }

                return log_UseProperty;
            }
        }

        /// <summary>
        /// Resolved on every access and never cached, unlike Log.
        /// </summary>
        private IDialogService DialogService
        {
            get { return Dependency.Resolve<IDialogService>(); }
        }

        /// <summary>
        /// Also resolved on every access, so each read reflects whatever the container returns at
        /// that moment.
        /// </summary>
        private INavigationService NavigationService
        {
            get { return Dependency.Resolve<INavigationService>(); }
        }

        /// <summary>
        /// Several static defaults below read this while the type is initialised, so for those
        /// fields the deployment value is fixed at that point.
        /// </summary>
        private static bool IndustrialBrowser
        {
            get { return DeploymentConfiguration.Industrial; }
        }

        /// <summary>
        /// A stored value of the wrong type is deleted and the default returned, so one bad entry
        /// cannot keep failing on every read.
        /// </summary>
        private T GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(string key, T defaultValue)
        {
            // A thin wrapper so that the enum, list and dictionary properties below can use the
            // delete-on-bad-type read with a short call.
            return settingsUtility.GetSettingAndRemoveIfInvalidCastExceptionThrown(key, defaultValue);
        }

        /// <summary>
        /// The same key is also used by the Delete Data On Exit option on the Privacy page.
        /// </summary>
        public const string DeleteDataOnExitKey = "DeleteDataOnExit";
        /// <summary>
        /// This is mutable and internal, so other classes may change the default that every unsaved
        /// read falls back to.
        /// </summary>
        internal static bool deleteDataOnExitDefaultValue = false;

        public bool DeleteDataOnExit
        {
            // The default field is read on every call, so a change to deleteDataOnExitDefaultValue
            // affects every later read of an unsaved key.
            get { return settingsService.GetSetting(DeleteDataOnExitKey, deleteDataOnExitDefaultValue); }
            // Private, so other classes cannot write it through this property. The options page
            // works with DeleteDataOnExitKey instead.
            private set { settingsService.SetSetting(DeleteDataOnExitKey, value); }
        }
		
        #region Don't Save Passwords

        /// <summary>
        /// Also the key of the Save Passwords option, which is added only for the admin role.
        /// </summary>
        public const string SavePasswordsKey = "SavePasswords";

        /// <summary>
        /// The default depends on the deployment and is fixed once, when the type is initialised.
        /// </summary>
        private static bool savePasswordsDefaultValue = !IndustrialBrowser;

        /// <summary>
        /// Defaults to true for a standard build and false for the industrial build, until a value
        /// is stored.
        /// </summary>
        public bool SavePasswords
        {
            get
            { 
                return settingsService.GetSetting(SavePasswordsKey, savePasswordsDefaultValue); 
            }
            private set 
            { 
                settingsService.SetSetting(SavePasswordsKey, value); 
            }
        }

        #endregion

        #region UserAgreedToReview

        /// <summary>
        /// The stored key ends in Key, so a change to this setting is raised as PropertyChanged
        /// under UserAgreedToReviewKey and not under the property name.
        /// </summary>
        public const string UserAgreedToReviewKey = "UserAgreedToReviewKey";

        private static bool userAgreedToReviewDefaultValue = false;

        /// <summary>
        /// Defaults to false until a value is written through the public setter.
        /// </summary>
        public bool UserAgreedToReview
        {
            get { return settingsService.GetSetting(UserAgreedToReviewKey, userAgreedToReviewDefaultValue); }
            set { settingsService.SetSetting(UserAgreedToReviewKey, value); }
        }

        #endregion

        #region OldOSVersionWarningShown

        /// <summary>
        /// The suffix is part of the key. Changing it makes every install read the default false
        /// again, so the warning shows once more.
        /// </summary>
        public const string OldOSVersionWarningShownKey = "OldOSVersionWarningShown_8_10_14157_200";

        private static bool oldOSVersionWarningShownDefaultValue = false;

        /// <summary>
        /// False until set. A reset of every install depends only on the key string above, not on
        /// this property.
        /// </summary>
        public bool OldOSVersionWarningShown
        {
            get { return settingsService.GetSetting(OldOSVersionWarningShownKey, oldOSVersionWarningShownDefaultValue); }
            set { settingsService.SetSetting(OldOSVersionWarningShownKey, value); }
        }

        #endregion OldOSVersionWarningShown

        #region SystemTrayAlwaysVisible

        /// <summary>
		/// Gets or sets whether or not the System Tray should always be visible
		/// </summary>
		public const string SystemTrayAlwaysVisibleKey = "SystemTrayAlwaysVisible";

		/// <summary>
		/// Defaults to true, so the tray is shown until a value is stored.
		/// </summary>
		private static bool systemTrayAlwaysVisibleDefaultValue = true;
		/// <summary>
		/// The Advanced page's option uses the same key, and a change to it runs the action that
		/// enables or disables the except-fullscreen option.
		/// </summary>
		public bool SystemTrayAlwaysVisible
        {
			get 
            {
				return settingsService.GetSetting(SystemTrayAlwaysVisibleKey, systemTrayAlwaysVisibleDefaultValue);
			}
			private set 
            {
				settingsService.SetSetting(SystemTrayAlwaysVisibleKey, value);
			}
		}

		/// <summary>
		/// The stored key differs from the property name, so change notifications for this setting
		/// carry this string.
		/// </summary>
		public const string SystemTrayAlwaysVisible_ExceptFullscreenKey = "SystemTrayVisible_ExceptFullscreen";

		/// <summary>
		/// True for standard builds and false for industrial builds, fixed when the type is
		/// initialised.
		/// </summary>
		private static bool systemTrayAlwaysVisible_ExceptFullscreenDefaultValue = !IndustrialBrowser;

		/// <summary>
		/// Internal setter, so code in this assembly can change it outside the options page.
		/// </summary>
		public bool SystemTrayAlwaysVisible_ExceptFullscreen
        {
			get 
            {
				return settingsService.GetSetting(SystemTrayAlwaysVisible_ExceptFullscreenKey, systemTrayAlwaysVisible_ExceptFullscreenDefaultValue);
			}
			internal set 
            {
				settingsService.SetSetting(SystemTrayAlwaysVisible_ExceptFullscreenKey, value);
			}
		}

		#endregion

		#region ConfirmAppClose

        /// <summary>
        /// Private, so other classes refer to this setting only through the ConfirmAppClose
        /// property.
        /// </summary>
        private const string ConfirmAppCloseKey = "ConfirmAppClose";

        private static bool confirmAppCloseDefaultValue = true;
        
		/// <summary>
		/// Defaults to true until a value is stored.
		/// </summary>
		public bool ConfirmAppClose
		{
            get { return settingsService.GetSetting(ConfirmAppCloseKey, confirmAppCloseDefaultValue); }
            set { settingsService.SetSetting(ConfirmAppCloseKey, value); }
		}

		#endregion

        /// <summary>
        /// The key ends in Key, so a RunCount change is raised under RunCountKey and does not match
        /// the property name.
        /// </summary>
        public const string RunCountKey = "RunCountKey";

        private static int runCountDefaultValue = 0;

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public int RunCount
        {
            // Starts at 0 on a fresh install. The property only stores a number and does not
            // increment it.
            get { return settingsService.GetSetting(RunCountKey, runCountDefaultValue); }
            set { settingsService.SetSetting(RunCountKey, value); }
        }

		/// <summary>
		/// Also the key of the homepage option. HandleSaveSearchProvider uses it to find that
		/// option so it can refresh it.
		/// </summary>
		internal const string HomePageUrlKey = "HomePageUrl";

		public string HomePageUrl
		{
			get
            {
                // With nothing stored, the homepage follows the current search provider on every
                // read. Only a saved value pins it.
                string defaultValue = (SearchProvider != SearchProvider.None) ? GetSearchHomepageForSearchProvider() : WellKnownUrls.BlankPageUrl;
				return settingsService.GetSetting(HomePageUrlKey, defaultValue);
			}
			set
            {
				// The value is written as given. The homepage option's save handler trims and
				// normalises the URL before it reaches here.
				settingsService.SetSetting(HomePageUrlKey, value);
			}
		}

        /// <summary>
        /// Cached after the first read of HomepageUrlResolved.
        /// </summary>
        private IHomepageResolver homepageResolver;

	    public string HomepageUrlResolved
	    {
            // Resolves the resolver on first use and keeps it. The URL it returns comes from the
            // resolver and may differ from the stored HomePageUrl.
            get { return (homepageResolver = homepageResolver ?? Dependency.Resolve<IHomepageResolver>()).HomePageUrl; }
	    }

	    private string GetSearchHomepageForSearchProvider()
        {
            // Reads SearchProvider on each call, so the result follows the current provider.
            return searchUrlUtility.GetSearchHomepageForSearchProvider(SearchProvider);
        }

        #region LockOrientation

        /// <summary>
        /// Public, so other classes can use it to tell whether the lock is set in storage.
        /// </summary>
        public const string LockOrientationKey = "LockOrientation";

        private static bool lockOrientationDefaultValue = false;

        [Obfuscation(Exclude = true, Feature = "renaming")]
		public bool LockOrientation
		{
			// Defaults to false, meaning orientation is not locked until something writes it.
			get { return settingsService.GetSetting(LockOrientationKey, lockOrientationDefaultValue); }
			// Transient storage applies to this write only. Reads go through the default location
			// of GetSetting.
			set { settingsService.SetSetting(LockOrientationKey, value, StorageLocation.Transient); }
		}

        #endregion

        #region LockedOrientation

        /// <summary>
        /// Private, so other classes reach the locked orientation only through the property below.
        /// </summary>
        private const string LockedOrientationKey = "LockedOrientation";

        /// <summary>
        /// Null means no orientation has been stored for the lock.
        /// </summary>
        private static ScreenOrientation? lockedOrientationDefaultValue = null;

		/// <summary>
		/// Written to Transient storage, like the other orientation lock values in this group.
		/// </summary>
		public ScreenOrientation? LockedOrientation
		{
			get { return settingsService.GetSetting<ScreenOrientation?>(LockedOrientationKey, lockedOrientationDefaultValue); }
			set {  settingsService.SetSetting<ScreenOrientation?>(LockedOrientationKey, value, StorageLocation.Transient); }
		}

		#endregion

		#region UserLockedOrientation

        /// <summary>
        /// Kept apart from LockedOrientationKey, so the user's choice and the lock in effect can
        /// hold different values.
        /// </summary>
        public const string UserLockedOrientationKey = "UserLockedOrientation";

        private static ScreenOrientation? userLockedOrientationDefaultValue = null;

        /// <summary>
        /// Null until the user locks an orientation.
        /// </summary>
        public ScreenOrientation? UserLockedOrientation
        {
			get { return settingsService.GetSetting<ScreenOrientation?>(UserLockedOrientationKey, userLockedOrientationDefaultValue); }
			set { settingsService.SetSetting<ScreenOrientation?>(UserLockedOrientationKey, value, StorageLocation.Transient); }
		}

		#endregion

        #region UserLockOrientation

        public const string UserLockOrientationKey = "UserLockOrientation";

        /// <summary>
        /// Nullable, so null (never chosen) can be told apart from an explicit false.
        /// </summary>
        private static bool? userLockOrientationDefaultValue = null;

        /// <summary>
        /// Transient write, like the other orientation values.
        /// </summary>
        public bool? UserLockOrientation
        {
			get { return settingsService.GetSetting<bool?>(UserLockOrientationKey, userLockOrientationDefaultValue); }
			set { settingsService.SetSetting<bool?>(UserLockOrientationKey, value, StorageLocation.Transient); }
		}

		#endregion

        #region ShowPictures

        /// <summary>
        /// The key ends in Key, so a change arrives as PropertyChanged under
        /// ShowImagesOnWebPagesKey. The Network page's Download Images option uses this key.
        /// </summary>
        private const string ShowImagesOnWebPagesKey = "ShowImagesOnWebPagesKey";

        private static bool showImagesOnWebPagesDefaultValue = true;

        /// <summary>
        /// Defaults to true, so images load until the user turns them off.
        /// </summary>
        public bool ShowImagesOnWebPages
        {
            get { return settingsService.GetSetting(ShowImagesOnWebPagesKey, showImagesOnWebPagesDefaultValue); }
            set { settingsService.SetSetting(ShowImagesOnWebPagesKey, value); }
        }

        #endregion ShowPictures

        #region AdBlocker

        internal const string AdBlockerEnabledKey = "AdBlockerEnabled";

        /// <summary>
        /// Readonly, unlike most defaults here, so other code cannot change it at run time.
        /// </summary>
        private static readonly bool adBlockerEnabledDefaultValue = true;

        /// <summary>
        /// Defaults to true. The matching option on the Network page is marked experimental.
        /// </summary>
        public bool AdBlockerEnabled
        {
            get { return settingsService.GetSetting(AdBlockerEnabledKey, adBlockerEnabledDefaultValue); }
            set { settingsService.SetSetting(AdBlockerEnabledKey, value); }
        }

        #endregion AdBlocker

        #region WebsitePreference

        private const string WebsitePreferenceKey = "WebsitePreference";
        /// <summary>
        /// Mobile is also the value returned once a stored value of the wrong type has been
        /// deleted.
        /// </summary>
        private static WebsitePreference websitePreferenceDefaultValue = WebsitePreference.Mobile;

        public WebsitePreference WebsitePreference
        {
            // Enums stored in an older form end up back at Mobile rather than throwing.
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(WebsitePreferenceKey, websitePreferenceDefaultValue); }
            // The setter stores the enum directly, without the type check that the getter applies.
            set { settingsService.SetSetting(WebsitePreferenceKey, value); }
        }

        #endregion WebsitePreference

        #region Privacy

        /// <summary>
        /// Public key. This setting and StartAppInPrivateBrowsingMode are stored under separate
        /// keys.
        /// </summary>
        public const string PrivateBrowsingEnabledKey = "PrivateBrowsingEnabled";

        /// <summary>
        /// False by default. The start-up preference is a separate setting,
        /// StartAppInPrivateBrowsingMode.
        /// </summary>
        private static bool privateBrowsingEnabledDefaultValue = false;

        /// <summary>
        /// Gets or sets whether to use private browsing
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public bool PrivateBrowsingEnabled
        {
            // Writes go to Transient storage, while StartAppInPrivateBrowsingMode is written to
            // default storage.
            get { return settingsService.GetSetting(PrivateBrowsingEnabledKey, privateBrowsingEnabledDefaultValue); }
            set { settingsService.SetSetting(PrivateBrowsingEnabledKey, value, StorageLocation.Transient); }
        }

        #endregion

        #region MaximumTabs
        /// <summary>
        /// The stored maximum overrides every build-type default below.
        /// </summary>
        public const string TabCountMaximumKey = "TabCountMaximum";
		/// <summary>
		/// Used by the getter for both Free and Trial builds.
		/// </summary>
		public const int TabCountForFreeApp = 6;
        public const int TabCountForTrialApp = 3;
		/// <summary>
		/// The value for purchased builds. It equals the free value, so both defaults are 6.
		/// </summary>
		public const int TabCountBaseForPurchasedApp = 6;

		private static int tabCountMaximumDefaultValue = TabCountBaseForPurchasedApp;

        /// <summary>
        /// Gets or sets the number of tabs allowed
        /// </summary>
        public int TabCountMaximum
        {
            // Free and Trial builds both default to TabCountForFreeApp (6); purchased builds
            // default to 6 as well. A stored value overrides either.
            get
            {
                int defaultValue;
                if (DeploymentConfiguration.Free || DeploymentConfiguration.Trial)
                {
                    defaultValue = TabCountForFreeApp;
                }
                else
                {
                    defaultValue = TabCountBaseForPurchasedApp;
                }

                // A stored value wins, so a count saved under one build type still applies after a
                // change of build type.
                return settingsService.GetSetting(TabCountMaximumKey, defaultValue);
            }
            // No range check: any int is stored as given, including zero or negative numbers.
            set { settingsService.SetSetting(TabCountMaximumKey, value); }
        }
        #endregion MaximumTabs

        #region Crash Handling
        /// <summary>
        /// Public key. This flag is held apart from LastSessionExitedCorrectlyFlagKey below.
        /// </summary>
        public const string LastSessionExitedCorrectlyKey = "LastSessionExitedCorrectly";

        /// <summary>
        /// False until something writes it, so a fresh install reads as if the last session did not
        /// end correctly.
        /// </summary>
        private static bool lastSessionExitedCorrectlyDefaultValue = false;

        /// <summary>
        /// Gets or sets whether the last session ended correctly flag
        /// </summary>
        public bool LastSessionExitedCorrectly
        {
            get { return settingsService.GetSetting(LastSessionExitedCorrectlyKey, lastSessionExitedCorrectlyDefaultValue); }
            // This copy is Transient. LastSessionExitedCorrectlyFlag below is kept in default
            // storage.
            set { settingsService.SetSetting(LastSessionExitedCorrectlyKey, value, StorageLocation.Transient); }
        }

        /// <summary>
        /// A second key, so this flag is kept in default storage while the property above is
        /// written as Transient.
        /// </summary>
        public const string LastSessionExitedCorrectlyFlagKey = "LastSessionExitedCorrectlyFlag";

        private static bool lastSessionExitedCorrectlyFlagDefaultValue = false;

        /// <summary>
        /// Defaults to false, like the transient copy above.
        /// </summary>
        public bool LastSessionExitedCorrectlyFlag
        {
            get { return settingsService.GetSetting(LastSessionExitedCorrectlyFlagKey, lastSessionExitedCorrectlyFlagDefaultValue); }
            set { settingsService.SetSetting(LastSessionExitedCorrectlyFlagKey, value); }
        }

		#endregion Crash Handling
		

		#region First Run

		/// <summary>
		/// Public key for the first-run timestamp.
		/// </summary>
		public const string FirstRunDateKey = "FirstRunDate";
		
		/// <summary>
		/// MinValue is the sentinel Initialize compares against to detect the first run.
		/// </summary>
		private static DateTime firstRunDateDefaultValue = DateTime.MinValue;
		
		public DateTime FirstRunDate
		{
			get
			{
				// Returns MinValue until Initialize has stamped a date.
				return settingsService.GetSetting(FirstRunDateKey, firstRunDateDefaultValue);
			}
			// Private. The stamp is written inside this class, by Initialize.
			private set
			{
				settingsService.SetSetting(FirstRunDateKey, value);
			}
		}

		/// <summary>
		/// Not stored. It stays false unless Initialize stamped the date during this process.
		/// </summary>
		public bool FirstRun { get; private set; }

		#endregion First Run
		
		/// <summary>
		/// Values are stored under TestForWiFiOrCellularKey. Renaming that key would discard what
		/// users already saved.
		/// </summary>
		public bool DontUseAdvancedProtocolHandling
		{
			get
			{
				// Reads the default skipPiratedCheckDefaultValue, which is false.
				return settingsService.GetSetting(TestForWiFiOrCellularKey, skipPiratedCheckDefaultValue);
			}
			set
			{
				settingsService.SetSetting(TestForWiFiOrCellularKey, value);
			}
		}
        /// <summary>
        /// This key string is stored for DontUseAdvancedProtocolHandling above.
        /// </summary>
        public const string TestForWiFiOrCellularKey = "TestForWiFiOrCellular";

		private static bool skipPiratedCheckDefaultValue = false;

		[Obfuscation(Exclude = true, Feature = "renaming")]
		public bool AllowPagesToKnowGeolocation  
		{
			// The key starts with a lowercase letter, so change notifications use a name that
			// differs in case from this property.
			get => settingsService.GetSetting(AllowPagesToKnowGeolocationKey, allowPagesToKnowGeolocationDefaultValue);
		    set => settingsService.SetSetting(AllowPagesToKnowGeolocationKey, value);
		}

		/// <summary>
		/// Also the key of the geolocation option on the Privacy page.
		/// </summary>
		public const string AllowPagesToKnowGeolocationKey = "allowPagesToKnowGeolocation";

		/// <summary>
		/// True by default, so geolocation is allowed until the user turns it off.
		/// </summary>
		private static bool allowPagesToKnowGeolocationDefaultValue = true;

        /// <summary>
        /// Reads always return Disabled and writes are discarded. MobilizerModeKey is never written
        /// by this property.
        /// </summary>
        public MobilizerMode MobilizerMode
        {
            get
            {
                // Obsolete feature
                return MobilizerMode.Disabled;
            }
            set
            {
                // Obsolete feature
            }
        }

        public const string MobilizerModeKey = "MobilizerModeKey";

		#region LaunchPad

		#region RestoreTabsAtStartup

		/// <summary>
		/// Also the key of the Restore Tabs option on the Privacy page.
		/// </summary>
		public const string RestoreTabsAtStartupKey = "RestoreTabsAtStartup";

		/// <summary>
		/// True by default, so tabs are restored at launch until turned off.
		/// </summary>
		private static bool restoreTabsAtStartupDefaultValue = true;

		/// <summary>
		/// Gets or sets whether the tabs from the previous session should be restored when the app is launched.
		/// </summary>
		public bool RestoreTabsAtStartup
		{
			get
			{
				return settingsService.GetSetting(RestoreTabsAtStartupKey, restoreTabsAtStartupDefaultValue);
			}
			// Private setter. The Privacy page option writes through RestoreTabsAtStartupKey
			// instead.
			private set
			{
				settingsService.SetSetting(RestoreTabsAtStartupKey, value);
			}
		}

		#endregion

		#endregion

		#region CloseTabGesture
		internal const string CloseTabGestureKey = "CloseTabGesture";

		/// <summary>
		/// DoubleTap is also the value returned once a stored value of the wrong type has been
		/// deleted.
		/// </summary>
		private static CloseTabGesture closeTabGestureDefaultValue = CloseTabGesture.DoubleTap;

		/// <summary>
		/// Internal, so only this assembly reads the gesture, and the setter is private.
		/// </summary>
		internal CloseTabGesture CloseTabGesture
		{
			get
			{
				// The Advanced page's Close Tab Gesture list writes this key.
				return GetSettingAndRemoveIfInvalidCastExceptionThrown(CloseTabGestureKey, closeTabGestureDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(CloseTabGestureKey, value);
			}
		}
        #endregion

		#region CloseButtonOnTab

		public const string ShowCloseButtonOnTabsKey = "ShowCloseButtonOnTabs";

        /// <summary>
        /// Defaults to true for standard builds and false for industrial builds.
        /// </summary>
        private static bool showCloseButtonOnTabsDefaultValue = !IndustrialBrowser;

		/// <summary>
		/// Gets or sets whether the close button should always be shown - or only for the active tab.
		/// </summary>
		public bool ShowCloseButtonOnTabs
		{
			get
			{
				return settingsService.GetSetting(ShowCloseButtonOnTabsKey, showCloseButtonOnTabsDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(ShowCloseButtonOnTabsKey, value);
			}
		}

		#endregion CloseButtonOnTab

		#region Misc

        /// <summary>
        /// Internal key for the time the last tab was closed.
        /// </summary>
        internal const string TabClosedTimeKey = "TabClosedTime";

        /// <summary>
        /// Null until a close time is stored.
        /// </summary>
        private static DateTime? tabClosedTimeDefaultValue = null;

        /// <summary>
        /// Used for determining whether a previously closed tab should be restored.
        /// </summary>
        internal DateTime? TabClosedTime
        {
            get
            {
                return settingsService.GetSetting(TabClosedTimeKey, tabClosedTimeDefaultValue);
            }
            set
            {
                // Written to Transient storage, like the other session values.
                settingsService.SetSetting(TabClosedTimeKey, value, StorageLocation.Transient);
            }
        }

	    /// <summary>
	    /// Also the key of the private-browsing start-up option, which is shown for every role.
	    /// </summary>
	    public const string StartAppInPrivateBrowsingModeKey = "StartAppInPrivateBrowsingMode";

        private static bool startAppInPrivateBrowsingModeDefaultValue = false;

        /// <summary>
        /// The private setter means the options page writes this setting through its key.
        /// </summary>
        public bool StartAppInPrivateBrowsingMode
        {
            get
            {
                return settingsService.GetSetting(StartAppInPrivateBrowsingModeKey, startAppInPrivateBrowsingModeDefaultValue);
            }
            private set
            {
                settingsService.SetSetting(StartAppInPrivateBrowsingModeKey, value);
            }
        }

		public const string ShakeToRefreshKey = "ShakeToRefresh";

        /// <summary>
        /// Defaults to true for standard builds and false for industrial builds.
        /// </summary>
        private static bool shakeToRefreshDefaultValue = !IndustrialBrowser;

        public bool ShakeToRefresh
        {
            get { return settingsService.GetSetting(ShakeToRefreshKey, shakeToRefreshDefaultValue); }
            private set { settingsService.SetSetting(ShakeToRefreshKey, value); }
        }

		/// <summary>
		/// Public key under which the app's file version is kept.
		/// </summary>
		public const string AppAssemblyFileVersionKey = "AppAssemblyFileVersion";

	    /// <summary>
	    /// Null until a version is stored, so callers can tell a first store apart from a changed
	    /// version.
	    /// </summary>
	    private static string appAssemblyFileVersionDefaultValue = null;

	    public string AppAssemblyFileVersion
        {
            get { return settingsService.GetSetting(AppAssemblyFileVersionKey, appAssemblyFileVersionDefaultValue); }
            set { settingsService.SetSetting(AppAssemblyFileVersionKey, value); }
        }
        #endregion Misc

        #region Downloads

        /// <summary>
        /// The stored key says Downloads while the constant name says Downloading. The string value
        /// is what is stored.
        /// </summary>
        public const string AllowDownloadingOverCellularNetworkKey = "AllowDownloadsOverCellularNetwork";

        /// <summary>
        /// True by default, so cellular downloads are allowed until turned off.
        /// </summary>
        private static bool allowDownloadingOverCellularNetworkDefaultValue = true;

        public bool AllowDownloadingOverCellularNetwork
        {
            get { return settingsService.GetSetting(AllowDownloadingOverCellularNetworkKey, allowDownloadingOverCellularNetworkDefaultValue); }
            private set { settingsService.SetSetting(AllowDownloadingOverCellularNetworkKey, value); }
        }

        #endregion Downloads

        #region SearchProvider

        /// <summary>
        /// Also the key of the search provider option. SearchProvider reads it with TryGetSetting
        /// rather than GetSetting.
        /// </summary>
        public const string SearchProviderKey = "SearchProvider";

        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        public enum DialogDisplayState
        {
            /// <summary>
            /// Hide is 0 and therefore default(DialogDisplayState). A DialogInfo whose state was
            /// never set counts as hidden in ShouldShowDialog.
            /// </summary>
            Hide = 0,
            Show = 1
        }

        /// <summary>
        /// Every SearchProvider value, copied into the options list when the screens are built.
        /// </summary>
        private readonly IEnumerable<SearchProvider> searchProviders = EnumToListConverter.CreateEnumValueList<SearchProvider>();

		// Note: We are setting the default value for search provider on first run of the app only to allow backwards capatibility with
		//       old builds that hard coded Bing as the default
		private static bool searchProviderDefaultValueInitialized = false;

	    /// <summary>
	    /// The default is computed once at type initialisation and then recomputed on the first
	    /// SearchProvider read.
	    /// </summary>
	    private static SearchProvider searchProviderDefaultValue = SearchProviderDefaultDeterminer.GetDefaultSearchProvider();

        internal static void InitializeSearchProviderDefaultValue()
        {
            // Does not set searchProviderDefaultValueInitialized, so if that flag is still false,
            // the next SearchProvider read computes the default again.
            searchProviderDefaultValue = SearchProviderDefaultDeterminer.GetDefaultSearchProvider();
        }

	    public SearchProvider SearchProvider
	    {
		    get
		    {
			    // Without a lock, two threads may both recompute the default. Both store the same
			    // result, so the value stays consistent.
			    if (!searchProviderDefaultValueInitialized)
			    {
				    // The flag is static, so after one instance has read the provider, later reads
				    // skip this step.
				    InitializeSearchProviderDefaultValue();
				    searchProviderDefaultValueInitialized = true;
			    }

			    const string key = SearchProviderKey;

			    // An unboxing cast only succeeds when the stored object is exactly this enum.
			    // Anything else is removed so that the next read is clean.
			    if (settingsService.TryGetSetting(key, out object value))
			    {
				    try
				    {
					    return (SearchProvider) value;
				    }
				    catch (InvalidCastException)
				    {
					    // The bad value is removed before falling back, so the next read finds
					    // nothing stored and goes straight to the default.
					    settingsService.RemoveSetting(key);
					    // Fall through 
				    }
			    }

			    // Reached when nothing is stored or after a bad value was removed.
			    return searchProviderDefaultValue;
		    }
		    // Private: callers change the provider through the options screen, which also adjusts
		    // the homepage.
		    private set => settingsService.SetSetting(SearchProviderKey, value);
	    }

	    #endregion SearchProvider

		#region Licensing

		/// <summary>
		/// Public key for the licence type.
		/// </summary>
		public const string AppLicenseTypeKey = "AppLicenseType";

		/// <summary>
		/// Unknown is returned until a licence type is stored, or after a value of the wrong type
		/// was deleted.
		/// </summary>
		private static AppLicenseType appLicenseTypeDefaultValue = AppLicenseType.Unknown;

		public AppLicenseType AppLicenseType
		{
			// A stored value of the wrong type is removed and Unknown is returned.
			get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(AppLicenseTypeKey, appLicenseTypeDefaultValue); }
			set { settingsService.SetSetting(AppLicenseTypeKey, value); }
		}

		#endregion Licensing

		#region Theme

		public const string ThemeKey = "Theme";

		/// <summary>
		/// Null until Theme is first read. After that it holds the attached theme object whose
		/// changes publish messages.
		/// </summary>
		private Theme cachedTheme;
		/// <summary>
		/// This is true while cachedTheme is an unsaved new Theme(). A theme stored later replaces
		/// it on the next read.
		/// </summary>
		private bool usingDefaultCacheTheme = false;
		private bool attachedTheme;
		/// <summary>
		/// Guards each swap of cachedTheme and usingDefaultCacheTheme.
		/// </summary>
		private readonly object cachedThemeLock = new object();

		public Theme Theme
		{
			get
			{
                // The unlocked test keeps the common path lock-free. It is repeated inside the
                // lock so only one thread swaps the theme.
                if (usingDefaultCacheTheme)
                {
                    lock (cachedThemeLock)
                    {
						// Both conditions are checked again under the lock, because another thread
						// may have swapped the theme between the outer test and taking the lock.
						if (usingDefaultCacheTheme && settingsService.ContainsSetting<Theme>(ThemeKey))
						{
							// Attach to new theme
							var oldTheme = cachedTheme;
							// A null default is passed because ContainsSetting has just confirmed
							// that a value exists.
							cachedTheme = settingsService.GetSetting<Theme>(ThemeKey, null);
							// The old default's change handler must be detached, or edits to a
							// discarded theme would still publish messages.
							AttachTheme(oldTheme, cachedTheme);
							// Cleared after the swap, so later reads skip this block.
							usingDefaultCacheTheme = false;
						}
                    }
                }
                
                // Reached on the first read, or when no theme has been cached yet.
                if (cachedTheme == null)
				{
					lock (cachedThemeLock)
					{
						if (cachedTheme == null)
						{
							// A stored null counts the same as no stored theme.
							if (!settingsService.TryGetSetting(ThemeKey, out cachedTheme) || cachedTheme == null)
							{
								// Marks the cache as an unsaved default, so the first block above
								// swaps it out once a theme is stored.
								usingDefaultCacheTheme = true;
								cachedTheme = new Theme();
							}

							// A null old theme means only the new handler is attached.
							AttachTheme(null, cachedTheme);
						}
					}
				}

				// May be an unsaved default Theme, which SaveTheme() or the setter can later
				// persist.
				return cachedTheme;
			}
			// Private. Outside code saves through SaveTheme(Theme) or SaveTheme(), and the options
			// page uses the first.
			private set
			{
				lock (cachedThemeLock)
				{
					// Cache and handlers change only on a successful store, so a failed write
					// leaves the current theme in effect.
					SetSettingResult result = settingsService.SetSetting(ThemeKey, value);
					// On any other result the cache and the handlers stay as they were.
					if (result == SetSettingResult.Success)
					{
						Theme oldTheme = cachedTheme;
						cachedTheme = value;
						usingDefaultCacheTheme = false;
						// Detaches the previous theme before attaching the new one, so only the
						// current theme raises changes.
						AttachTheme(oldTheme, value);
					}
				}
			}
		}

		private void HandleThemePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// Passes the current Theme rather than the sender. AttachTheme keeps the attached
			// theme and the cache the same object.
			HandleThemePropertyChanged(Theme, args.PropertyName);
		}

		private void AttachTheme(Theme oldTheme, Theme newTheme)
		{
			if (oldTheme != null)
			{
				oldTheme.PropertyChanged -= HandleThemePropertyChanged;
			}

			if (newTheme != null)
			{
				// Removing first means repeat attachment to the same theme never subscribes the
				// handler twice.
				newTheme.PropertyChanged -= HandleThemePropertyChanged;
				newTheme.PropertyChanged += HandleThemePropertyChanged;
			}
		}

		/// <summary>
		/// Exceptions from the setter become a Failed result, so the options screen reports them
		/// instead of crashing.
		/// </summary>
		private Task<SaveOptionResult> SaveTheme(Theme theme)
		{
			try
			{
				// Runs the private setter, so the cache and handlers change only if the store
				// succeeded.
				Theme = theme;
				return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Success, null));
			}
			catch (Exception exc)
			{
				// The theme's string form is appended to the log message.
				Log.Error("Error raised when trying to save theme. " + theme, exc);
				return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.Failed, exc));
			}
		}

		/// <summary>
		/// Writes the cached theme back, e.g. after its properties were changed in place.
		/// </summary>
		internal void SaveTheme()
		{
			// Reads Theme first, so on a fresh install an unsaved default is created and then
			// stored. The cache flag is not touched here, so the next read may swap in the stored
			// object.
			settingsService.SetSetting(ThemeKey, Theme);
		}

		private void HandleThemePropertyChanged(Theme theme, string propertyName)
		{
			try
			{
				// The publish is not awaited, so only synchronous exceptions are caught here. The
				// themer below runs either way.
				Messenger.PublishAsync(new ThemePropertyChangedMessage(this, propertyName, theme));
			}
			catch (Exception exc)
			{
				Log.Error("Error raised in HandleThemePropertyChanged. " + theme, exc);
			}

			// A new themer is created on each property change, and it applies the whole theme
			// rather than the one property.
			var themer = new AppResourcesThemer();
			themer.ApplyTheme();
		}

		#endregion Theme

		#region WebPageTextSize

		public const string WebPageTextSizeKey = "WebPageTextSize";

		/// <summary>
		/// A scale of 1.0 by default. The option on the Appearance page bounds it from 0.3 to 2.5.
		/// </summary>
		private static double webPageTextSizeDefaultValue = 1.0;

		public double WebPageTextSize
		{
			get { return settingsService.GetSetting(WebPageTextSizeKey, webPageTextSizeDefaultValue); }
			// Private setter. Changes come through the text size option's key.
			private set { settingsService.SetSetting(WebPageTextSizeKey, value); }
		}

		#endregion WebPageTextSize

		#region IAPs

		/// <summary>
		/// Public key for the list of purchased add-in ids.
		/// </summary>
		public const string AddInsPurchasedKey = "AddInsPurchased";

        internal const string LaunchpadTilesRemovedKey = "LaunchpadTilesRemoved";

        private readonly object addInsLock = new object();

		/// <summary>
		/// Shared by every read of an unsaved key. The getter copies it, so this list itself stays
		/// empty.
		/// </summary>
		private static readonly List<string> addInsPurchasedDefaultValue = new List<string>();

        private static readonly List<string> launchpadTilesRemovedDefaultValue = new List<string>();

        public List<string> AddInsPurchased
        {
            get
            {
                // Returns a copy, so edits by callers never reach the stored list or the shared
                // static default. Changes must be written back.
                return settingsService.GetSetting(AddInsPurchasedKey, addInsPurchasedDefaultValue).ToList();
            }
            private set
            {
                settingsService.SetSetting(AddInsPurchasedKey, value);
            }
        }

        /// <summary>
        /// Null ids are rejected. An id already present causes no write.
        /// </summary>
        public void SavePurchasedAddInId(string addInId)
        {
            // Only null is rejected. An empty string is accepted as an id.
            AssertArg.IsNotNull(addInId, "addInId");

            // A copy, so adding to it changes nothing until it is written back below.
            var addIns = AddInsPurchased;

            // For example, with ["a"] stored, saving "a" returns here without a write, while
            // saving "b" stores ["a","b"].
            if (addIns.Contains(addInId))
            {
                return;
            }

            addIns.Add(addInId);

            // Writes the whole list back under the key.
            settingsService.SetSetting(AddInsPurchasedKey, addIns);
        }

        public bool IsAddInPurchased(string addInId)
        {
            // Copies the stored list on each call, so each check reads storage afresh.
            return AddInsPurchased.Contains(addInId);
        }

        /// <summary>
        /// Duplicates, both against stored ids and within addInIds, are skipped. The list is
        /// written once even when nothing new was added.
        /// </summary>
        public void SavePurchasedAddInIds(IEnumerable<string> addInIds)
        {
            AssertArg.IsNotNull(addInIds, "addInIds");

            // For example, with ["a"] stored and input ["a","b","b"], the list written is
            // ["a","b"].
            var addIns = AddInsPurchased;

            foreach (string addInId in addInIds)
            {
                if (!addIns.Contains(addInId))
                {
                    addIns.Add(addInId);
                }
            }

            // The write happens after the loop, so ids are saved together in one store.
            settingsService.SetSetting(AddInsPurchasedKey, addIns);
        }

        internal List<string> LaunchpadTilesRemoved
        {
            get
            {
                // A copy, as with AddInsPurchased. The setter must be used to persist changes.
                return settingsService.GetSetting(LaunchpadTilesRemovedKey, launchpadTilesRemovedDefaultValue).ToList();
            }
            private set
            {
                settingsService.SetSetting(LaunchpadTilesRemovedKey, value);
            }
        }

        internal void RegisterDeletedPageTile(string tileId)
        {
            // A copy of the stored list.
            var tiles = LaunchpadTilesRemoved;

            // A tile already registered causes no write.
            if (tiles.Contains(tileId))
            {
                return;
            }

            tiles.Add(tileId);
            // Goes through the private setter, which stores the list as a whole.
            LaunchpadTilesRemoved = tiles;
        }

        /// <summary>
        /// Returns false, with no write, when the tile was not registered.
        /// </summary>
        internal bool UnregisterDeletedPageTile(string tileId)
        {
            var tiles = LaunchpadTilesRemoved;
            // List.Remove takes out only the first matching entry.
            bool result = tiles.Remove(tileId);

            if (result)
            {
                LaunchpadTilesRemoved = tiles;
            }

            return result;
        }

		#endregion IAPs

		#region Dimmer

		public const string DimmerEnabledKey = "DimmerEnabled";

		/// <summary>
		/// Dimmer is off by default.
		/// </summary>
		private static bool dimmerEnabledDefaultValue = false;

	    [Obfuscation(Exclude = true, Feature = "renaming")]
		public bool DimmerEnabled
		{
			get { return settingsService.GetSetting(DimmerEnabledKey, dimmerEnabledDefaultValue); }
			// Writes go to Transient storage, while the dimmer level below is written to default
			// storage.
			set { settingsService.SetSetting(DimmerEnabledKey, value, StorageLocation.Transient); }
		}

		public const string DimmerLevelKey = "DimmerLevel";

	    /// <summary>
	    /// 0.7 is shown as 70 on the 10 to 90 slider on the Appearance page.
	    /// </summary>
	    private static float dimmerLevelDefaultValue = 0.7f;

	    [Obfuscation(Exclude = true, Feature = "renaming")]
		public float DimmerLevel
		{
			get { return settingsService.GetSetting(DimmerLevelKey, dimmerLevelDefaultValue); }
			// The change is raised under the key name, which matches the property name.
			private set
			{
				settingsService.SetSetting(DimmerLevelKey, value);
				OnPropertyChanged(DimmerLevelKey);
			}
		}

		#endregion Dimmer

		#region ShowLaunchPadAtStartup

		public const string ShowLaunchPadAtStartupKey = "ShowLaunchPadAtStartup";

        /// <summary>
        /// Defaults to true only for the industrial build.
        /// </summary>
        private static readonly bool showLaunchPadAtStartupDefaultValue = IndustrialBrowser;

		/// <summary>
		/// The Advanced page's admin option writes this key.
		/// </summary>
		public bool ShowLaunchPadAtStartup
		{
			get { return settingsService.GetSetting(ShowLaunchPadAtStartupKey, showLaunchPadAtStartupDefaultValue); }
			private set { settingsService.SetSetting(ShowLaunchPadAtStartupKey, value); }
		}

        #endregion ShowLaunchPadAtStartup

        #region CloudDevice

        /// <summary>
        /// Public key for the cloud device update flag.
        /// </summary>
        public const string CloudDeviceUpdateSentKey = "CloudDeviceUpdateSent";

        /// <summary>
        /// False until something records that the update was sent.
        /// </summary>
        private static bool cloudDeviceUpdateSentDefaultValue = false;

        public bool CloudDeviceUpdateSent
        {
            get { return settingsService.GetSetting(CloudDeviceUpdateSentKey, cloudDeviceUpdateSentDefaultValue); }
            set { settingsService.SetSetting(CloudDeviceUpdateSentKey, value); }
        }

        public const string AwaitingFriendInstallUpgradeKey = "AwaitingFriendInstallUpgrade";

        /// <summary>
        /// False by default.
        /// </summary>
        private static bool awaitingFriendInstallUpgradeDefaultValue = false;

        public bool AwaitingFriendInstallUpgrade
        {
            get { return settingsService.GetSetting(AwaitingFriendInstallUpgradeKey, awaitingFriendInstallUpgradeDefaultValue); }
            set { settingsService.SetSetting(AwaitingFriendInstallUpgradeKey, value); }
        }

        public const string PushNotificationRegistrationIdKey = "PushNotificationRegistrationId";

        /// <summary>
        /// Null until a registration id is stored.
        /// </summary>
        private static string pushNotificationRegistrationIdDefaultValue = null;

        public string PushNotificationRegistrationId
        {
            get { return settingsService.GetSetting(PushNotificationRegistrationIdKey, pushNotificationRegistrationIdDefaultValue); }
            set { settingsService.SetSetting(PushNotificationRegistrationIdKey, value); }
        }
        #endregion CloudDevice

        #region CloseLastTabBehavior

        public const string CloseLastTabBehaviorKey = "CloseLastTabBehavior";

        /// <summary>
        /// ExitApp is also the value returned once a stored value of the wrong type has been
        /// deleted.
        /// </summary>
        private static CloseLastTabBehavior closeLastTabBehaviorDefaultValue = CloseLastTabBehavior.ExitApp;

        public CloseLastTabBehavior CloseLastTabBehavior
        {
            // The Advanced page's Close Last Tab list writes this key.
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(CloseLastTabBehaviorKey, closeLastTabBehaviorDefaultValue); }
            private set { settingsService.SetSetting(CloseLastTabBehaviorKey, value); }
        }

        #endregion CloseLastTabBehavior

        #region IsEmbeddedHtmlAppsInLaunchpadEnabled

        public const string ShowHtmlAppsInLaunchpadKey = "ShowHtmlAppsInLaunchpad";

        /// <summary>
        /// True by default.
        /// </summary>
        private static bool showHtmlAppsInLaunchpadDefaultValue = true;

        public bool ShowHtmlAppsInLaunchpad
        {
            get { return settingsService.GetSetting(ShowHtmlAppsInLaunchpadKey, showHtmlAppsInLaunchpadDefaultValue); }
            private set { settingsService.SetSetting(ShowHtmlAppsInLaunchpadKey, value); }
        }

        public const string ShowSponsorsInLaunchpadKey = "ShowSponsorsInLaunchpad";

        /// <summary>
        /// False by default.
        /// </summary>
        private static bool showSponsorsInLaunchpadDefaultValue = false;

        public bool ShowSponsorsInLaunchpad
        {
            get { return settingsService.GetSetting(ShowSponsorsInLaunchpadKey, showSponsorsInLaunchpadDefaultValue); }
            private set { settingsService.SetSetting(ShowSponsorsInLaunchpadKey, value); }
        }

		#endregion IsEmbeddedHtmlAppsInLaunchpadEnabled

		#region IViewVisibility

		/// <summary>
		/// Public key for the per-view visibility dictionary.
		/// </summary>
		public const string ViewVisibilitiesKey = "ViewVisibilities";

        private static readonly Dictionary<string, ViewVisibility> viewVisibilitiesDefaultValue = new Dictionary<string, ViewVisibility>();

        private Dictionary<string, ViewVisibility> ViewVisibilities
        {
            // Without a ToList copy, callers get the stored or default dictionary itself.
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(ViewVisibilitiesKey, viewVisibilitiesDefaultValue); }
            set { settingsService.SetSetting(ViewVisibilitiesKey, value); }
        }

        internal bool TryGetViewVisibility(string viewId, out ViewVisibility visibility)
        {
            // Returns false and a default visibility when the id has no entry.
            if (ViewVisibilities.TryGetValue(viewId, out visibility))
            {
                return true;
            }

            return false;
        }

        internal void SetViewVisibility(string viewId, ViewVisibility visibility)
        {
            // Receives the current value for the comparison below.
            ViewVisibility lastOption;

            // An unchanged visibility causes no write.
            if (ViewVisibilities.TryGetValue(viewId, out lastOption) && lastOption == visibility)
            {
                return;
            }

            var visibilities = ViewVisibilities;
            visibilities[viewId] = visibility;
            // Writes the whole dictionary back under the key.
            settingsService.SetSetting(ViewVisibilitiesKey, visibilities);
        }

		#endregion IViewVisibility

		#region TransferInfoDictionaryKey

		/// <summary>
		/// Internal key for the dictionary of downloads in progress.
		/// </summary>
		internal const string DownloadingFileDictionaryKey = "DownloadingFileDictionary";

	    private static readonly Dictionary<string, TransferInfo> downloadingFileDictionaryDefaultValue = new Dictionary<string, TransferInfo>();

        internal IDictionary<string, TransferInfo> DownloadingFileDictionary
        {
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(DownloadingFileDictionaryKey, downloadingFileDictionaryDefaultValue); }
            private set { settingsService.SetSetting(DownloadingFileDictionaryKey, value); }
        }

	    internal void SaveDownloadingFileDictionary()
	    {
            // Storing a fresh copy makes entries that were changed in place get persisted under
            // the key.
            DownloadingFileDictionary = new Dictionary<string, TransferInfo>(DownloadingFileDictionary);
        }

		#endregion TransferInfoDictionaryKey

        #region LaunchPasscode

        internal const string LaunchPasscodeRequiredKey = "LaunchPasscodeRequired";

        /// <summary>
        /// Internal and mutable, so other code in this assembly can change the default that unsaved
        /// reads fall back to.
        /// </summary>
        internal static bool launchPasscodeRequiredDefaultValue = false;
        
        internal bool LaunchPasscodeRequired
        {
            get { return settingsService.GetSetting(LaunchPasscodeRequiredKey, launchPasscodeRequiredDefaultValue); }
            set
            {
                // WindowSecure mirrors this value, so its change is raised only when the store
                // succeeded.
                if (settingsService.SetSetting(LaunchPasscodeRequiredKey, value) == SetSettingResult.Success)
                {
                    // "WindowSecure" is raised by name, because WindowSecure has no setter of its
                    // own.
                    OnPropertyChanged("WindowSecure");
                }
            }
        }

        internal bool WindowSecure
        {
            // Reads storage on each call through LaunchPasscodeRequired.
            get { return LaunchPasscodeRequired; }
        }

        internal const string LaunchPasscodeKey = "LaunchPasscode";

        /// <summary>
        /// Null until a passcode is stored.
        /// </summary>
        private static string launchPasscodeDefaultValue = null;

        internal string LaunchPasscode
        {
            get { return settingsService.GetSetting(LaunchPasscodeKey, launchPasscodeDefaultValue); }
            // Sensitive storage here matches the registration made in Initialize.
            set { settingsService.SetSetting(LaunchPasscodeKey, value, StorageLocation.Sensitive); }
        }

        public const string FingerprintReaderEnabledKey = "FingerprintReaderEnabled";

        /// <summary>
        /// Enabled by default. Internal and mutable, like the passcode default.
        /// </summary>
        internal static bool fingerprintReaderEnabledDefaultValue = true;

        public bool FingerprintReaderEnabled
        {
            get { return settingsService.GetSetting(FingerprintReaderEnabledKey, fingerprintReaderEnabledDefaultValue); }
            set { settingsService.SetSetting(FingerprintReaderEnabledKey, value); }
        }

        public const string FingerprintSensorAvailableKey = "FingerprintSensorAvailable";

        /// <summary>
        /// Null until a value is stored, so callers can tell "not yet known" apart from false.
        /// </summary>
        private static bool? fingerprintSensorAvailableDefaultValue = null;

        public bool? FingerprintSensorAvailable
        {
            get { return settingsService.GetSetting(FingerprintSensorAvailableKey, fingerprintSensorAvailableDefaultValue); }
            set { settingsService.SetSetting(FingerprintSensorAvailableKey, value); }
        }

        #endregion LaunchPasscode

        #region SwipeGesturesSettings

        public const string SwipeGestureBehaviorKey = "SwipeGestureBehavior";

		/// <summary>
		/// SwitchTabs is also the value returned once a stored value of the wrong type has been
		/// deleted.
		/// </summary>
		private static SwipeGestureBehavior swipeGestureBehaviorDefaultValue = SwipeGestureBehavior.SwitchTabs;

        internal SwipeGestureBehavior SwipeGestureBehavior
        {
			get
			{
				return GetSettingAndRemoveIfInvalidCastExceptionThrown(SwipeGestureBehaviorKey, swipeGestureBehaviorDefaultValue);
			}
			private set { settingsService.SetSetting(SwipeGestureBehaviorKey, value); }
        }

        internal const string SwipeGestureSensitivityKey = "SwipeGestureSensitivity";

        /// <summary>
        /// The default sensitivity is 0.5.
        /// </summary>
        private static double swipeGestureSensitivityDefaultValue = 0.5;
        
        internal double SwipeGestureSensitivity
        {
            get { return settingsService.GetSetting(SwipeGestureSensitivityKey, swipeGestureSensitivityDefaultValue); }
            private set { settingsService.SetSetting(SwipeGestureSensitivityKey, value); }
        }

        #endregion SwipeGesturesSettings

        #region AnalyticsSettings

        internal const string UserAgreesToSendAnalyticsKey = "UserAgreesToSendAnalytics";

        /// <summary>
        /// True by default, so analytics are sent until the user opts out.
        /// </summary>
        private static bool userAgreesToSendAnalyticsDefaultValue = true;

        internal bool UserAgreesToSendAnalytics
        {
            get { return settingsService.GetSetting(UserAgreesToSendAnalyticsKey, userAgreesToSendAnalyticsDefaultValue); }
            set { settingsService.SetSetting(UserAgreesToSendAnalyticsKey, value); }
        }

        #endregion AnalyticsSettings

        #region AppUpdated

        // Note: Intentionaly not saved in settings
	    internal bool AppUpdated { get; set; }

	    #endregion AppUpdated

        #region DeveloperSettings

        internal const string LastDeveloperPasscodeAttemptKey = "LastDeveloperPasscodeAttempt";

        /// <summary>
        /// An empty string rather than null, so callers can compare without a null test.
        /// </summary>
        private static string lastDeveloperPasscodeAttemptDefaultValue = string.Empty;
        
        internal string LastDeveloperPasscodeAttempt
        {
            get { return settingsService.GetSetting(LastDeveloperPasscodeAttemptKey, lastDeveloperPasscodeAttemptDefaultValue); }
            set { settingsService.SetSetting(LastDeveloperPasscodeAttemptKey, value); }
        }

		#endregion DeveloperSettings

		#region DialogInfoList

		public const string DialogInfoListKey = "DialogInfoList";

        /// <summary>
        /// Nested type kept in the stored list. Each entry pairs a dialog id with its display
        /// state.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        public class DialogInfo
        {
            public string Id { get; set; }
            public DialogDisplayState DialogDisplayState { get; set; }
        }

        /// <summary>
        /// The shared default. The getter's ToList copies the list, though not the DialogInfo
        /// objects inside it.
        /// </summary>
        private static readonly List<DialogInfo> dialogInfoListDefaultValue = new List<DialogInfo>();

        public List<DialogInfo> DialogInfoList
        {
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(DialogInfoListKey, dialogInfoListDefaultValue).ToList(); }
            private set { settingsService.SetSetting(DialogInfoListKey, value); }
        }

	    private readonly object dialogInfoListLock = new object();

		public void SaveDialogDisplayState(string dialogId, DialogDisplayState dialogDisplayState)
        {
            // Null ids are rejected.
            AssertArg.IsNotNull(dialogId, "dialogId");

            var dialogInfoList = DialogInfoList;

            // Matches by id and takes the first entry. Later duplicates with the same id are left
            // as they are.
            DialogInfo dialogInfo = dialogInfoList.FirstOrDefault(x => x.Id == dialogId);
            if (dialogInfo == null)
            {
                // An unknown id gets a new entry. For example, saving Hide for a new id adds one
                // entry with state Hide.
                dialogInfo = new DialogInfo { Id = dialogId, DialogDisplayState = dialogDisplayState };
                dialogInfoList.Add(dialogInfo);
            }
            else
            {
                dialogInfo.DialogDisplayState = dialogDisplayState;
            }

            // Writes the whole list, including the updated entry.
            settingsService.SetSetting(DialogInfoListKey, dialogInfoList);
        }

        public bool ShouldShowDialog(string dialogId)
        {
            // True unless an entry with this id is marked Hide. An id with no entry gives true.
            return !DialogInfoList.Any(x => x.Id == dialogId && x.DialogDisplayState == DialogDisplayState.Hide);
	    }

	    #endregion DialogInfoList

	    #region Ads

		/// <summary>
		/// Private key for the time of the last interstitial ad.
		/// </summary>
		private const string TimeOfLastInterstitialAdKey = "TimeOfLastInterstitialAd";

		/// <summary>
		/// MinValue until a time is stored.
		/// </summary>
		private static readonly DateTime timeOfLastInterstitialAdDefaultValue = DateTime.MinValue;

		internal DateTime TimeOfLastInterstitialAd
		{
			get
			{
				return settingsService.GetSetting(TimeOfLastInterstitialAdKey, timeOfLastInterstitialAdDefaultValue);
			}
			set
			{
				// Written to Transient storage.
				settingsService.SetSetting(TimeOfLastInterstitialAdKey, value, StorageLocation.Transient);
			}
		}

		#region TimeBetweenInterstitialAds

		private const string TimeBetweenInterstitialAdsKey = "TimeBetweenInterstitialAds";

		/// <summary>
		/// MinValue stands for no interval being set.
		/// </summary>
		private static TimeSpan timeBetweenInterstitialAdsDefaultValue = TimeSpan.MinValue;

		internal TimeSpan TimeBetweenInterstitialAds
		{
			// Returns MinValue until an interval is stored.
			get { return settingsService.GetSetting(TimeBetweenInterstitialAdsKey, timeBetweenInterstitialAdsDefaultValue); }
			set { settingsService.SetSetting(TimeBetweenInterstitialAdsKey, value, StorageLocation.Transient); }
		}

		#endregion TimeBetweenInterstitialAds

		#endregion Ads

		#region App bar settings

		internal const string MinimizeAppBarOnScrollKey = "MinimizeAppBarOnScroll";

        /// <summary>
        /// Minimising on scroll is on by default.
        /// </summary>
        private static bool minimizeAppBarOnScrollDefaultValue = true;

        internal bool MinimizeAppBarOnScroll
        {
            get { return settingsService.GetSetting(MinimizeAppBarOnScrollKey, minimizeAppBarOnScrollDefaultValue); }
            set { settingsService.SetSetting(MinimizeAppBarOnScrollKey, value); }
        }

        /// <summary>
        /// For determining if the main Appbar should be in the expanded or minimized mode on first render.
        /// </summary>
		private const string MainAppBarDefaultModeKey = "MainAppBarDefaultMode";

        /// <summary>
        /// Normal until a mode is stored.
        /// </summary>
        private static readonly ApplicationBarMode mainAppBarDefaultModeDefaultValue = ApplicationBarMode.Normal;

        internal ApplicationBarMode MainAppBarDefaultMode
        {
            get { return settingsService.GetSetting(MainAppBarDefaultModeKey, mainAppBarDefaultModeDefaultValue); }
            private set { settingsService.SetSetting(MainAppBarDefaultModeKey, value); }
        }

		#endregion App bar settings

		#region Demographics

		/// <summary>
		/// Internal key for the demographics dictionary.
		/// </summary>
		internal const string DemographicsDictionaryKey = "DemographicsDictionary";

        private static readonly Dictionary<string, object> demographicsDictionaryDefaultValue = new Dictionary<string, object>();

        internal Dictionary<string, object> DemographicsDictionary
        {
            get { return settingsService.GetSetting(DemographicsDictionaryKey, demographicsDictionaryDefaultValue); }
            set { settingsService.SetSetting(DemographicsDictionaryKey, value); }
        }

        internal bool TryGetDemographicVariable(string variableName, out object value)
        {
            // Returns false and null when the variable has no entry.
            if (DemographicsDictionary.TryGetValue(variableName, out value))
            {
                return true;
            }

            return false;
        }

        internal void SetDemographicsVariable(string variableName, object value)
        {
            object existingValue;
            var demographics = DemographicsDictionary;

            // A null existing value, or one that does not Equals the new one, is overwritten. Only
            // an equal non-null value skips the write.
            if (demographics.TryGetValue(variableName, out existingValue) && existingValue != null && existingValue.Equals(value))
            {
                return;
            }

            // Adds the entry or replaces the existing one, then stores the dictionary below.
            demographics[variableName] = value;

            settingsService.SetSetting(DemographicsDictionaryKey, demographics);
        }

        internal bool HasDemographics()
        {
            // More than one entry is required: one stored variable gives false, two give true.
            return DemographicsDictionary.Count > 1;
        }

        internal const string DemographicsRetrievalAttemptCountKey = "DemographicsRetrievalAttemptCount";

        /// <summary>
        /// Starts at 0. This property only stores the count and does not raise it.
        /// </summary>
        private static int demographicsRetrievalAttemptCountDefaultValue = 0;

        internal int DemographicsRetrievalAttemptCount
        {
            get { return settingsService.GetSetting(DemographicsRetrievalAttemptCountKey, demographicsRetrievalAttemptCountDefaultValue); }
            set { settingsService.SetSetting(DemographicsRetrievalAttemptCountKey, value); }
        }

        #endregion Demographics

        #region Browsing history and other related settings

        /// <summary>
        /// Internal key for the list of recently closed tabs.
        /// </summary>
        internal const string RecentlyClosedTabsKey = "RecentlyClosedTabs";

        private static readonly List<ClosedTabInfo> recentlyClosedTabsDefaultValue = new List<ClosedTabInfo>();

        internal List<ClosedTabInfo> RecentlyClosedTabs
        {
			get => GetSettingAndRemoveIfInvalidCastExceptionThrown(RecentlyClosedTabsKey, recentlyClosedTabsDefaultValue ?? new List<ClosedTabInfo>());
		    // Written to Transient storage, like the other session state.
		    set => settingsService.SetSetting(RecentlyClosedTabsKey, value, StorageLocation.Transient);
	    }

	    #endregion Browsing history and other related settings

	    #region Per Domain Zoom Levels

	    /// <summary>
	    /// Internal key for the per-domain preferences dictionary.
	    /// </summary>
	    internal const string DomainPreferencesKey = "DomainPreferences";

        private static Dictionary<string, UrlPreferences> domainPreferencesDefaultValue = new Dictionary<string, UrlPreferences>();

        internal Dictionary<string, UrlPreferences> DomainPreferences
        {
            get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(DomainPreferencesKey, domainPreferencesDefaultValue); }
            set { settingsService.SetSetting(DomainPreferencesKey, value); }
        }

		#endregion Per Domain Zoom Levels

		#region TabVirtualization

		internal const string TabVirtualizationKey = "TabVirtualization";

        /// <summary>
        /// LowMemory until another condition is stored.
        /// </summary>
        private static TabVirtualizationCondition tabVirtualizationDefaultValue = TabVirtualizationCondition.LowMemory;

        internal TabVirtualizationCondition TabVirtualization
        {
            get { return settingsService.GetSetting(TabVirtualizationKey, tabVirtualizationDefaultValue); }
            private set 
            {
                settingsService.SetSetting(TabVirtualizationKey, value);
            }
        }

        #endregion TabVirtualization

        #region MemoryDiagnostics

        private const string MemoryDiagnosticsVisibleKey = "MemoryDiagnosticsVisible";

        /// <summary>
        /// Hidden by default.
        /// </summary>
        private static bool memoryDiagnosticsVisibleDefaultValue = false;

        internal bool MemoryDiagnosticsVisible
        {
            get { return settingsService.GetSetting(MemoryDiagnosticsVisibleKey, memoryDiagnosticsVisibleDefaultValue); }
            set { settingsService.SetSetting(MemoryDiagnosticsVisibleKey, value); }
        }

        #endregion MemoryDiagnostics

        #region Crash Handling

        internal const string CrashExceptionTypeNameKey = "CrashExceptionTypeName";

        /// <summary>
        /// Null when no crash type has been recorded.
        /// </summary>
        private static string crashExceptionTypeNameDefaultValue = null;

        internal string CrashExceptionTypeName
        {
            get
            {
                return settingsService.GetSetting(CrashExceptionTypeNameKey, crashExceptionTypeNameDefaultValue);
            }
            set
            {
                settingsService.SetSetting(CrashExceptionTypeNameKey, value);
            }
        }

        // Note: Not saved to settings
        internal bool LastSessionCrashedWithOutOfMemoryException { get; set; }

        #endregion Crash Handling

        #region UserRoles

        public UserRoles UserRoles
        {
			// Fixed to both roles. Every option gated on isAdminRole is therefore built at
			// start-up.
			get => UserRoles.Administrator | UserRoles.User;
		}

		#endregion UserRoles

		#region RunUnderLockScreen

		internal const string RunUnderLockScreenKey = "RunUnderLockScreen";

		/// <summary>
		/// Defaults to true for standard builds and false for industrial builds.
		/// </summary>
		private static readonly bool runUnderLockScreenDefaultValue = !IndustrialBrowser;

		public bool RunUnderLockScreen
		{
			get { return settingsService.GetSetting(RunUnderLockScreenKey, runUnderLockScreenDefaultValue); }
			private set { settingsService.SetSetting(RunUnderLockScreenKey, value); }
		}

		#endregion RunUnderLockScreen

		#region DeviceId

		internal const string DeviceIdKey = "DeviceId";

        /// <summary>
        /// Null until an id is stored.
        /// </summary>
        private static readonly string deviceIdDefaultValue = null;

        internal string DeviceId
        {
            get { return settingsService.GetSetting(DeviceIdKey, deviceIdDefaultValue); }
            set { settingsService.SetSetting(DeviceIdKey, value); }
        }

        #endregion DeviceId

        #region App Crash Handling

        internal const string PreviousCrashStateKey = "PreviousCrashState";

        /// <summary>
        /// 0 until another state is stored.
        /// </summary>
        private static readonly int previousCrashStateDefaultValue = 0;

        public int PreviousCrashState
        {
            get { return settingsService.GetSetting(PreviousCrashStateKey, previousCrashStateDefaultValue); }
            set { settingsService.SetSetting(PreviousCrashStateKey, value); }
        }

        #endregion App Crash Handling
        
        #region Text to Speech

        internal const string TextToSpeechDataConfirmedKey = "TextToSpeechDataConfirmed";

        /// <summary>
        /// Not confirmed by default. The setter is internal to this assembly.
        /// </summary>
        private static readonly bool textToSpeechDataConfirmedDefaultValue = false;

        public bool TextToSpeechDataConfirmed
        {
            get { return settingsService.GetSetting(TextToSpeechDataConfirmedKey, textToSpeechDataConfirmedDefaultValue); }
            internal set { settingsService.SetSetting(TextToSpeechDataConfirmedKey, value); }
        }
		
        #endregion Text to Speech

        #region PauseBrowserTabWhenInactive

        public const string PauseBrowserTabWhenInactiveKey = "PauseBrowserTabWhenInactive";

		/// <summary>
		/// Defaults to true for standard builds and false for industrial builds.
		/// </summary>
		private static bool pauseBrowserTabWhenInactiveDefaultValue = !IndustrialBrowser;

		public bool PauseBrowserTabWhenInactive
		{
			get { return settingsService.GetSetting(PauseBrowserTabWhenInactiveKey, pauseBrowserTabWhenInactiveDefaultValue); }
			private set { settingsService.SetSetting(PauseBrowserTabWhenInactiveKey, value); }
		}

		#endregion

		#region OrientationIndicatorEnabled

		public const string OrientationIndicatorEnabledKey = "OrientationIndicatorEnabled";

		/// <summary>
		/// On by default. The admin option on the Advanced page writes this key.
		/// </summary>
		private static bool orientationIndicatorEnabledDefaultValue = true;

		public bool OrientationIndicatorEnabled
		{
			get { return settingsService.GetSetting(OrientationIndicatorEnabledKey, orientationIndicatorEnabledDefaultValue); }
			private set { settingsService.SetSetting(OrientationIndicatorEnabledKey, value); }
		}

		/// <summary>
		/// A separate key, so the override can be set without changing the base setting.
		/// </summary>
		public const string OrientationIndicatorEnabledOverrideKey = "OrientationIndicatorEnabledOverride";

		// If the override is not stored, the base orientation indicator setting value is returned.
		public bool OrientationIndicatorEnabledOverride
		{
			get
			{
				bool? value;
				// The stored value is nullable, so its absence falls through to the base setting.
				if (settingsService.TryGetSetting(OrientationIndicatorEnabledOverrideKey, out value))
				{
					return value.Value;
				}

				// Falls back to the stored or default base value, which is true by default.
				return OrientationIndicatorEnabled;
			}
			// Written to Transient storage, unlike the base setting.
			set { settingsService.SetSetting(OrientationIndicatorEnabledOverrideKey, value, StorageLocation.Transient); }
		}

		/// <summary>
		/// Removing the override makes the getter follow OrientationIndicatorEnabled again.
		/// </summary>
		public bool ClearOrientationIndicatorEnabledOverride()
		{
			// Returns the result of RemoveSetting for the override key.
			return settingsService.RemoveSetting(OrientationIndicatorEnabledOverrideKey);
		}

		#endregion

		#region YTBackgroundEnabled
		public const string YTBackgroundEnabledKey = "YTBackgroundEnabled";

		/// <summary>
		/// Off by default. The setter is internal.
		/// </summary>
		private static bool ytBackgroundEnabledDefaultValue = false;

		public bool YTBackgroundEnabled
		{
			get { return settingsService.GetSetting(YTBackgroundEnabledKey, ytBackgroundEnabledDefaultValue); }
			internal set { settingsService.SetSetting(YTBackgroundEnabledKey, value); }
		}
		#endregion

		#region SharingHistoryEnabled
		public const string SharingHistoryEnabledKey = "SharingHistoryEnabled";

		/// <summary>
		/// True by default. The Privacy page option writes this key.
		/// </summary>
		private static bool sharingHistoryEnabledDefaultValue = true;

		public bool SharingHistoryEnabled
		{
			get { return settingsService.GetSetting(SharingHistoryEnabledKey, sharingHistoryEnabledDefaultValue); }
			private set { settingsService.SetSetting(SharingHistoryEnabledKey, value); }
		}
		#endregion
		
		#region FileChooserHistory

		public const string FileChooserRecentDirectoriesKey = "FileChooserRecentDirectories";

		/// <summary>
		/// The shared empty default returned when nothing is stored.
		/// </summary>
		private static readonly IDictionary<string, string> fileChooserRecentDirectoriesDefaultValue = new Dictionary<string, string>();

		public IDictionary<string, string> FileChooserRecentDirectories
		{
			get { return GetSettingAndRemoveIfInvalidCastExceptionThrown(FileChooserRecentDirectoriesKey, fileChooserRecentDirectoriesDefaultValue); }
			private set { settingsService.SetSetting(FileChooserRecentDirectoriesKey, value); }
		}
		#endregion
        #region RemoteConfigUrl

        public const string RemoteConfigUrlKey = "RemoteConfigUrl";

		/// <summary>
		/// Remote config is fetched from WellKnownUrls.RemoteConfig until another URL is stored.
		/// </summary>
		private static readonly string remoteConfigUrlDefaultValue = WellKnownUrls.RemoteConfig;

		public string RemoteConfigUrl
		{
			get { return settingsService.GetSetting(RemoteConfigUrlKey, remoteConfigUrlDefaultValue); }
			private set { settingsService.SetSetting(RemoteConfigUrlKey, value); }
		}
		#endregion

		#region RemoteConfigImportedTime

		public const string RemoteConfigImportedTimeKey = "RemoteConfigImportedTime";

		/// <summary>
		/// Null until a time is stored.
		/// </summary>
		private static readonly DateTime? remoteConfigImportedTimeDefaultValue = null;

		public DateTime? RemoteConfigImportedTime
		{
			get
			{
				return settingsService.GetSetting(RemoteConfigImportedTimeKey, remoteConfigImportedTimeDefaultValue);
			}
			internal set
			{
				settingsService.SetSetting(RemoteConfigImportedTimeKey, value);
			}
		}

		#endregion

		#region RemoteConfigPollSeconds

		public const string RemoteConfigPollSecondsKey = "RemoteConfigPollSeconds";

		/// <summary>
		/// 30 seconds in debug builds, 5 * 60 = 300 seconds otherwise.
		/// </summary>
		private static readonly long remoteConfigPollSecondsDefaultValue = DeploymentConfiguration.DebugBuild ? 30 : 5 * 60;

		public long RemoteConfigPollSeconds
		{
			get
			{
				// A stored value replaces the build-based default.
				return settingsService.GetSetting(RemoteConfigPollSecondsKey, remoteConfigPollSecondsDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(RemoteConfigPollSecondsKey, value);
			}
		}

		#endregion

		#region BeepFrequency

		public const string BeepFrequencyKey = "BeepFrequency";

		/// <summary>
		/// The default frequency value is 1400.
		/// </summary>
		private static uint beepFrequencyDefaultValue = 1400u;

		public uint BeepFrequency
		{
			get
			{
				return settingsService.GetSetting(BeepFrequencyKey, beepFrequencyDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(BeepFrequencyKey, value);
			}
		}
		#endregion

		#region BeepDurationMS

		public const string BeepDurationMSKey = "BeepDurationMS";

		/// <summary>
		/// The default duration value is 200.
		/// </summary>
		private static uint beepDurationMSDefaultValue = 200;

		public uint BeepDurationMS
		{
			get
			{
				return settingsService.GetSetting(BeepDurationMSKey, beepDurationMSDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(BeepDurationMSKey, value);
			}
		}
		#endregion

		#region VibrateDurationMS

		public const string VibrateDurationMSKey = "VibrateDurationMS";

		/// <summary>
		/// The default duration value is 100.
		/// </summary>
		private static uint vibrateDurationMSDefaultValue = 100;

		public uint VibrateDurationMS
		{
			get
			{
				return settingsService.GetSetting(VibrateDurationMSKey, vibrateDurationMSDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(VibrateDurationMSKey, value);
			}
		}
		#endregion

		#region ErrorDialogEnabled

		public const string ErrorDialogEnabledKey = "ErrorDialogEnabled";

		/// <summary>
		/// Off by default. The setter is internal to this assembly.
		/// </summary>
		private static bool errorDialogEnabledDefaultValue = false;

		public bool ErrorDialogEnabled
		{
			get { return settingsService.GetSetting(ErrorDialogEnabledKey, errorDialogEnabledDefaultValue); }
			internal set { settingsService.SetSetting(ErrorDialogEnabledKey, value); }
		} 
		#endregion
	}
}
