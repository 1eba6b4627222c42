/*
 * Builds the main browser activity in stages, so the UI thread can lay out views while the app's
 * services are set up elsewhere. OnCreateCore applies the theme, inflates the layout, shows the
 * screenshot from the last pause and starts the bootstrapper: the first creation in a process runs
 * it on a background thread, and a later creation only calls PerformPostBootstrappingTasks.
 * OnCreateStage2 finds and configures views, then a pool thread waits on bootstrapperResetEvent
 * before posting PerformFinalUITasks back to the UI thread. PerformFinalUITasks creates the
 * address bar, wires bindings, messenger and pager, signals that bootstrapping is complete and
 * releases secondarySemaphore for the first OnResume. Keyboard detection and the launch-lock
 * fingerprint prompt hang off handlers attached along this path.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.Concurrency;
using Calcium.Navigation;
using Calcium.Services;
using Calcium.UI.Data;
using Lanrabex.Analytics;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views;
using Lanrabex.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using SlidingMenuSharp;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        /// <summary>
        /// Tag passed to every Android log call made by the activity.
        /// </summary>
        private const string logTag = "MainActivity";

        /// <summary>
        /// Set to true in OnCreateCore; OnResume clears it after its first run, so only the first
        /// resume waits on the semaphore and skips the refresh steps.
        /// </summary>
        private bool activityNewlyCreated;
        /// <summary>
        /// Pixel height of the address bar, read from its dimension resource in OnCreateStage2.
        /// </summary>
        float addressBarHeight;
        /// <summary>
        /// Pixel height of the tab container; InitializeTranslations uses it as the pages' vertical
        /// offset when not in full screen.
        /// </summary>
        int tabsContainerHeight;
        int progressBarMarginTop;
        int toolbarNormalHeight;
        /// <summary>
        /// The same ID both inflates the content view and tells bindingApplicator which layout's
        /// bindings to apply, so the two must stay in step.
        /// </summary>
        private const int layoutResourceId = Resource.Layout.MainActivity;

        private ViewPagerEx viewPager;
        /// <summary>
        /// Holds the same object as viewPager, assigned in OnCreateStage2; it is typed as a plain
        /// ViewGroup for the translation code.
        /// </summary>
        private ViewGroup webViewsContainer;
        private ViewGroup tabsContainer;
        private TabStrip browserTabStrip;
        private ProgressBar progressBar;
        private BrowserPagerAdapter browserPagerAdapter;
        private DropDownMenuGrid dropDownMenu;
        private View tabStripFooter;
        private ApplicationBar applicationBar;
        private AddressBar addressBar;
        private SearchSuggestionsView searchSuggestionsView;
        private ScreenOrientationLock screenOrientationLock;
        private FullScreenView fullScreenView;
        private View mediaControllerRoot;
        private View vuMeter;
        private MediaControllerView mediaControllerView;
        private View tabShadeView;
        private View mediaControllerAndVUMeterContainer;
        /// <summary>
        /// Stays null until the launchpad is inflated, which may be seconds after start-up when
        /// ShowLaunchPadAtStartup is off, so readers must check it for null.
        /// </summary>
        private LaunchpadView launchpadView;
        private FrameLayout hideRevealAllContent;
        /// <summary>
        /// Set near the end of PerformFinalUITasks from GetRootView; HandleGlobalLayout compares
        /// its height with the window height.
        /// </summary>
        private View rootView;
        /// <summary>
        /// Static so that nested helper classes and other code can reach it. It always refers to
        /// the most recently bootstrapped instance.
        /// </summary>
        internal static MainViewModel MainViewModel;
        private SlidingMenuController slidingMenuController;
        private ImageView tabCloseImage;

        /// <summary>
        /// Cleared by OnResume once bootstrapping completes.
        /// </summary>
        private bool ignoreScrollNotifications;
        /// <summary>
        /// Filled by RecordScreenSize; UpdateTileSize and the sliding-menu fade both divide or
        /// subtract using it, so RecordScreenSize must run first.
        /// </summary>
        private int screenWidth;
        private int screenHeight;
        private LinearLayout launchpadContainer;
        private int applicationBarPaddingTopNormalPixels;
        /// <summary>
        /// Updated on every orientation check, so duplicate configuration events are ignored.
        /// </summary>
        private Lanrabex.UI.ScreenOrientation screenOrientationLastKnown;
        /// <summary>
        /// Copied at pause time; OnResume compares it with the current orientation to catch
        /// rotations that happened while paused.
        /// </summary>
        private Lanrabex.UI.ScreenOrientation screenOrientationBeforeDeactivation;
        /// <summary>
        /// Resolved in PerformPostBootstrappingTasks; null before that.
        /// </summary>
        private IFingerprintService fingerprintService;
        /// <summary>
        /// Root of the inflated layout; CaptureScreenshot draws this view into the saved image.
        /// </summary>
        private View mainView;
        /// <summary>
        /// Null until PerformPostBootstrappingTasks resolves it from the container.
        /// </summary>
        private Calcium.Logging.ILog log;
        /// <summary>
        /// Null until PerformPostBootstrappingTasks; while null, BeginInvoke falls back to
        /// RunOnUiThread and ignores the deferral count.
        /// </summary>
        private ISynchronizationContext synchronizationContext;
        /// <summary>
        /// Static, so the bootstrapper runs only once per process, even when the activity is
        /// recreated.
        /// </summary>
        private static bool bootstrapperRan;
        /// <summary>
        /// Receives progress steps from the bootstrapper and from this activity; its callbacks are
        /// empty here, so the reports are discarded.
        /// </summary>
        private BootstrapperProgressMonitor monitor;
        /// <summary>
        /// Start time of OnCreateCore, used to log how long the UI ran before it began waiting for
        /// the bootstrapper.
        /// </summary>
        private DateTime onCreateTime;
        /// <summary>
        /// Per-instance guard, set together with the view model flag before the welcome slider is
        /// started.
        /// </summary>
        private bool waitingForWelcomeSlider;
        /// <summary>
        /// Written in OnPause with the UTC time of the pause.
        /// </summary>
        private DateTime pausedTime;
        /// <summary>
        /// Created in OnCreateStage2; UpdateOrientationLock needs it to refresh accelerometer
        /// monitoring.
        /// </summary>
        private SensorsInternal sensors;

        /// <summary>
        /// async void: exceptions thrown after the first await are logged here and not rethrown.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            // Any exception from OnCreateCore, including the one it rethrows after reporting, ends
            // here.
            try
            {
                using (new TimerTool("OnCreateCore"))
                {
                    await this.OnCreateCore(bundle);
                }
            }
            catch (System.Exception ex)
            {
                // The .NET exception is converted to a Java throwable so the Android logger can
                // print its stack.
                Log.Error(logTag, "OnCreate threw exception.", ex.ToThrowable());
            }
        }

        /// <summary>
        /// Order matters: theme, dependency registration, binding registry, base.OnCreate, content
        /// view, screenshot, bootstrapper, then stage two. Each step relies on the ones before it.
        /// </summary>
        private async Task OnCreateCore(Bundle bundle)
        {
            // Compared with DateTime.Now later to log how long start-up ran before the
            // bootstrapper wait began.
            this.onCreateTime = DateTime.UtcNow;

            // Kept so OnResume can open the launch URI once bootstrapping completes.
            StartedWithIntent = this.Intent;

            // The theme must be set before base.OnCreate and before the content is inflated.
            this.SetTheme(Resource.Style.Theme_Lanrabex_Browser);

            using (new TimerTool("TryBlock1"))
            {
                try
                {
                    // Set before anything can fail, so the first OnResume waits for
                    // PerformFinalUITasks even if later steps here are slow.
                    this.activityNewlyCreated = true;

                    // Registered early so that code resolving Context or Activity during
                    // bootstrapping gets this instance; OnResume registers the current instance
                    // again.
                    Calcium.Dependency.Register(this as Context);
                    Calcium.Dependency.Register(this as Activity);

                    using (new TimerTool("BindingRegistryConfiguration.Run"))
                    {
                        BindingRegistryConfiguration.Run();
                    }

                    using (new TimerTool("BaseOnCreate"))
                    {
                        // Runs after the binding registry is configured, so bindings exist before
                        // the views are inflated.
                        base.OnCreate(bundle);
                    }

                    using (new TimerTool("SetContentView"))
                    {
                        // Inflated without a parent and kept in mainView, because the screenshot
                        // code needs the root view itself.
                        this.mainView = this.LayoutInflater.Inflate(layoutResourceId, null);
                        this.SetContentView(this.mainView);
                    }

                    using (new TimerTool("Block_hideRevealAllContent"))
                    {
                        // This frame holds the image and progress bar that SafelySetCapture fills
                        // in.
                        this.hideRevealAllContent = this.FindViewById<FrameLayout>(Resource.Id.hideRevealAllContent);

                        // Shows the screenshot saved at the last pause while the rest of start-up
                        // runs.
                        this.SafelySetCapture();
                    }

                    // Both callbacks are empty, so the monitor only tracks progress calls and
                    // shows nothing on screen.
                    this.monitor = new BootstrapperProgressMonitor(progress =>
                    {
                    },
                    description =>
                    {
                    });

                    using (new TimerTool("RunBootstrapper"))
                    {
                        // Returns at once on first launch, because the real work runs on a
                        // separate thread.
                        this.RunBootstrapper();
                    }

                    this.RecordTime("0.6");

                    base.RespondsToBackButton = false;

                    this.RecordTime("1");
                }
                catch (System.Exception ex)
                {
                    // The break happens only while a debugger is attached, so release runs go
                    // straight to reporting.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();

                    try
                    {
                        // The report includes two levels of inner exception and the stack trace.
                        // Resolving the analytics service can itself fail this early in start-up,
                        // so it has its own catch.
                        Calcium.Dependency.Resolve<IAnalyticsService>().SendException($"Launch Exception: {ex}, Inner1 {ex?.InnerException}, Inner2 {ex?.InnerException?.InnerException}, Stacktrace {ex.StackTrace}");
                    }
                    catch (System.Exception ex2)
                    {
                        // A failed report is logged and does not hide the original exception,
                        // which is rethrown next.
                        Log.Error(logTag, "Unable to log exception.", ex2);
                    }

                    // The exception is sent to analytics and then rethrown, so OnCreate still logs
                    // it.
                    throw;
                }
            }

            // The system tray is shown at start; later code may change this through the view
            // model's FullScreen and SystemTrayVisible settings.
            using (new TimerTool("SetSystemTrayVisibility"))
            {
                this.Window.SetSystemTrayVisibility(true);
            }

            // Progress is reported only after the main block has succeeded.
            this.monitor.IncrementProgress("System Tray Initialized");

            using (new TimerTool("SetBehindContentView"))
            {
                // An empty container becomes the sliding menu's behind view; the launchpad view is
                // added to it later in PerformFinalUITasks.
                this.launchpadContainer = new LinearLayout(this);
                this.SetBehindContentView(this.launchpadContainer);

                using (new TimerTool("OnCreateStage2"))
                {
                    // The returned task is not awaited. Stage two catches and logs its own
                    // exceptions, and its first Task.Yield lets OnCreateCore return right away.
                    this.OnCreateStage2(bundle, this.monitor);
                }
            }
        }

        /// <summary>
        /// The first creation in a process runs the bootstrapper on a background thread. Later
        /// creations only repeat the per-activity setup.
        /// </summary>
        private void RunBootstrapper()
        {
            // The static flag is read and written on the UI thread in OnCreate, so activity
            // recreations in the same process run the bootstrapper only once.
            if (bootstrapperRan == false)
            {
                // Set before the thread starts, so any creation after this point, even one during
                // bootstrapping, takes the else branch.
                bootstrapperRan = true;

                var bootstrapperStart = DateTime.UtcNow;

                var uiContext = Calcium.UIContext.Instance;
                // Initialized on the UI thread before any background work begins.
                uiContext.Initialize();

                // The bootstrapper and app object are created here, then used by both the
                // UI-thread step and the background thread.
                var bootstrapper = new LauncherBootstrapper();
                BrowserApp browserApp = new BrowserApp();

                // The UI-critical part of the bootstrapper runs on the UI thread, before the
                // background thread starts.
                bootstrapper.InitializeCriticalToUI();

                // A dedicated, named thread keeps the long bootstrap work off the UI thread and
                // off the thread pool.
                new Thread(async () =>
                {
                    try
                    {
                        using (new TimerTool("PerformPreBootstrapperRun"))
                        {
                            // The pre-run step gets the same app object and monitor as RunAsync
                            // and runs before it.
                            bootstrapper.PerformPreBootstrapperRun(browserApp, this.monitor);
                        }

                        Log.Info(logTag, "Bootstrapper Start");

                        this.monitor.IncrementProgress("Running boostrapper");
                        // The activity is passed in, so the bootstrapper can reach the context it
                        // registers.
                        await bootstrapper.RunAsync(this, browserApp, this.monitor);

                        // Runs on the bootstrapper thread, so the dependencies it resolves must be
                        // safe to use from another thread.
                        this.PerformPostBootstrappingTasks();
                    }
                    catch (System.Exception ex)
                    {
                        Log.Error("Bootstrapper raised exception.", ex.ToString());

                        if (System.Diagnostics.Debugger.IsAttached)
                            System.Diagnostics.Debugger.Break();

                        // The error dialog must be built on the UI thread, so it is posted from
                        // this thread; the text includes the full exception.
                        this.RunOnUiThread(() => this.ShowErrorDialog("Please take screen shot of this and send it to apps@support.example. " + ex));
                    }
                    finally
                    {
                        // No need for the UI thread to block, so we signal
                        // that the call has made the Dependency object ready for UI thread.
                        this.bootstrapperResetEvent.Set();

                        // Logs the bootstrap time measured from bootstrapperStart, whether it
                        // succeeded or failed.
                        Log.Info(logTag, "Bootstrapper End Took: " + (DateTime.UtcNow - bootstrapperStart));
                    }
                }) { Name = "Bootstrapper" }.Start();
            }
            else
            {
                // A new activity in the same process still needs its own messenger, log, view
                // model and tab-close animator.
                this.PerformPostBootstrappingTasks();
                // The event is set at once, so the wait in OnCreateStage2 returns without delay on
                // a recreated activity.
                this.bootstrapperResetEvent.Set();
            }
        }

        /// <summary>
        /// Builds a dialog with a title and message only and no buttons; callers off the UI thread
        /// must post it with RunOnUiThread.
        /// </summary>
        private void ShowErrorDialog(string message)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetTitle("Oops, something went wrong.");
            builder.SetMessage(message);
            builder.Show();
        }

        /// <summary>
        /// Reads the services from the dependency container once it is filled, and connects the
        /// view model to this activity.
        /// </summary>
        private void PerformPostBootstrappingTasks()
        {
            // Resolved first, so any BeginInvoke from here on posts through the synchronization
            // context and not through RunOnUiThread.
            this.synchronizationContext = Calcium.Dependency.Resolve<ISynchronizationContext>();
            this.log = Calcium.Dependency.Resolve<Calcium.Logging.ILog>();
            // Until this line Messenger is null, which is why the intent and activity-result
            // handlers fall back to the container.
            this.Messenger = Calcium.Dependency.Resolve<IMessenger>();

            this.fingerprintService = Calcium.Dependency.Resolve<IFingerprintService>();

            // Progress label only; the theme is chosen on the next lines.
            this.monitor.IncrementProgress("Setting Theme");

            if (AppSettings.Instance.Theme.ThemeType == ThemeType.LightAndTransparent)
            {
                // The theme can only be chosen here because the setting is read once bootstrapping
                // has set up AppSettings.
                this.SetTheme(Resource.Style.Theme_Lanrabex_Browser_Transparent);
            }


            // Retrieve MainViewModel instance
            var mainViewModel = (MainViewModel)Calcium.Dependency.Resolve<IMainViewModel>();


                // The property-changed handler added here is removed again in OnDestroy, so the
                // view model does not keep a destroyed activity alive.
                this.ViewModel = mainViewModel;
            this.ViewModel.PropertyChanged += this.HandleViewModelPropertyChanged;

            // Also published through the static field for nested helpers and other code.
            MainActivity.MainViewModel = mainViewModel;

            // The orientation at bootstrap time is stored in AppConfiguration;
            // HandleOrientationChanged keeps it current afterwards.
            var appConfig = Calcium.Dependency.Resolve<AppConfiguration>();
            this.screenOrientationLastKnown = this.Resources.Configuration.Orientation.ToScreenOrientation();
            appConfig.ScreenOrientation = screenOrientationLastKnown;

            // Created per activity, because it holds a reference to this instance.
            this.closeTabAnimator = new CloseTabAnimatorInternal(this);

            // HandleGlobalLayout writes KeyboardShowing into this service on every layout pass.
            this.keyboardService = Calcium.Dependency.Resolve<IKeyboardService>();

            Log.Info(logTag, "PerformPostBootstrappingTasks End");
        }

        /// <summary>
        /// The launch lock shows at launch, and again on an activation after a while away; while it
        /// shows, an enrolled finger on the sensor opens it too.
        /// </summary>
        Task Calcium.Messaging.IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>.ReceiveMessageAsync(Calcium.ApplicationModel.ApplicationLifeCycleMessage message)
        {
            // && binds tighter than ||, so Launching always counts, while Activated counts only
            // with FastResumeExpired. For example, Activated with FastResumeExpired false gives
            // false and no prompt.
            bool lockShows = message.State == Calcium.ApplicationModel.ApplicationLifeCycleState.Launching
                || message.State == Calcium.ApplicationModel.ApplicationLifeCycleState.Activated && message.FastResumeExpired;
            // All three must hold: the lock shows, a launch passcode is required, and the
            // fingerprint service asks for a fingerprint at launch.
            if (lockShows && AppSettings.Instance.LaunchPasscodeRequired && this.fingerprintService.LaunchFingerprintRequired)
            {
                this.fingerprintService.Authenticate();
            }
            // The work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Finds and configures views while the bootstrapper runs, then hands off to
        /// PerformFinalUITasks.
        /// </summary>
        private async Task OnCreateStage2(Bundle bundle, BootstrapperProgressMonitor monitor)
        {
            // Any exception is logged as a WTF entry and not rethrown, because no caller awaits
            // this task.
            try
            {
                // Yields so that OnCreate can return before this stage begins.
                await Task.Yield();

                Log.Info(logTag, "OnCreateStage2 Start");

                // API levels below 21 require the cookie sync manager to exist before any WebView
                // is used.
                if ((int)Build.VERSION.SdkInt < 21)
                {
                    // Skipped on API 21 and later.
                    Android.Webkit.CookieSyncManager.CreateInstance(this);
                }

                // Must exist before UpdateOrientationLock runs, because that method uses it
                // without a null check.
                this.sensors = new SensorsInternal(this);

                // The monitor is marked complete here, before the views are found and before the
                // bootstrapper has finished.
                monitor.Complete();

                this.RecordTime("2");

                // Gives screenWidth and screenHeight their first values, which the sliding-menu
                // fade needs once the menu starts scrolling.
                this.RecordScreenSize();

                using (new TimerTool("TaskRunWebIconDatabase"))
                {
                    // Runs on a pool thread and is not awaited; on API 18 and later the lambda
                    // does nothing.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        if ((int)Build.VERSION.SdkInt < 18)
                        {
                            try
                            {
                                // Mode 0 is Android's private mode, so the icons directory belongs
                                // to this app only.
                                var dir = GetDir("icons", 0);
                                using (new TimerTool("WebIconDatabase"))
                                {
                                    Android.Webkit.WebIconDatabase.Instance.Open(dir.Path);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Only a warning is logged, so a failed icon database does not
                                // stop start-up.
                                this.log.Warn("Unable to open the WebIconDatabase", ex);
                            }
                        }
                    }).ConfigureAwait(false);
                }

                using (new TimerTool("FindViewById_1"))
                {
                    // The menu slides in from the left edge.
                    this.SlidingMenu.Mode = MenuMode.Left;

                    this.mediaControllerRoot = this.FindViewById(Resource.Id.mediaControllerRoot);
                    this.vuMeter = this.FindViewById(Resource.Id.vuMeter);
                    this.mediaControllerView = this.FindViewById<MediaControllerView>(Resource.Id.mediaControllerView);
                    // Hidden until the media controller service is given these views in
                    // PerformFinalUITasks.
                    this.mediaControllerView.Visibility = ViewStates.Invisible;
                    this.mediaControllerAndVUMeterContainer = this.FindViewById(Resource.Id.vuMeterAndControllerContainer);
                    this.tabShadeView = this.FindViewById(Resource.Id.tabShadeView);
                }

                this.RecordTime("4");


                using (new TimerTool("Chunk1"))
                {
                    this.SlidingMenu.ShadowWidthRes = Resource.Dimension.ApplicationBar_Width_Normal_Portrait;

                    this.SlidingMenu.BehindOffsetRes = Resource.Dimension.HubSecondaryMenu_Normal_BehindOffset;
                    this.SlidingMenu.ShadowDrawableRes = Resource.Drawable.shadow;
                    // A fade degree of 0.25 dims the content only partly as the menu opens.
                    this.SlidingMenu.FadeDegree = 0.25f;
                    this.SlidingMenu.TouchModeAbove = TouchMode.Margin;
                    // This handler fades the application bar as the menu opens; it uses
                    // screenWidth, recorded above.
                    this.SlidingMenu.ViewAbove.PageScrolled += this.HandleSlidingMenuLaunchpadPageScrolled;

                    this.fullScreenView = this.FindViewById<FullScreenView>(Resource.Id.fullScreenView);
                    this.RecordTime("5");

                    this.screenOrientationLock = this.FindViewById<ScreenOrientationLock>(Resource.Id.multipleFormFactorOrientationLock);
                    // A toggle on the lock control is forwarded to the view model's toggle
                    // command.
                    this.screenOrientationLock.ToggleOrientationLock += this.HandleScreenToggleOrientationLockChanged;

                    this.viewPager = this.FindViewById<ViewPagerEx>(Resource.Id.tabWebViewsContainer);
                    this.webViewsContainer = this.viewPager;
                    this.viewPager.SwipeSwitchesTabs = false;
                    // A high limit keeps the pages of all tabs alive instead of destroying the web
                    // views that are off screen.
                    this.viewPager.OffscreenPageLimit = 100;
                    this.browserTabStrip = this.FindViewById<TabStrip>(Resource.Id.browserTabStrip);
                    this.RecordTime("6");
                    this.tabStripFooter = this.FindViewById<View>(Resource.Id.tabFooter);
                    this.dropDownMenu = this.FindViewById<DropDownMenuGrid>(Resource.Id.dropDownMenu);
                    // Pixel sizes are read once here and used by layout code later.
                    this.addressBarHeight = this.Resources.GetDimensionPixelSize(Resource.Dimension.AddressBar_Normal_Height);
                    this.tabsContainerHeight = this.Resources.GetDimensionPixelSize(2131099703);

                    this.tabsContainer = this.FindViewById<ViewGroup>(Resource.Id.tabsContainer);
                    this.progressBar = this.FindViewById<ProgressBar>(Resource.Id.progressBar);
                    this.toolbarNormalHeight = this.Resources.GetDimensionPixelSize(2131099667);
                    // Used to prevent the layout going out from under the progressBar.
                    this.progressBarMarginTop = this.Resources.GetDimensionPixelSize(2131099702);

                    this.tabCloseImage = this.FindViewById<ImageView>(Resource.Id.tabCloseImage);

                    this.RecordTime("7");

                    // Created now, but it is wired to the view model only in PerformFinalUITasks
                    // through InitializeAfterBootstrapper.
                    this.slidingMenuController = new SlidingMenuController(this);
                }

                this.RecordTime("8");

                using (new TimerTool("Chunk2"))
                {
                    // Application bar
                    this.applicationBar = this.FindViewById<ApplicationBar>(Resource.Id.appBar);
                    // The top padding of the app bar in normal mode, in pixels.
                    this.applicationBarPaddingTopNormalPixels =
                        this.Resources.GetDimensionPixelSize(Resource.Dimension.appBar_paddingTop_normal);
                    // Hidden until bindings and layout have been applied to it.
                    this.applicationBar.Visibility = ViewStates.Invisible;
                    // Long presses reach the view model only after bootstrapping is complete;
                    // earlier ones are dropped.
                    this.applicationBar.ItemLongPress += this.HandleApplicationBarItemLongPress;
                    this.searchSuggestionsView = this.FindViewById<SearchSuggestionsView>(Resource.Id.tileGrid);

                }

                this.RecordTime("9");

                // This is the only place where this run-loop is waiting for the dependency object to be set up.
                Log.Info(logTag, "Awaiting bootstrapper task Start - Time so far: " + (DateTime.Now - onCreateTime));

                

                // The blocking wait runs on a pool thread, so the UI thread stays free while the
                // bootstrapper finishes.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    var joinStart = DateTime.Now;
                    // Waits for up to 30 seconds, then carries on even if the bootstrapper has not
                    // finished.
                    this.bootstrapperResetEvent.WaitOne(30000);

                    // Logs how long the pool thread actually waited.
                    Log.Info(logTag, "Bootstrapper joined after UI thread waited: " + (DateTime.Now - joinStart));

                    // The final UI work goes back to the UI thread after the wait.
                    SafeExecutor.BeginSafeInvoke(this.PerformFinalUITasks);
                });

                this.RegisterReceivers();
            }
            catch (System.Exception ex)
            {
                // Any failure in this stage is logged as a WTF entry and swallowed.
                Log.Wtf(logTag, Java.Lang.Throwable.FromException(ex), "OnCreateStage2 raised an exception.");
            }
        }

        

        /// <summary>
        /// The check matters because ViewModel is only assigned in PerformPostBootstrappingTasks.
        /// </summary>
        private void HandleApplicationBarItemLongPress(object sender, ApplicationBarItemLongPressEventArgs e)
        {
            if (BootstrapperCompletionSignaler.Instance.IsBootstrappingComplete)
            {
                this.ViewModel.HandleMainApplicationBarItemLongPress(e.ApplicationBarRegion, e.DataContext);
            }
        }

        /// <summary>
        /// Finishes setup that needs services and the view model, and ends by signalling that
        /// bootstrapping is complete.
        /// </summary>
        private void PerformFinalUITasks()
        {
            // Runs on the UI thread, posted there by BeginSafeInvoke after the bootstrapper wait.
            using (new TimerTool("PerformFinalUITasks"))
            {
                try
                {
                    this.RecordTime("10");

                    // Resolve the captive AddressBar child control
                    this.addressBar = new AddressBar(this);
                    // Reads the static MainViewModel, which PerformPostBootstrappingTasks sets, so
                    // that must have run first.
                    this.addressBar.ReadOnly = MainViewModel.AddressBarReadOnly;

                    
                    // The address bar lives inside the application bar as an auxiliary view.
                    applicationBar.AddAuxiliaryView(addressBar);


                    // Screen size is recorded again now, before the tile size, which depends on
                    // screenWidth, is worked out.
                    this.RecordScreenSize();
                    this.UpdateTileSize();
                    // Places the pages below the tab container unless the view model starts in
                    // full screen.
                    this.InitializeTranslations(ViewModel.FullScreen);

                    using (new TimerTool("ShowLaunchPadAtStartup"))
                    {
                        if (AppSettings.Instance.ShowLaunchPadAtStartup)
                        {
                            // Inflated without a parent, then added to the behind container with
                            // full width and height.
                            this.launchpadView = (LaunchpadView)this.LayoutInflater.Inflate(Resource.Layout.LaunchpadView, null);
                            // Initialized before being added, because it depends on services
                            // created by bootstrapping.
                            launchpadView.InitalizeAfterBootstrapper();

                            this.launchpadContainer.AddView(this.launchpadView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                        }
                        else
                        {
                            // The launchpad is built about four seconds later, and only after
                            // bootstrapping completes, to keep start-up fast.
                            using (new TimerTool("DelayLaunchpadCreation"))
                            {
                                // The four-second wait runs on a pool thread; the inflation is
                                // then posted back to the UI thread, because views must be created
                                // there.
                                ThreadPool.QueueUserWorkItem(async _ =>
                                {
                                    await Task.Delay(4000);

                                    this.BeginInvoke(() =>
                                    {
                                        BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (s, b) =>
                                        {
                                            using (new TimerTool("launchpadView"))
                                            {
                                                this.launchpadView = (LaunchpadView)this.LayoutInflater.Inflate(Resource.Layout.LaunchpadView, null);
                                                launchpadView.InitalizeAfterBootstrapper();

                                                this.launchpadContainer.AddView(this.launchpadView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                                            }
                                        };
                                    });
                                });
                            }
                        }
                    }

                    using (new TimerTool("Chunk3"))
                    {
                        // The VU meter view is cast to IVUMeter, so the view in the layout must
                        // implement it.
                        Calcium.Dependency.Resolve<Lanrabex.Browser.Services.IMediaControllerService>()
                            .SetElements((IVUMeter)this.vuMeter, this.mediaControllerView, this.mediaControllerRoot);
                        // Registered so that other code can resolve the full-screen view from the
                        // container.
                        Calcium.Dependency.Register<Lanrabex.Browser.Controls.IFullScreenView>(this.fullScreenView);
                        // Subscribing here means the messages this activity handles arrive only
                        // after its views are set up.
                        this.Messenger.Subscribe(this);

                        // Sets the UI version of the AddressBar
                        MainViewModel.AddressBar = this.addressBar;
                        // Focus changes on the address bar collapse the app bar or reset its text.
                        this.addressBar.PropertyChanged += this.HandleAddressBarPropertyChanged;

                        // Gives the view model the live application bar from this layout.
                        MainViewModel.ApplicationBar = this.applicationBar;

                        // Every system UI visibility change is published as a screen dimensions
                        // change.
                        this.Window.DecorView.SystemUiVisibilityChange += this.HandleSystemUiVisibilityChange;

                        this.slidingMenuController.InitializeAfterBootstrapper();

                        // The adapter pages over the view model's browser view models, one page
                        // per tab.
                        this.browserPagerAdapter = new BrowserPagerAdapter(MainViewModel.BrowserViewModels);
                        this.viewPager.Adapter = this.browserPagerAdapter;

                        // A page chosen by swipe or by code is reported back to the view model by
                        // position.
                        this.viewPager.PageSelected += (sender, e) =>
                        {
                            var position = e.Position;
                            MainViewModel.HandlePagerItemSelectedChanged(position);
                        };

                        // The tab strip is attached once bootstrapping completes.
                        BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (s, e) =>
                        {
                            this.browserTabStrip.SetViewPager(this.viewPager);
                        };

                        // Registered as IBrowserViewResolver so others can find browser views
                        // through this activity.
                        Calcium.Dependency.Register<IBrowserViewResolver>(this);

                        this.searchSuggestionsView.SuggestionClick += this.HandleSuggestionClick;

                        this.addressBar.SubmitText += (o, e) =>
                        {
                            // Submitted text and toolbar clicks go to the address bar controller
                            // on the view model.
                            this.ViewModel.AddressBarController.UponSubmitText(e.Text);
                        };

                        this.addressBar.ToolbarItemClick += (o, e) =>
                        {
                            this.ViewModel.AddressBarController.UponToolbarItemClick(e.ToolbarItem);
                        };

                        // Layout bindings need the view model, address bar and app bar set above.
                        bindingApplicator.ApplyBindings(this, "ViewModel", layoutResourceId);

                        // The drop-down menu is set up after the layout bindings above.
                        this.dropDownMenu.InitializeAfterBootstrapper();
                    }



                    using (new TimerTool("Chunk4"))
                    {
                        // TwoWay keeps the typed text and AddressBarText in step in both
                        // directions.
                        BindingExpression addressBarTextBindingExp = new BindingExpression()
                        {
                            Target = nameof(AddressBar.Text),
                            Source = nameof(MainViewModel.AddressBarController) + "." + nameof(MainViewModel.AddressBarController.AddressBarText),
                            Mode = BindingMode.TwoWay,
                        };
                        // A separate applicator from bindingApplicator; its bindings are removed
                        // through the unbind actions kept in unbindActions.
                        var applicator = new BindingApplicator();
                        var unbindAddressBarTextAction = applicator.ApplyBinding(addressBarTextBindingExp, this.addressBar, MainViewModel);
                        // The unbind actions are kept so that OnDestroy can detach the bindings
                        // and not leak the view model.
                        this.unbindActions.Add(unbindAddressBarTextAction);

                        // OneWayToSource sends the control's focus state to the view model and
                        // never the other way.
                        BindingExpression textBoxFocussedBindingExp = new BindingExpression()
                        {
                            Target = nameof(AddressBar.TextBoxFocussed),
                            Source = nameof(MainViewModel.AddressBarController) + "." + nameof(MainViewModel.AddressBarController.AddressBarFocussed),
                            Mode = BindingMode.OneWayToSource,
                        };
                        var unbindTextBoxFocussedAction = applicator.ApplyBinding(textBoxFocussedBindingExp, this.addressBar, MainViewModel);
                        this.unbindActions.Add(unbindTextBoxFocussedAction);

                        // OneTime copies the toolbar items once; later changes to AddressBarItems
                        // are not pushed.
                        BindingExpression toolbarItemsBindingExp = new BindingExpression()
                        {
                            Target = nameof(AddressBar.ToolbarItems),
                            Source = nameof(MainViewModel.AddressBarController) + "." + nameof(MainViewModel.AddressBarController.AddressBarItems),
                            Mode = BindingMode.OneTime,
                        };

                        var unbindToolbarItemsAction = applicator.ApplyBinding(toolbarItemsBindingExp, this.addressBar, MainViewModel);
                        this.unbindActions.Add(unbindToolbarItemsAction);

                        using (new TimerTool("appBar.ApplyBindings"))
                        {
                            // The app bar applies its own bindings before its deferred layout
                            // runs.
                            this.applicationBar.ApplyBindings();
                        }

                        using (new TimerTool("appBar.PerformDeferredLayout"))
                        {
                            // Layout runs only after the bindings, so measured sizes use the bound
                            // content.
                            this.applicationBar.PerformDeferredLayout();
                        }

                        // The suggestions view acts as its own data context.
                        this.searchSuggestionsView.DataContext = this.searchSuggestionsView;

                        using (new TimerTool("speechController.Init"))
                        {
                            this.mediaControllerView.InitializeAfterBootstrapper();
                        }

                        // The activity behaves as a navigation to the view model: an activation
                        // with no source or target page.
                        INavigationAware navigationAware = MainViewModel;
                        using (new TimerTool("navigationAware.HandleNavigatedTo"))
                        {
                            navigationAware.HandleNavigatedTo(new NavigatedArgs(null, null, NavigationType.Activation, true));
                        }

                        // Deferred so that the margins are measured once layout has run.
                        this.BeginInvoke(this.SetMargins);

                        using (new TimerTool("ViewModel.UponFirstLayout"))
                        {
                            // Runs after navigation, so the view model has already received
                            // HandleNavigatedTo.
                            this.ViewModel.UponFirstLayout();
                        }

                        // The secure-window flag is applied now that the view model exists.
                        this.RefreshWindowSecure();
                    }

                    using (new TimerTool("NotifyBootstrappingComplete_BeginInvoke"))
                    {
                        this.BeginInvoke(() =>
                        {
                            // Posted so the listeners for completion run after the setup above has
                            // been processed.
                            BootstrapperCompletionSignaler.Instance.NotifyBootstrappingComplete();
                        });
                    }

                    using (new TimerTool("Chunk5"))
                    {
                        // beginInitTime is set when the activity object is constructed, so the
                        // time covers more than OnCreate.
                        TimeSpan mainActivityTime = DateTime.UtcNow - this.beginInitTime;
                        this.RecordTime("MainActivity took: " + mainActivityTime);
                        this.RecordTime("Total time: " + (DateTime.UtcNow - this.beginInitTime));
                        Log.Info(logTag, "MainActivity took " + mainActivityTime);

                        // A change in root height larger than 200 dips is taken to be the keyboard
                        // opening or closing.
                        this.keyboardHeightGuess = ConvertDipsToPixels(this, 200);

                        // GetRootView caches the content view, so this field and later calls
                        // return the same view.
                        this.rootView = this.GetRootView();
                        // The layout-change handler runs once and removes itself; the global
                        // layout handler keeps running for keyboard detection.
                        this.rootView.LayoutChange += this.HandleRootViewLayoutChanged;
                        this.rootView.ViewTreeObserver.GlobalLayout += this.HandleGlobalLayout;

                        this.RecordTime("OnCreate2 finished. Took: " + (DateTime.UtcNow - this.beginInitTime));

                        // Posted so the timing is recorded after the current UI work has run.
                        this.BeginInvoke(() =>
                        {
                            this.ViewModel.RecordTiming(Views.AnalyticsTiming.MainActivityStartTime, mainActivityTime);
                        });

                        // Tells subscribers the main view is ready, after the setup above.
                        this.Messenger.PublishAsync(new MainViewReadyMessage());

                        // Releases the first OnResume, which is waiting on this semaphore.
                        this.secondarySemaphore.Release();
                    }
                }
                catch(System.Exception ex)
                {
                    // A failure is logged and shown in a dialog so it is seen on the device.
                    Log.Wtf(logTag, Java.Lang.Throwable.FromException(ex), "PerformFinalUITasks raised an exception.");
                    this.ShowErrorDialog("PerformFinalUITasks " + ex);
                }
            }
        }

        /// <summary>
        /// Example: screenWidth 1080, hub offset 80 and grid padding 16 give 1080 − 80 − 2 × 16 =
        /// 968 pixels passed in with the tile padding.
        /// </summary>
        private void UpdateTileSize()
        {
            var hubIconWidth = this.Resources.GetDimensionPixelOffset(Resource.Dimension.HubSecondaryMenu_Normal_BehindOffset);
            var screenWidthOverride = screenWidth - hubIconWidth;

            var tilePadding = this.Resources.GetDimensionPixelOffset(Resource.Dimension.HubTile_Normal_Size_Internal_Padding);
            var totalGridWidth = this.Resources.GetDimensionPixelOffset(Resource.Dimension.Grid_Tile_Padding_Horizontal);

            Lanrabex.Browser.Launcher.UI.Controls.TileWidthCalculator.CalculatePixelWidth(screenWidthOverride - (2 * totalGridWidth), tilePadding);
        }

        /// <summary>
        /// Runs on every layout pass, so KeyboardShowing follows each open and close.
        /// </summary>
        private void HandleGlobalLayout(object sender, System.EventArgs eventArgs)
        {
            // The gap between the window height and the content height is taken to be the space
            // used by the soft keyboard.
            var heightDiff = rootView.RootView.Height - rootView.Height;

            // Example: window 2000 px and content 1300 px give a gap of 700, above a 600 px
            // threshold at density 3, so the keyboard counts as showing.
            if (heightDiff > this.keyboardHeightGuess)
            {
                this.keyboardService.KeyboardShowing = true;
            }
            else
            {
                this.keyboardService.KeyboardShowing = false;
            }
        }

        /// <summary>
        /// Converts using the display metrics; for example, 200 dips at density 3.0 give 600
        /// pixels.
        /// </summary>
        private static float ConvertDipsToPixels(Context context, float valueInDp)
        {
            var displayMetrics = context.Resources.DisplayMetrics;
            var shiftInDp = TypedValue.ApplyDimension(ComplexUnitType.Dip, valueInDp, displayMetrics);

            return shiftInDp;
        }

        /// <summary>
        /// Only the first layout matters. The handler removes itself after stopping the start-up
        /// timer.
        /// </summary>
        private void HandleRootViewLayoutChanged(object sender, View.LayoutChangeEventArgs e)
        {
            // The flag guards against layout events already queued before the handler is removed.
            if (this.rootViewLaidOut)
                return;

            this.rootViewLaidOut = true;

            this.GetRootView().LayoutChange -= this.HandleRootViewLayoutChanged;

            this.RecordTime("Root view laid out");
            // Disposing the field-created timer ends the measurement from construction to first
            // layout; it is cleared so this happens once.
            this.mainTimerTool?.Dispose();
            this.mainTimerTool = null;
        }

        /// <summary>
        /// No sizes are sent; subscribers read the new dimensions themselves.
        /// </summary>
        private void HandleSystemUiVisibilityChange(object sender, View.SystemUiVisibilityChangeEventArgs e)
        {
            this.Messenger.PublishAsync(new ScreenDimensionsChangedEvent());
        }

        /// <summary>
        /// async void event handler; exceptions are handled by ExecuteSafelyAsync, so none escape
        /// to the caller.
        /// </summary>
        private async void HandleSuggestionClick(object sender, SearchSuggestionsView.SuggestionClickEventArgs e)
        {
            await SafeExecutor.ExecuteSafelyAsync(async () =>
            {
                await MainViewModel.AddressBarController.HandleSuggestionClick(e.SearchResult).ConfigureAwait(false);
            }).ConfigureAwait(false);
        }
    }
}
