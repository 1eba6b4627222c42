/*
 * Holds two nested helpers of the main view model, and each one works through the vm reference it
 * stores. The browser-controller part sends cleaned address-bar input to the selected tab. It also
 * resets layout and browser UI when a BrowserNavigatingMessage arrives, and exposes the browser
 * service's cookie switch as a bindable property. CoachMarksManager shows the swipe-right coach
 * mark through ICoachMarkService when settings allow it and tracks which marks it has on screen in
 * two flags. On dismissal it records in AppSettings that the mark should stay hidden.
 */
using Calcium;
using Calcium.ApplicationModel;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.Networking;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UI;
using Calcium.UIModel;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Theming;
using Lanrabex.Logging;
using Lanrabex.Services;
using Lanrabex.UI;
using System.Threading.Tasks;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Settings;
using Lanrabex.UI.Controls;
using Lanrabex.Licensing;
using Android.Views;
using AndroidProcess = Android.OS.Process;
using Android.Content;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel : CustomViewModel,
        IMessageSubscriber<ActionPerformedEvent>,
        IMainViewModel,
        IMessageSubscriber<DownloadCompleteMessage>,
        IMessageSubscriber<ThemePropertyChangedMessage>,
        IMessageSubscriber<ChangeVisibilityRequest<LaunchpadViewModel>>,
        IMessageSubscriber<ChangeVisibilityRequest<HubViewModel>>,
        IMessageSubscriber<GetVisibilityMessage<LaunchpadViewModel>>,
        IMessageSubscriber<MakeTabVisibleRequest>,
        IMessageSubscriber<FullScreenRequest>,
        IMessageSubscriber<ApplicationLifeCycleMessage>,
        IMessageSubscriber<AppBarModeRequest>,
        IMessageSubscriber<SaveStateRequest>,
        IMessageSubscriber<LoadStateRequest>,
        IMessageSubscriber<ScreenOrientationChangedMessage>,
        IMessageSubscriber<PasscodeEnteredCorrectlyMessage>,
        IMessageSubscriber<FingerprintAuthenticatedMessage>,
        IMessageSubscriber<PrivateBrowsingRequest>,
        IMessageSubscriber<AppBarStateChangingEvent>,
        IMessageSubscriber<MainViewReadyMessage>,
        IMessageSubscriber<KeyboardStateChangedMessage>,
        IMessageSubscriber<InUseMessage>,
        IMessageSubscriber<SettingRemovedEventArgs>,
        IMessageSubscriber<RequiredOrientationChangedMessage>,
        IMessageSubscriber<NetworkAvailabilityChangedMessage>,
        IMessageSubscriber<ExitAppRequest>,
        IMessageSubscriber<MediaButtonEvent>,
        IMessageSubscriber<KeyPressMessage>,
        IRootViewModel
    {
        private partial class BrowserControllerInternal : ObservableBase,
            IMessageSubscriber<BrowserSwipeEvent>,
            IMessageSubscriber<BrowserDragEvent>,
            IMessageSubscriber<BrowserManipulationCompletedEvent>,
            IMessageSubscriber<BrowserViewStateChangedMessage>,
            IMessageSubscriber<BrowserNavigatingMessage>,
            IMessageSubscriber<BrowserNavigatedMessage>,
            IMessageSubscriber<AcceptsCookiesChangedEvent>
        {
            /// <summary>
            /// Cancels any pending address-bar autocomplete request first, then navigates the
            /// selected tab in place. When CleanUrl yields null, or no tab is selected, nothing is
            /// navigated.
            /// </summary>
            internal void NavigateCurrentBrowser(string url)
            {
                vm.AddressBarController.CancelAutoCompleteWebClient();
                var cleanedUrl = vm.CleanUrl(url);
                if (cleanedUrl == null)
                {
                    return;
                }
                vm.SelectedBrowserViewModel?.Commands.NavigateCommand.Execute(new NavigateCommandArgs(cleanedUrl, TabMode.Existing));
            }

            /// <summary>
            /// Each navigation start resets the main view's layout and the current browser UI, and
            /// the handler returns an already completed task.
            /// </summary>
            Task IMessageSubscriber<BrowserNavigatingMessage>.ReceiveMessageAsync(BrowserNavigatingMessage message)
            {
                vm.ResetLayoutUponBrowserNavigation();
                vm.ResetCurrentBrowserUIAsync();
                return Task.CompletedTask;
            }

            /// <summary>
            /// Holds no cookie state of its own, so a change event only raises PropertyChanged for
            /// AcceptsCookies, and bindings then re-read the value from the browser service.
            /// </summary>
            Task IMessageSubscriber<AcceptsCookiesChangedEvent>.ReceiveMessageAsync(AcceptsCookiesChangedEvent message)
            {
                this.OnPropertyChanged(nameof(AcceptsCookies));
                return Task.CompletedTask;
            }

            /// <summary>
            /// Reads and writes straight through to browserService.AcceptsAndProvidesCookies, and
            /// only code in this assembly can set it.
            /// </summary>
            public bool AcceptsCookies
            {
                get { return (vm.browserService.AcceptsAndProvidesCookies); }
                internal set { vm.browserService.AcceptsAndProvidesCookies = value; }
            }
        }

        internal class CoachMarksManager
        {
            /// <summary>
            /// Keys under which AppSettings stores each coach mark's dialog display state.
            /// DismissCoachMark saves Hide under them, and ShowCoachMarks checks the right-hand key
            /// with ShouldShowDialog.
            /// </summary>
            private const string rightCoachMarkId = "SwipeRightCoachMark";
            private const string leftCoachMarkId = "SwipeLeftCoachMark";

            /// <summary>
            /// Set while this manager has a mark on screen. They keep ShowCoachMarks from showing a
            /// second mark and make DismissCoachMark ignore marks it did not show.
            /// </summary>
            private bool leftCoachMarkVisible;
            private bool rightCoachMarkVisible;

            private readonly MainViewModel vm;

            internal CoachMarksManager(MainViewModel vm)
            {
                this.vm = vm;
            }

            internal void ShowCoachMarks()
            {
                var coachMarkService = Dependency.Resolve<ICoachMarkService>();

                // Nothing new is shown while either mark is still up, so repeated navigations do
                // not re-show it.
                if (leftCoachMarkVisible || rightCoachMarkVisible)
                    return;

                var settings = vm.AppSettings;

                // The swipe-right mark appears only when the launchpad is not opened at startup,
                // the enterprise setting allows the mark, and its display state has not been saved
                // as hidden. The flag is set before the service call so the next check sees it.
                if (settings.ShowLaunchPadAtStartup == false
                    && settings.EnterpriseSettings.SwipeForLaunchpadCoachMarkEnabled
                    && settings.ShouldShowDialog(rightCoachMarkId))
                {
                    rightCoachMarkVisible = true;
                    coachMarkService.ShowCoachMark(CoachMarkLocation.SwipeRight);
                }
            }

            /// <summary>
            /// Returns false without touching the service when the requested mark is not flagged
            /// visible. For SwipeRight the Hide state is saved only while the enterprise setting is
            /// on, while SwipeLeft always saves it. Any other location skips both branches, still
            /// asks the service to dismiss it, and returns true.
            /// </summary>
            internal bool DismissCoachMark(CoachMarkLocation location)
            {
                if (location == CoachMarkLocation.SwipeRight)
                {
                    if (rightCoachMarkVisible == false) return false;
                    rightCoachMarkVisible = false;
                    if (vm.AppSettings.EnterpriseSettings.SwipeForLaunchpadCoachMarkEnabled)
                        vm.AppSettings.SaveDialogDisplayState(rightCoachMarkId, AppSettings.DialogDisplayState.Hide);
                }
                else if (location == CoachMarkLocation.SwipeLeft)
                {
                    if (leftCoachMarkVisible == false) return false;
                    leftCoachMarkVisible = false;
                    vm.AppSettings.SaveDialogDisplayState(leftCoachMarkId, AppSettings.DialogDisplayState.Hide);
                }
                Dependency.Resolve<ICoachMarkService>().DismissCoachMark(location);

                return true;
            }
        }
    }
}
