/*
 * Handles activity lifecycle and system callbacks for the browser's main activity. Most handlers
 * attach to BootstrapperCompletionSignaler's BootstrappingComplete event, so results, permissions,
 * intents and resume work reach the messenger or view model only after bootstrapping. OnPause
 * records the time and orientation, which OnResume compares against to detect a rotation while
 * paused. OnDestroy detaches from the messenger and view model, then runs the stored unbind
 * actions and removes bindings. Each failure there is only logged, so base.OnDestroy still runs.
 */
using System;
using Android.App;
using Android.Views;
using Calcium.ApplicationModel;
using Calcium.Services;
using Lanrabex.UI;
using SafeExecutor = Lanrabex.SafeExecutor;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        private Lanrabex.Services.IKeyboardService keyboardService;
        private float keyboardHeightGuess;
        private bool rootViewLaidOut;

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (sender, args) =>
            {
                // 5150 is the request code that StartWelcomeSliderActivity uses. That result
                // clears the view model's waiting flag; any other result is published as an
                // ActivityResultMessage.
                if (requestCode == 5150)
                {
                    ViewModel.WaitingForWelcomeSlider = false;
                }
                else
                {
                    // Resolves the messenger from the container when the activity's own property
                    // is not yet set.
                    var messenger = this.Messenger ?? Calcium.Dependency.Resolve<IMessenger>();
                    messenger.PublishAsync(new ActivityResultMessage(requestCode, resultCode, data), true);
                }
            };
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) =>
            {
                Calcium.Dependency.Resolve<IMessenger>().PublishAsync(new PermissionRequestResultMessage(requestCode, permissions, grantResults));
            };
        }

        private void StartWelcomeSliderActivity()
        {
            var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(Lanrabex.Browser.Views.SplashActivity));
            intent.AddFlags(Android.Content.ActivityFlags.NoAnimation);

            StartActivityForResult(intent, 5150);
        }

        protected override void OnPause()
        {
            if (BootstrapperCompletionSignaler.Instance.IsBootstrappingComplete)
            {
                // Window security, view model pause work and the screenshot run only after
                // bootstrapping. The timestamp and orientation below are recorded on every pause.
                this.RefreshWindowSecure();

                MainViewModel.HandlePaused();

                if (MainViewModel.ShouldCaptureDeactivationScreenshot)
                {
                    this.CaptureScreenshotSafely();
                }
            }

            this.pausedTime = DateTime.UtcNow;
            this.screenOrientationLastKnown = this.ScreenOrientation;
            // Saved so that OnResume can tell whether the screen rotated while the activity was
            // paused.
            this.screenOrientationBeforeDeactivation = this.screenOrientationLastKnown;

            base.OnPause();
        }

        private Lanrabex.UI.ScreenOrientation ScreenOrientation
        {
            get { return this.Resources.Configuration.Orientation.ToScreenOrientation(); }
        }

        protected override async void OnResume()
        {
            base.OnResume();

            if (activityNewlyCreated)
            {
                // A newly created activity waits on the secondary semaphore before queuing its
                // resume work.
                await this.secondarySemaphore.WaitAsync();
            }

            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) =>
            {
                SafeExecutor.ExecuteSafely(() =>
                {
                    Calcium.Dependency.Register<Android.App.Activity>(this);
                    Calcium.Dependency.Register<Android.Content.Context>(this);

                    // Set the app language the user requested this
                    // needs to run before anything tries to load
                    // a resource from file, otherwise new screens will
                    // still be using the language the OS detected on first
                    // load.
                    if (!string.IsNullOrWhiteSpace(AppSettings.Instance.PreferredLanguage))
                    {
                        AppSettings.Instance.InitializeUICultureForActivity(this);
                    }

                    // Clears any scroll guard left from before the pause, so tab animations can
                    // run again.
                    this.ignoreScrollNotifications = false;

                    var uri = StartedWithIntent?.Data;

                    if (uri != null)
                    {
                        SafeExecutor.PushSafeInvoke(() =>
                        {
                            // Deferred one cycle so that the tab selection and resume work below
                            // happen first. A configuration URL goes to its protocol handler.
                            if (uri.Scheme == Enterprise.EnterpriseService.BrowserConfigurationProtocol)
                                this.Messenger.PublishAsync(new Enterprise.ProtocolHandlerEvent(this, uri.ToString()));
                            else
                                MainViewModel.ProcessIntentUri(uri.ToString());
                        }, 1);

                        // Cleared so that a later resume does not process the same URI again.
                        StartedWithIntent = null;
                    }

                    RefreshStatusBarColor();

                    // These refreshes run only when an existing activity resumes, not on its first
                    // resume after creation.
                    if (!activityNewlyCreated)
                    {
                        RefreshFullScreen();
                        this.RefreshWindowSecure();

                        // Do a margins refresh here.
                        // This is because sometimes the margin
                        // adjustments fail on first application launch.
                        applicationBar?.PerformDeferredLayout();
                        launchpadView?.ApplicationBar?.PerformDeferredLayout();

                        var newScreenOrientation = this.ScreenOrientation;
                        if (this.screenOrientationBeforeDeactivation != newScreenOrientation)
                        {
                            HandleOrientationChanged(newScreenOrientation);
                        }
                    }

                    {
                        MainViewModel.HandleResume();

                        // Moves the pager to the selected tab without animation. An index of -1
                        // means no tab is selected, and the pager is left as it is.
                        var index = this.ViewModel.SelectedBrowserViewModelIndex;
                        if (index > -1)
                        {
                            this.viewPager.SetCurrentItem(index, false);
                        }

                        // After this, later resumes take the not-newly-created path.
                        this.activityNewlyCreated = false;
                    }

                    // Skips the first-launch check while the activity is already waiting for the
                    // welcome slider.
                    if (!this.waitingForWelcomeSlider)
                    {
                        if (new Lanrabex.Browser.Settings.BasicPreferencesManager(this).IsFirstTimeLaunch())
                        {
                            this.ViewModel.WaitingForWelcomeSlider = true;
                            this.waitingForWelcomeSlider = true;
                            StartWelcomeSliderActivity();
                        }
                    }
                });
            };
        }

        internal static Android.Content.Intent StartedWithIntent { get; set; }

        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);

            // Only an intent that carries data is kept for OnResume to process. Every intent is
            // still published below.
            if (intent.Data != null)
                StartedWithIntent = intent;

            // The intent is published once bootstrapping is complete,
            // for example when a file is opened or a link is clicked.
            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (a, b) =>
            {
                var messenger = this.Messenger ?? Calcium.Dependency.Resolve<IMessenger>();
                messenger.PublishAsync(new IntentReceivedMessage(intent), true);
                // A tag the device's NFC reader read goes to the pages that listen for tags.
                if (Lanrabex.Browser.NfcModel.NfcTag.FromIntent(intent) is Lanrabex.Browser.NfcModel.NfcTag tag)
                    messenger.PublishAsync(new Lanrabex.Browser.NfcModel.NfcTagReceivedMessage(this, tag));
            };
        }

        protected override void OnDestroy()
        {
            try
            {
                // Each cleanup step is guarded so that base.OnDestroy, in the finally block,
                // always runs.
                this.Messenger?.Unsubscribe(this);

                var viewModel = this.ViewModel;

                if (viewModel != null)
                {
                    viewModel.PropertyChanged -= HandleViewModelPropertyChanged;
                    viewModel.PerformPreExit();
                }

                try
                {
                    // A failing unbind action is logged, and the loop moves on to the next one.
                    foreach (var action in this.unbindActions)
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex1)
                        {
                            this.log.Warn("Unable to perform unbind action.", ex1);
                        }
                    }
                }
                catch (Exception ex2)
                {
                    this.log.Warn("Unable to iterate over unbind actions.", ex2);
                }

                try
                {
                    this.bindingApplicator?.RemoveBindings();
                }
                catch (Exception ex3)
                {
                    this.log.Warn("Unable to perform unbind action.", ex3);
                }
            }
            finally
            {
                base.OnDestroy();
            }
        }

        public event EventHandler<EventArgs> ContextMenuClosed;

        public override void OnContextMenuClosed(IMenu menu)
        {
            base.OnContextMenuClosed(menu);

            // Raised after the base handling, for listeners that need to know the context menu has
            // closed.
            this.ContextMenuClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
