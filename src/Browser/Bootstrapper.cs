/*
 * Starts the browser app by filling the Calcium dependency container with logging, resources,
 * dialogs, view models and app services, then restoring per-session settings.
 * PerformPreBootstrapperRun sets up the database, the settings store and AppSettings, which Run
 * and InitializeContainer read afterwards. Run calls InitializeContainer first, then starts state
 * and navigation tracking, records how the last session ended, switches the UI culture if needed
 * and increments the run count. InitializeContainer also collects deferred work into a list of
 * actions that Run returns to its caller instead of executing: the services' InitAsync calls,
 * enterprise setup and homepage argument creation.
 */
using Android.Content;
using Android.Util;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Concurrency;
using Calcium.Cryptography;
using Calcium.Cryptography.Implementation;
using Calcium.Device;
using Calcium.Device.Sensors;
using Calcium.InversionOfControl;
using Calcium.LauncherModel.Launchers;
using Calcium.Logging;
using Calcium.MarketplaceModel;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.Networking;
using Calcium.ResourcesModel;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UI;
using Calcium.UI.Elements;
using Lanrabex.Analytics;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Cloud;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Enterprise.FileSystem;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Browser.Licensing;
using Lanrabex.Browser.Licensing.Implementation;
using Lanrabex.Browser.MemoryModel;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Printing;
using Lanrabex.Browser.Security;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Services.Implementation;
using Lanrabex.Browser.Services.Permissions;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Settings.DataDeletion;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.TileManagement;
using Lanrabex.Browser.UI;
using Lanrabex.Browser.UserModel;
using Lanrabex.Browser.VoiceModel;
using Lanrabex.Browser.Views;
using Lanrabex.Browser.WebsiteSpecificCapabilities;
using Lanrabex.Browser.Windows;
using Lanrabex.Licensing;
using Lanrabex.Logging.Loggers;
using Lanrabex.Services;
using Lanrabex.Services.Implementation;
using Lanrabex.ServiceModel;
using Lanrabex.SettingsModel;
using Lanrabex.UI;
using Lanrabex.UI.Commanding;
using Lanrabex.UserModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace Lanrabex.Browser
{
    [Obfuscation(Exclude=true, Feature="renaming", ApplyToMembers=false)]
    class Bootstrapper
    {
        /// <summary>
        /// Created here but not initialized until Run, after the container is populated.
        /// </summary>
        private readonly Calcium.StatePreservation.StateManager stateManager = new Calcium.StatePreservation.StateManager();
        private readonly Calcium.Navigation.NavigationMonitor navigationMonitor = new Calcium.Navigation.NavigationMonitor();
        /// <summary>
        /// Captured when the Bootstrapper is constructed, so the elapsed time logged at the end of
        /// Run covers construction, container setup and the rest of Run.
        /// </summary>
        private readonly DateTime beginInitTime = DateTime.UtcNow;
        private readonly BootstrapperParameters bootstrapperParameters;
        private readonly Lanrabex.ApplicationModel.IApp app;
        /// <summary>
        /// Stays at default(DateTime) until the first WriteDebugLog call, which uses that value to
        /// detect the first call.
        /// </summary>
        private DateTime lastUpdate;

        private byte[] bytes = { 87, 77, 65, 112, 112, 80, 82, 72, 101, 97, 100, 101, 114, 46, 120, 109, 108 };
        private DateTime lastLogRecordTime = DateTime.UtcNow;

        /// <summary>
        /// Both arguments pass through AssertArg.IsNotNull, and the value it returns is what gets
        /// stored.
        /// </summary>
        internal Bootstrapper(Lanrabex.ApplicationModel.IApp app, BootstrapperParameters bootstrapperParameters)
        {
            this.app = AssertArg.IsNotNull(app, nameof(app));
            this.bootstrapperParameters = AssertArg.IsNotNull(bootstrapperParameters, nameof(bootstrapperParameters));
        }

        /// <summary>
        /// Runs the main startup sequence and returns the deferred initialization actions that
        /// InitializeContainer built. The caller is expected to invoke them. Run reads AppSettings,
        /// so it depends on PerformPreBootstrapperRun having already initialized the settings
        /// store.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public async Task<List<Action>> Run(
            Context context,
            BootstrapperProgressMonitor monitor)
        {
            // Setting the default proxy to null makes WebRequest-based calls connect directly
            // instead of going through a system proxy.
            System.Net.WebRequest.DefaultWebProxy = (IWebProxy)null;

            // The container must be fully populated before state management, navigation monitoring
            // and settings run, because they resolve services from it.
            List<Action> initializationActions = await InitializeContainer(context, monitor).ConfigureAwait(false);

            monitor.IncrementProgress("State management initializing");
            stateManager.Initialize();
            navigationMonitor.Initialize();
            RecordTime("16");

            monitor.IncrementProgress("Settings initializing");
            var appSettings = AppSettings.Instance;

            // Copies the flag saved by the previous session into LastSessionExitedCorrectly, then
            // clears the flag for this session. The next launch reads false unless something sets
            // the flag back to true before then.
            appSettings.LastSessionExitedCorrectly = appSettings.LastSessionExitedCorrectlyFlag;
            appSettings.LastSessionExitedCorrectlyFlag = false;

            // A crash type name saved by the previous session is checked once and then cleared, so
            // an out-of-memory crash is reported for one launch only.
            string crashExceptionTypeName = appSettings.CrashExceptionTypeName;
            if (!string.IsNullOrEmpty(crashExceptionTypeName))
            {
                if (crashExceptionTypeName == nameof(OutOfMemoryException))
                {
                    appSettings.LastSessionCrashedWithOutOfMemoryException = true;
                }
            }
            appSettings.CrashExceptionTypeName = null;

            // With a debugger attached, advanced protocol handling is switched off. The setting is
            // persisted, so it stays off on later runs even without a debugger.
            if (!appSettings.DontUseAdvancedProtocolHandling)
            {
                if (Debugger.IsAttached)
                {
                    appSettings.DontUseAdvancedProtocolHandling = true;
                }
            }
            RecordTime("17");

            monitor.IncrementProgress("App theme initializing.");

            string currentPreferredLanguage = appSettings.PreferredLanguage;

            var currentThread = System.Threading.Thread.CurrentThread;

            // The culture switch only happens when a preferred language is stored and differs from
            // the current UI culture. It runs on the UI context because it changes UI culture. The
            // default search provider is recomputed in the same step, after the culture has
            // changed.
            if (!string.IsNullOrWhiteSpace(currentPreferredLanguage) &&
                currentThread.CurrentUICulture.Name != currentPreferredLanguage)
            {
                await UIContext.Instance.SendAsync(() =>
                {
                    UICultureUtility.TrySetUICulture(currentPreferredLanguage, context);

                    AppSettings.InitializeSearchProviderDefaultValue();

                    return Task.CompletedTask;
                }).ConfigureAwait(false);
            }

            // The delayed Run Count analytics event scheduled in InitializeContainer reads
            // RunCount when it fires, not when it is scheduled.
            appSettings.RunCount++;

            RecordTime("18");

            RecordTime("19");

            Android.Util.Log.Info("Timer", "Bootstrapper took: " + (DateTime.UtcNow - beginInitTime).ToString());

            monitor.IncrementProgress("Core Bootstrapper complete");

            return initializationActions;
        }

        /// <summary>
        /// Registers services in a fixed order, because later steps resolve or use earlier ones.
        /// For example, IAnalyticsService comes from RegisterReleaseTypes and is resolved further
        /// down, and the ILog registered near the top is used by every error handler below. Returns
        /// the actions to run after bootstrapping.
        /// </summary>
        private async Task<List<Action>> InitializeContainer(
            Context context,
            BootstrapperProgressMonitor monitor)
        {
            var initializationActions = new List<Action>();

            // This list is captured by the first action, and services added to it anywhere later
            // in this method are still included, because the action only iterates it when the
            // caller invokes it. Each service's InitAsync is awaited in turn, in insertion order.
            var services = new List<IService>();
            // This lambda is async but is stored as an Action, so whoever invokes it cannot wait
            // for the services to finish initializing.
            initializationActions.Add(
                async () =>
                {
                    foreach (IService service in services)
                    {
                        await service.InitAsync();
                    }
                });

            var container = Calcium.Dependency.Resolve<IContainer>();
            ((FrameworkContainer)container).PropertyInjectionAttributesEnabled = false;
            RecordTime("1");

            monitor.IncrementProgress("UIContent provider initializing");
            container.Register<BootstrapperProgressMonitor>(monitor);

            // All three logs share one composite registered as ILog. The Android and database logs
            // use minLogLevel and the analytics log uses its own setting; both are currently
            // Fatal.
            var minLogLevel = LogLevel.Fatal;

            var logImplementation = new Lanrabex.Logging.Loggers.CompositeLog();
            var analyticsLog = new AnalyticsLog { MinimumLogLevel = LogLevel.Fatal };
            var dbLog = new DBLog { MinimumLogLevel = minLogLevel };
            var androidLogger = new AndroidLog { MinimumLogLevel = minLogLevel };
            logImplementation.AddLog(androidLogger);
            logImplementation.AddLog(dbLog);
            logImplementation.AddLog(analyticsLog);
            Calcium.Dependency.Register<ILog>(logImplementation);
            RecordTime("2");

            // Unhandled Android exceptions are logged as fatal and then marked handled, so the
            // runtime does not tear down the process for them.
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser +=
                (sender, args) =>
                {
                    logImplementation.Fatal("UnhandledExceptionRaiser", args.Exception);
                    args.Handled = true;
                };

            // Exceptions raised by work posted to the UI context go to
            // UISynchronizationExceptionHandler. The cast requires UIContext.Instance to be a
            // UISynchronizationContext.
            var syncContext = (Calcium.Concurrency.UISynchronizationContext)UIContext.Instance;
            var eh = new UISynchronizationExceptionHandler();
            syncContext.ExceptionHandler = eh;
            Calcium.Dependency.Register<ISynchronizationContext>(syncContext);
            Calcium.Dependency.Register<Lanrabex.ApplicationModel.IApp>(app);
            Calcium.Dependency.Register<Android.Content.Context>(context);

            monitor.IncrementProgress("Database initializing");
            RecordTime("3");
            monitor.IncrementProgress("Database initialized");
            RecordTime("4");

            // Messenger exceptions get their own handler. AppResources is subscribed before it is
            // registered, so it receives messages from this point on.
            var messenger = (Messenger)Calcium.Dependency.Resolve<IMessenger>();
            messenger.ExceptionHandler = new MessengerExceptionHandler();
            var appResources = new AppResources();

            messenger.Subscribe(appResources);

            Calcium.Dependency.Register(appResources);

            var bindableResources = new BindableResources();

            // Both the BindableResources object and its Strings member are registered, so either
            // can be resolved directly.
            Calcium.Dependency.Register(bindableResources);
            Calcium.Dependency.Register(bindableResources.Strings);

            Calcium.Dependency.Register(() => new GlobalResources());

            Calcium.Dependency.Register<ICommandService>(new Lanrabex.UI.Commanding.CommandService());
            Calcium.Dependency.Register<IExceptionHandler>(new CommandExceptionHandler());

            // The converter reaches the Android context through this static delegate rather than
            // through the container.
            FontPathToTypefaceConverter.ContextFunc = () => context;

            // The orientation is captured once at startup. Later orientation changes do not update
            // this registered instance.
            Calcium.Dependency.Register(
                new AppConfiguration
                {
                    ScreenOrientation =
                        context.Resources.Configuration.Orientation.ToScreenOrientation()
                });

            Calcium.Dependency.Register<IClipboardService>(() => new Calcium.Device.ClipboardService());
            Calcium.Dependency.Register<IPhotoLauncher>(() => new PhotoLauncher());

            monitor.IncrementProgress("Settings Service initializing");

            RegisterReleaseTypes(monitor);

            RecordTime("5");
            monitor.IncrementProgress("Settings Service initialized");

            var appSettings = AppSettings.Instance;

            var theme = appSettings.Theme;

            // The dialog service is built with both light and dark theme resources plus the theme
            // read now from AppSettings.
            var dialogService = new DialogServiceEx(
                bootstrapperParameters.DialogLightThemeResource,
                bootstrapperParameters.DialogDarkThemeResource,
                theme);

            // Captions and button labels are delegates evaluated when a dialog is shown. A UI
            // culture change made later in Run is therefore reflected in dialogs. Message and
            // question captions are always empty.
            dialogService.DefaultMessageCaptionFunc = () => string.Empty;
            dialogService.DefaultQuestionCaptionFunc = () => string.Empty;
            dialogService.DefaultWarningCaptionFunc = () => AppResources.MessageService_DefaultWarningCaption;
            dialogService.DefaultErrorCaptionFunc = () => AppResources.MessageService_DefaultErrorCaption;

            var strings = dialogService.Strings;
            strings.OkayFunc = () => AppResources.Dialog_Ok;
            strings.CancelFunc = () => AppResources.Dialog_Cancel;
            strings.NoFunc = () => AppResources.Dialog_No;
            strings.YesFunc = () => AppResources.Dialog_Yes;

            Calcium.Dependency.Register<IDialogService>(dialogService);
            monitor.IncrementProgress("Dialog service initialized");
            Calcium.Dependency.Register<Lanrabex.Cryptography.ICryptographyService>(() => new Lanrabex.Cryptography.CryptographyService());
            Calcium.Dependency.Register<IRoutingService>(() => new RoutingService());

            Calcium.Dependency.Register<INavigationService>(new Calcium.Navigation.NavigationService());

            RecordTime("6");
            monitor.IncrementProgress("Email compose launcher initializing");

            // On an emulator a mock email compose launcher is registered instead of the real one.
            if (ExecutionEnvironment.UsingEmulator)
            {
                Calcium.Dependency.Register<IEmailComposeLauncher>(() => new MockEmailComposeLauncher(), false);
            }
            else
            {
                Calcium.Dependency.Register<IEmailComposeLauncher>(() => new EmailComposeLauncher(), false);
            }

            Calcium.Dependency.Register<IVibrateController>(() => new VibrateController(), false);

            Calcium.Dependency.Register<ISpeechReader>(new SpeechReader());
            Calcium.Dependency.Register<IBrowsingHistoryService>(() => new BrowsingHistoryService());

            WriteDebugLog("Services 1");
            RecordTime("9");

            Calcium.Dependency.Register<IBrowserService>(() => new BrowserService());

            // The parser is configured before registration, so anything that resolves
            // IStringParserService gets an already configured instance.
            var stringParserService = new StringParserService();
            var stringParserConfig = new StringParserConfiguration();
            stringParserConfig.Apply(stringParserService);
            Calcium.Dependency.Register<IStringParserService>(stringParserService);

            WriteDebugLog("Services 2");

            Calcium.Dependency.Register<INetworkConnectionService>(new NetworkConnectionService(1000));

            Calcium.Dependency.Register<IMainViewModel>(() => new MainViewModel());
            Calcium.Dependency.Register(() => new LaunchpadViewModel());
            Calcium.Dependency.Register(() => new OptionsViewModel());
            Calcium.Dependency.Register(() => new HistoryViewModel());
            Calcium.Dependency.Register(() => new SharingHistoryViewModel());
            Calcium.Dependency.Register(() => new FavouritesViewModel());
            Calcium.Dependency.Register(() => new HubViewModel());

            RecordTime("10");

            WriteDebugLog("Services 3");
            // The add-in service is both registered and queued in services, so its InitAsync runs
            // when the caller invokes the first initialization action.
            var addInService = new AddInService();
            Calcium.Dependency.Register<IAddInService>(addInService);
            services.Add(addInService);

            // Registered now, but its InitializeService call is made further down, after the
            // memory usage service has been set up.
            var inAppPurchaseService = new InAppPurchaseService();
            Calcium.Dependency.Register<IInAppPurchaseService>(inAppPurchaseService);

            WriteDebugLog("Services 4");

            // The voice command manager is initialized before registration, so it is ready when
            // first resolved.
            var voiceCommandManager = new VoiceCommandManager();
            voiceCommandManager.Initialize();

            WriteDebugLog("Services 5");
            RecordTime("11");

            Calcium.Dependency.Register<IVoiceCommandManager>(voiceCommandManager);

            Calcium.Dependency.Register<IShareLinkLauncher>(() => new ShareLinkLauncher(), false);
            Calcium.Dependency.Register<IAccelerometer>(() => new Accelerometer());

            Calcium.Dependency.Register<IDownloadService>(() => new DownloadService());

            WriteDebugLog("Services 6");

            Calcium.Dependency.Register<IEligibleUpgradeService>(() => new EligibleUpgradeService());
            Calcium.Dependency.Register<IInMemoryImageCache>(() => new InMemoryImageCache());
            Calcium.Dependency.Register<IInMemoryDrawableCache>(() => new InMemoryDrawableCache());
            Calcium.Dependency.Register<IInMemoryBitmapCache>(() => new InMemoryBitmapCache());

            // The licensing service gets the first run date and a getter and setter over
            // AppSettings.AppLicenseType, so it reads and updates the stored license type through
            // these delegates. It is registered before InitializeService runs.
            var appLicensingService = new AppLicensingService(
                appSettings.FirstRunDate, () => appSettings.AppLicenseType, value => appSettings.AppLicenseType = value);
            Calcium.Dependency.Register<IAppLicensingService>(appLicensingService);
            appLicensingService.InitializeService();

            monitor.IncrementProgress("AppLicensingService initialized");

            var appIconService = new AppIconService();
            Calcium.Dependency.Register<IAppIconService>(appIconService);
            appIconService.InitializeService();

            RecordTime("12");

            monitor.IncrementProgress("AppIconService initialized");

            var htmlAppService = new HtmlAppService();
            Calcium.Dependency.Register<IHtmlAppService>(htmlAppService);
            // The returned task is not awaited, so the HTML app installation continues while
            // bootstrapping moves on.
            htmlAppService.InstallSafelyAsync();

            monitor.IncrementProgress("HTML App service initialized");

            var hubTileService = new TileService();
            Calcium.Dependency.Register<ITileService>(hubTileService);
            monitor.IncrementProgress("Launchpad Tile service initialized");

            // The tile service's Initialize is awaited through SafeExecutor under the name
            // HubTileServiceInitialize.
            await SafeExecutor.ExecuteSafelyAsync(hubTileService.Initialize, "HubTileServiceInitialize").ConfigureAwait(false);

            monitor.IncrementProgress("HubTimeService Initialized");
            Calcium.Dependency.Register<IPasscodeEntryPresenter>(() => new PasscodeEntryOverlayPresenter(), false);
            Calcium.Dependency.Register<IPasscodeService>(new PasscodeService());
            Calcium.Dependency.Register<IFingerprintService>(new FingerprintService());
            monitor.IncrementProgress("Passcode service initializing");

            Calcium.Dependency.Register<IKeyboardService>(() => new KeyboardService(), true);
            Calcium.Dependency.Register<IUserVoiceService>(() => new UserVoiceService());

            monitor.IncrementProgress("Memory Usage service initializing");
            var memoryUsageService = new MemoryUsageService();
            Calcium.Dependency.Register<IMemoryUsageService>(memoryUsageService);
            services.Add(memoryUsageService);

            monitor.IncrementProgress("Add In service initializing");

            RecordTime("13");
            inAppPurchaseService.InitializeService();

            monitor.IncrementProgress("Enterprise service initializing");

            var enterpriseService = new EnterpriseService();
            Calcium.Dependency.Register<IEnterpriseService>(enterpriseService);
            // Enterprise initialization is deferred to the returned actions. Any exception is
            // logged as an error rather than propagated to the code invoking the action.
            initializationActions.Add(() =>
            {
                try
                {
                    enterpriseService.InitializeService();
                }
                catch (Exception exception)
                {
                    Calcium.Dependency.Resolve<ILog>().Error(
                        $"Error raised by {nameof(enterpriseService)}.InitializeService()",
                        exception);
                }
            });

            var homepageResolver = new HomepageResolver(messenger);
            Calcium.Dependency.Register<IHomepageResolver>(homepageResolver);
            // Homepage arguments are created when the caller invokes this action. Because the
            // async lambda is stored as an Action, the caller does not wait for it, and its errors
            // are logged here instead.
            initializationActions.Add(async () =>
            {
                try
                {
                    await homepageResolver.CreateHomepageArgsAsync();
                }
                catch (Exception exception)
                {
                    Calcium.Dependency.Resolve<ILog>().Error(
                        $"Error raised by {nameof(homepageResolver)}.CreateHomepageArgsAsync()",
                        exception);
                }
            });

            monitor.IncrementProgress("Power service initializing");

            var powerService = new PowerService();
            Calcium.Dependency.Register<IPowerService>(powerService);

            // A failure to start the power service is logged and startup continues.
            try
            {
                powerService.Start();
            }
            catch (Exception exception)
            {
                Calcium.Dependency.Resolve<ILog>().Error(
                    $"Error raised by {nameof(powerService)}.StartMonitoring()",
                    exception);
            }

            // The device configuration service registers the scanning service for the device's
            // make (the stub's subclass for an unknown make).
            var deviceConfigurationService = new Lanrabex.DeviceSupport.DeviceConfigurationService();
            Dependency.Register<Lanrabex.DeviceSupport.IDeviceConfigurationService>(deviceConfigurationService);
            // Initialize runs after the service is registered in the container.
            deviceConfigurationService.Initialize();

            Calcium.Dependency.Register<IFaviconService>(() => new FaviconService());
            monitor.IncrementProgress("Favicon Service initialized");

            var cloudService = new CloudService();
            Calcium.Dependency.Register<ICloudService>(cloudService);
            cloudService.InitializeService();

            // This resolves the analytics service registered by RegisterReleaseTypes. The same
            // instance is used for the licensing and version events below and for the delayed run
            // count event.
            var analyticsService = Calcium.Dependency.Resolve<IAnalyticsService>();

            Calcium.Dependency.Register<IDemographicsService>(() => new DemographicsService());

            var certificateService = new SslCertificateService();
            Calcium.Dependency.Register<ISslCertificateService>(certificateService);

            Calcium.Dependency.Register(new IncrementalLoadingCoordinator());

            // RegisterAndAddToList registers each of these under the given type and queues it for
            // InitAsync in the first deferred action.
            RegisterAndAddToList<BrowserDeactivationService>(new BrowserDeactivationService(), services);

            Calcium.Dependency.Register<IPrintService>(() => new PrintService());

            Calcium.Dependency.Register<IDataDeletionService>(new DataDeletionService());

            Calcium.Dependency.Register<IExternalAppService>(() => new ExternalAppService());

            Calcium.Dependency.Register<ISigner>(() => new RsaSigner());

            RegisterAndAddToList<IRemoteConfigurationService>(new RemoteConfigurationService(), services);
            RegisterAndAddToList<IPeriodicSignallingService>(new PeriodicSignallingService(), services);
            RegisterAndAddToList<InUseMonitor>(new InUseMonitor(), services);
            RegisterAndAddToList<INagScreenController>(new NagScreenController(), services);

            Calcium.Dependency.Resolve<JSFileService, JSFileService>();

            RegisterAndAddToList<IPermissionsService>(new PermissionsService(), services);

            // Certificate service initialization goes through SafeExecutor under the given label.
            SafeExecutor.ExecuteSafely(() => certificateService.InitializeService(), "Bootstrapper: certificateService.InitializeService()");

            // The store detector is registered only in the Industrial deployment configuration.
            if (DeploymentConfiguration.Industrial)
            {
                Calcium.Dependency.Register<IStoreDetector, StoreDetector>(false);
            }

            RecordTime("14");

            #region Capture App Event Stats

            // Tracks installs and upgrades. On first run, a First Run After Install event carries
            // the license type. Otherwise the stored version is compared with the current one: a
            // stored 2.0 with a current 2.1 sets AppUpdated, sends an event with the text "2.0 to
            // 2.1" and stores 2.1. If nothing is stored, the current version is saved without an
            // event.
            var appVersionName = BuildInfo.ApplicationVersionName;
            var isFirstForCurrentVersion = false;

            if (appSettings.FirstRun)
            {
                isFirstForCurrentVersion = true;

                string eventText = null;
                var deviceIsPirated = false;

                try
                {
                    var osVersion = Environment.OSVersion.Version;
                    var deviceId = UserIdentifiers.GetDeviceId();

                    deviceIsPirated = false;

                    eventText = $"AppType: {DeploymentConfiguration.GetAppLicenseType().ToString()}, Pirated: {deviceIsPirated.ToString()}";
                }
                catch (Exception exception)
                {
                    // With a debugger attached, the exception is rethrown. Otherwise it is logged
                    // and eventText stays null, so the event is sent with an empty label.
                    if (Debugger.IsAttached)
                    {
                        throw;
                    }

                    Dependency.Resolve<ILog>().Error("Error raised in Bootstrapper while creating eventText for FirstRun.", exception);
                }

                // The event name depends on deviceIsPirated; a null eventText is sent as an empty
                // string.
                if (!deviceIsPirated)
                {
                    analyticsService.SendEvent("Licensing", "First Run After Install", eventText ?? string.Empty, 0);
                }
                else
                {
                    analyticsService.SendEvent("Licensing", "First Run After Install Pirated", eventText ?? string.Empty, 0);
                }
            }
            else
            {
                // Maybe app was updated.
                try
                {
                    string lastRunVersionName = appSettings.AppAssemblyFileVersion;

                    if (!string.IsNullOrWhiteSpace(lastRunVersionName))
                    {
                        if (appVersionName != lastRunVersionName)
                        {
                            appSettings.AppUpdated = true;

                            analyticsService.SendEvent(
                                "Licensing",
                                $"Assembly Version Changed From",
                                $"{lastRunVersionName} to {appVersionName}", 0);
        
                            isFirstForCurrentVersion = true;
                        }
                    }
                    else
                    {
                        isFirstForCurrentVersion = true;
                    }
                }
                catch (Exception exception)
                {
                    Dependency.Resolve<ILog>().Error(
                        "Error raised in Bootstrapper while trying to determine assembly file version change.",
                        exception);
                }
            }

            // The current version is stored on first run, on an upgrade and when no version was
            // stored. It is not stored when the versions match, or when an exception escaped the
            // comparison.
            if (isFirstForCurrentVersion)
            {
                appSettings.AppAssemblyFileVersion = appVersionName;
            }

            #endregion

            RecordTime("15");
            monitor.IncrementProgress("Background service initializing");

            // The task is not awaited. It waits seven seconds off the UI thread and then posts the
            // Run Count event to the UI context. Any exception from sending that event is
            // swallowed.
            Task.Run(
                async () =>
                {
                    // Delay this tracking by a little bit of time so that we don't snag any of the other work
                    // going on.
                    await Task.Delay(7000).ConfigureAwait(false);

                    UIContext.Instance.Post(() =>
                    {
                        try
                        {
                            // Record run count, indicating license type.
                            analyticsService.SendEvent(
                                "Licensing",
                                "Run Count",
                                appSettings.AppLicenseType.ToString(),
                                appSettings.RunCount);
                        }
                        catch (Exception)
                        {
                        }
                    });
                });

            return initializationActions;
        }

        /// <summary>
        /// Casts the service to T, which throws InvalidCastException if the instance does not
        /// implement T. It then registers the instance under T and adds it to the list whose
        /// InitAsync calls run in the first deferred action.
        /// </summary>
        void RegisterAndAddToList<T>(IService service, IList<IService> services)
        {
            Dependency.Register<T>((T)service);
            services.Add(service);
        }

        #region Debug Logs

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when the
        /// DEBUG symbol is defined. It registers a mock analytics service and a mock marketplace
        /// set to trial mode.
        /// </summary>
        [Conditional("DEBUG")]
        void RegisterDebugTypes(BootstrapperProgressMonitor monitor)
        {
            Calcium.Dependency.Register<IAnalyticsService>(new MockAnalyticsService());
            var trial = true;

            Calcium.Dependency.Register<IMarketplaceService>(
                new Calcium.MarketplaceModel.MockMarketplaceService
                {
                    Trial = trial
                });
        }

        #endregion

        /// <summary>
        /// Registers factories for the real analytics and marketplace services. InitializeContainer
        /// calls this before it resolves IAnalyticsService.
        /// </summary>
        void RegisterReleaseTypes(BootstrapperProgressMonitor monitor)
        {
            Calcium.Dependency.Register<IAnalyticsService>(() => new AnalyticsService());
            Calcium.Dependency.Register<IMarketplaceService>(() => new MarketplaceService(), false);
        }

        /// <summary>
        /// Logs the time since the previous call, followed directly by the text. The first call
        /// logs zero. For calls 250 ms apart, the second line reads "00:00:00.2500000Services 2".
        /// </summary>
        void WriteDebugLog(string text)
        {
            var now = DateTime.UtcNow;

            if (lastUpdate == default(DateTime))
            {
                lastUpdate = now;
            }

            TimeSpan toLastUpdate = now - lastUpdate;

            Android.Util.Log.Debug(
                nameof(Bootstrapper),
                toLastUpdate.ToString() + text);

            lastUpdate = now;
        }

        void RecordTime(string marker)
        {
        }

        #region Helpers

        /// <summary>
        /// Sets up storage before Run: registers the monitor, registers and initializes the browser
        /// database, creates the SQLite settings store and wraps it in a registered
        /// ISettingsService, then initializes AppSettings. Each step is timed by TimerTool.
        /// </summary>
        internal void PerformPreBootstrapperRun(Lanrabex.ApplicationModel.IApp app, BootstrapperProgressMonitor monitor)
        {
            Dependency.Register(monitor);

            var database = new BrowserDatabase();

            using (new TimerTool("Database.Init"))
            {
                // The database is registered before Init runs, so code resolving IBrowserDatabase
                // during Init already gets this instance.
                Dependency.Register<IBrowserDatabase>(database);
                database.Init();
            }

            using (new TimerTool($"{nameof(SqliteSettingsStore)}"))
            {
                var settingsStore = new SqliteSettingsStore();
                // The store is initialized before being wrapped in SettingsService and registered.
                // AppSettings.Initialize runs only after this registration.
                settingsStore.Initialize();
                var settingsService = new Calcium.SettingsModel.SettingsService(settingsStore);
                Dependency.Register<ISettingsService>(settingsService);
            }

            using (new TimerTool("appSettings"))
            {
                var appSettings = AppSettings.Instance;
                monitor.IncrementProgress("AppSettings retrieved");

                using (new TimerTool("Initialize"))
                {
                    appSettings.Initialize();
                }

                monitor.IncrementProgress("AppSettings initialized");

                var theme = appSettings.Theme;
                // The theme is registered as a factory that reads AppSettings.Instance.Theme each
                // time it is called, so later theme changes are picked up.
                Dependency.Register(() => AppSettings.Instance.Theme, false);
                monitor.IncrementProgress("Theme initialized.");
            }
        }

        #endregion
    }
}
