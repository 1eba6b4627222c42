/*
 * Mirrors MainViewModel property changes onto the activity's views and window.
 * HandleViewModelPropertyChanged switches on the changed property name and calls the matching
 * update, such as showing or hiding tabs, selecting the pager page or locking orientation. The
 * same switch also drives updates to the status bar color and full-screen state. Property names
 * without a case are ignored.
 */
using Calcium.Messaging;
using Lanrabex.Browser.Views;
using Lanrabex.UI;

namespace Lanrabex.Browser
{
    public partial class MainActivity
    {
        /// <summary>
        /// MainViewModelEvent messages are received and ignored.
        /// </summary>
        System.Threading.Tasks.Task IMessageSubscriber<MainViewModelEvent>.ReceiveMessageAsync(MainViewModelEvent message)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void HandleViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MainViewModel.TabHeadersVisible):
                    if (MainViewModel.TabHeadersVisible)
                    {
                        ShowTabs();
                    }
                    else
                    {
                        HideTabs();
                    }
                    break;
                case nameof(MainViewModel.SwipingEnabled):
                    this.SlidingMenu.IsSlidingEnabled = MainViewModel.SwipingEnabled;
                    break;
                case nameof(MainViewModel.SelectedBrowserViewModel):
                    SetSelectedBrowserViewModel();
                    break;
                case nameof(MainViewModel.ApplicationBarMode):
                    this.applicationBar.Mode = MainViewModel.ApplicationBarMode;
                    break;
                case nameof(MainViewModel.SupportedPageOrientation):
                    UpdateOrientationLock();
                    break;
                case nameof(MainViewModel.TabShadeVisible):
                    // The tab shade fades to half opacity when visible and to transparent
                    // otherwise, over 150 ms.
                    var shadeAlpha = MainViewModel.TabShadeVisible ? 0.5f : 0f;
                    this.tabShadeView.Animate().Alpha(shadeAlpha).SetDuration(150).WithLayer();
                    break;
                case nameof(MainViewModel.SystemTrayColor):
                    RefreshStatusBarColor();
                    break;
                case nameof(MainViewModel.FullScreen):
                    RefreshFullScreen();
                    break;
                case nameof(MainViewModel.ShouldCaptureDeactivationScreenshot):
                    if (!MainViewModel.ShouldCaptureDeactivationScreenshot)
                    {
                        DeleteScreenshotSafely();
                    }
                    break;
                case nameof(MainViewModel.AddressBarReadOnly):
                    if (this.addressBar != null)
                    {
                        // Falls back to read-only when the view model is absent.
                        this.addressBar.ReadOnly = MainViewModel?.AddressBarReadOnly ?? true;
                    }
                    break;
            }
        }

        private void RefreshStatusBarColor()
        {
            var window = this.Window;
            SystemUIUtility.SetStatusBarColor(window, MainViewModel.SystemTrayColor);
            // The sliding menu background takes the same color as the status bar.
            this.SlidingMenu.SetBackgroundColor(MainViewModel.SystemTrayColor);
        }

        private void RefreshFullScreen()
        {
            if (ViewModel.FullScreen)
            {
                // In full screen, the tray stays visible only when it is set to always visible and
                // the full-screen exception is off.
                var systemTrayVisibility = AppSettings.Instance.SystemTrayAlwaysVisible && AppSettings.Instance.SystemTrayAlwaysVisible_ExceptFullscreen == false;
                this.Window.SetSystemTrayVisibility(systemTrayVisibility);

                this.Window.SetImmersiveMode(true);
            }
            else
            {
                var systemTrayVisibility = AppSettings.Instance.SystemTrayAlwaysVisible;
                this.Window.SetSystemTrayVisibility(systemTrayVisibility);

                this.Window.SetImmersiveMode(false);
            }

            RefreshStatusBarColor();

            // Layout is dependent upon if System Tray is 
            // visible or not.
            SafeExecutor.BeginSafeInvoke(SetMargins);
        }

        private void RefreshWindowSecure()
        {
            var enabled = AppSettings.Instance.WindowSecure;
            // The setting is reapplied on every call, which happens on pause and when an existing
            // activity resumes.
            this.Window.SetWindowSecurity(enabled);
        }
    }
}
