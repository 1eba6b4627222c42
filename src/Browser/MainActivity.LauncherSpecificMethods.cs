/*
 * Reacts to application bar, sliding menu, address bar and configuration events for the main
 * activity, and defers UI work through BeginInvoke. Orientation changes flow from
 * OnConfigurationChanged, which waits for bootstrapping if needed, to OnConfigurationChangedCore,
 * which drops repeats. From there they reach HandleOrientationChanged, which records the screen
 * size and defers saving the orientation, publishing it and refreshing margins across several UI
 * cycles. The screenWidth recorded here is what the launchpad scroll handler uses to fade the
 * application bar. The remaining members handle focus, visual state and app bar state messages.
 */
using Android.Graphics;
using Android.Views;
using Calcium.Concurrency;
using Calcium;
using Calcium.Messaging;
using Microsoft.Phone.Controls;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Views;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using SlidingMenuSharp;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        void RegisterReceivers()
        {
        }

        /// <summary>
        /// Only state changes raised by this activity's application bar are handled; messages from
        /// other senders are ignored.
        /// </summary>
        System.Threading.Tasks.Task Calcium.Messaging.IMessageSubscriber<AppBarStateChangingEvent>.ReceiveMessageAsync(AppBarStateChangingEvent message)
        {
            // Cancels the animation to the backdrop if the application bar is
            // undergoing a state change (for instance if an animating is still occurring).
            if (message.Sender == this.applicationBar)
            {
                var newApplicationBarState = message.Payload;

                // Leaving the address bar's focus on any change except into top content mode (the address bar being typed in; the app bar sends no Back state).
                if (newApplicationBarState != ApplicationBarState.TopContentMode && newApplicationBarState != this.applicationBar.State)
                {
                    this.addressBar.EnterUnfocusedState();
                }

                if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    // In portrait top content mode always shows the system tray. Leaving it restores
                    // the setting for full screen.
                    if (newApplicationBarState == ApplicationBarState.TopContentMode && newApplicationBarState != applicationBar.State)
                    {
                        // Turn on
                        this.Window.SetSystemTrayVisibility(true);
                    }
                    else if (this.applicationBar.State == ApplicationBarState.TopContentMode && newApplicationBarState != ApplicationBarState.TopContentMode)
                    {
                        // When top content mode ends, the tray shows only if the view model is not
                        // in full screen and wants the tray visible.
                        var systemTrayVisibility = !ViewModel.FullScreen && ViewModel.SystemTrayVisible;

                        this.Window.SetSystemTrayVisibility(systemTrayVisibility);
                    }
                }
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void HandleSlidingMenuLaunchpadPageScrolled(object sender, PageScrolledEventArgs e)
        {
            var offsetPixels = System.Math.Abs(e.PositionOffsetPixels);
            // At rest, the bar is fully opaque.
            if (offsetPixels == 0)
            {
                this.applicationBar.Alpha = 1;
            }
            else
            {
                // Fades the bar as the launchpad slides in, using the fraction of uncovered width
                // still left. With a 1080-pixel screen and a 280-pixel behind offset, minimumShow
                // is 800, and an offset of 200 gives alpha 0.75.
                var minimumShow = this.screenWidth - this.SlidingMenu.BehindOffset;
                var showUnit = (minimumShow - offsetPixels) / (float)minimumShow;
                this.applicationBar.Alpha = showUnit;
            }
        }

        private async void HandleAddressBarPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Focusing the address bar hides everything except the top content. Losing focus
            // resets the address bar text on a later UI pass.
            if (e.PropertyName == nameof(this.addressBar.TextBoxFocussed))
            {
                if (this.addressBar.TextBoxFocussed)
                {
                    await this.applicationBar.HideAllButTopContent(false);
                }
                else
                {
                    // We should reset the address bar on the next UI loop
                    BeginInvoke(() =>
                    {
                        this.ViewModel.AddressBarController.ResetAddressBarText();
                    });
                }
            }
        }

        /// <summary>
        /// Executes the specified action without returning to
        /// caller immediately.
        /// </summary>
        /// <param name="action">
        /// The action to execute; typically a lambda.
        /// </param>
        /// <param name="pushCount">
        /// The number of times to push the execution back a cycle.
        /// </param>
        private void BeginInvoke(System.Action action, uint pushCount = 0)
        {
            // With a synchronization context, the action is posted and can be pushed back
            // pushCount cycles. Without one, pushCount is ignored and RunOnUiThread is used, which
            // runs the action at once when already on the UI thread.
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.PostWithDeferralAsync(action, pushCount);
            }
            else
            {
                this.RunOnUiThread(action);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.main, menu);

            // Returning true shows the inflated main menu.
            return true;
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
        }

        public void OnTabReselected(int position)
        {
        }

        System.Threading.Tasks.Task IMessageSubscriber<ClearFocusRequest>.ReceiveMessageAsync(ClearFocusRequest message)
        {
            // Moving focus to the window layout takes it away from whichever view held it.
            var control = this.FindViewById<View>(Resource.Id.WindowLayout);
            control?.RequestFocus();

            return System.Threading.Tasks.Task.CompletedTask;
        }

        System.Threading.Tasks.Task IMessageSubscriber<VisualStateChangeRequest>.ReceiveMessageAsync(VisualStateChangeRequest message)
        {
            // Only visual state requests sent by MainViewModel are applied.
            if (message.Sender == MainViewModel)
            {
                var stateName = message.StateName;
                var useAnimation = message.UseAnimation;

                this.SetVisualState(stateName, useAnimation);
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            var bootstrapperCompletionSignaler = BootstrapperCompletionSignaler.Instance;

            // Before bootstrapping, the change is applied once bootstrapping completes, using the
            // configuration captured now.
            if (bootstrapperCompletionSignaler.IsBootstrappingComplete)
            {
                this.OnConfigurationChangedCore(newConfig);
            }
            else
            {
                bootstrapperCompletionSignaler.BootstrappingComplete += (sender, args) =>
                {
                    this.OnConfigurationChangedCore(newConfig);
                };
            }
        }

        private void OnConfigurationChangedCore(Android.Content.Res.Configuration newConfig)
        {
            // Events may be raised twice on certain versions of the API.
            // We compare the previous screen orientation
            // to the new one and only act when they differ.
            var newOrientation = newConfig.Orientation.ToScreenOrientation();
            // The last known orientation is updated even when unchanged, so a repeated event does
            // nothing.
            var performUpdates = this.screenOrientationLastKnown != newOrientation;
            this.screenOrientationLastKnown = newOrientation;

            if (performUpdates)
            {
                this.HandleOrientationChanged(newOrientation);
            }
        }

        private void HandleOrientationChanged(Lanrabex.UI.ScreenOrientation newOrientation)
        {
            this.RecordScreenSize();
            this.UpdateTileSize();

            // With a synchronization context, each nested BeginInvoke posts the work one more
            // cycle later. The orientation is saved and published at the second level, and margins
            // and status bar color are refreshed at the fourth.
            this.BeginInvoke(() =>
            {
                this.BeginInvoke(() =>
                {
                    // Save orientation to AppConfiguration
                    Calcium.Dependency.Resolve<AppConfiguration>().ScreenOrientation = newOrientation;

                    this.Messenger.PublishAsync(new ScreenOrientationChangedMessage(this, newOrientation));

                    this.BeginInvoke(() =>
                    {
                        this.BeginInvoke(() =>
                        {
                            this.SetMargins();
                            this.RefreshStatusBarColor();
                        });
                    });
                });
            });
        }

        private void RecordScreenSize()
        {
            using (new TimerTool("RecordScreenSize"))
            {
                var display = this.WindowManager.DefaultDisplay;
                var size = new Point();
                display.GetSize(size);

                // Record current size for later use if in SlidingMenu
                this.screenWidth = size.X;
                this.screenHeight = size.Y;
            }
        }

        public override void OnBackPressed()
        {
            // A missing view model counts as unhandled, so the system back behavior runs.
            var handled = this.ViewModel?.ProcessBackButtonPressed() ?? false;
            if (handled == false)
            {
                base.OnBackPressed();
            }
        }

        private void SetSelectedBrowserViewModel()
        {
            var model = MainViewModel?.SelectedBrowserViewModel;
            if (model == null)
            {
                return;
            }

            // Animates the pager to the selected tab's position in the list.
            var index = MainViewModel.BrowserViewModels.IndexOf(model);

            this.viewPager.SetCurrentItem(index, true);
        }

        /// <summary>
        /// Cached after the first calculation and not recalculated afterwards.
        /// </summary>
        private int? titleBarHeight;

        private int GetSystemTrayHeight()
        {
            var window = this.Window;
            var decorView = window.DecorView;

            // Returns 0 while the status bar is hidden, without filling the cache.
            if (decorView.SystemUiVisibility == StatusBarVisibility.Hidden)
            {
                return 0;
            }

            if (!this.titleBarHeight.HasValue)
            {
                var rect = new Android.Graphics.Rect();
                decorView.GetWindowVisibleDisplayFrame(rect);
                var statusBarHeight = rect.Top;
                var contentViewTop = window.FindViewById(Android.Resource.Id.Content).Top;
                // The result is the content view's top minus the visible frame's top. For example,
                // 80 minus 24 gives 56.
                this.titleBarHeight = contentViewTop - statusBarHeight;
            }

            return this.titleBarHeight.Value;
        }

        private void HandleScreenToggleOrientationLockChanged(object sender, ScreenOrientationLock.ToggleOrientationLockEventArgs e)
        {
            var viewModel = this.ViewModel;
            // An orientation lock toggle from the screen indicator runs the view model's command;
            // the event arguments are not used.
            viewModel.Commands.ToggleOrientationLockCommand.Execute(null);
        }

        /// <summary>
        /// Sets the orientation lock of the launcher based on the MainViewModel.SupportedPageOrientation.
        /// </summary>
        private void UpdateOrientationLock()
        {
            // Other orientation values leave RequestedOrientation unchanged, but the accelerometer
            // state is still refreshed.
            switch (ViewModel.SupportedPageOrientation)
            {
                case SupportedPageOrientation.Portrait:
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
                    break;
                case SupportedPageOrientation.Landscape:
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
                    break;
                case SupportedPageOrientation.PortraitOrLandscape:
                    RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
                    break;
            }

            // Refresh the accelorometer monitoring state.  This stops and starts the
            // monitoring depending on whether or not the orientation has been locked.
            this.sensors.RefreshAccelorometerMonitoringState();
        }

        /// <summary>
        /// Cached root content view. Read it through GetRootView, which looks it up on first use.
        /// </summary>
        private Android.Views.View rootView_UseMethod;

        private Android.Views.View GetRootView()
        {
            if (this.rootView_UseMethod == null)
            {
                this.rootView_UseMethod = this.FindViewById(Android.Resource.Id.Content);
            }

            return this.rootView_UseMethod;
        }
    }
}
