/*
 * Routes browser messages and navigation events to the owning MainViewModel, mostly acting only
 * when they concern the currently selected browser. The instance subscribes itself to the
 * messenger when it is constructed, so the handlers below run on message delivery. Navigated
 * messages persist state for any browser and reset the UI for the selected one. Drag and
 * manipulation messages show or hide the tab headers, and view state changes refresh command
 * states. Navigation handling also trims the undo-close-tab list and can divert a link into a new
 * tab, while the remaining methods forward back, forward and stop to the selected browser.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Services;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.UI;
using Lanrabex.Logging;
using Lanrabex.UI;
using System.Runtime.CompilerServices;
using Calcium.ApplicationModel;
using Newtonsoft.Json.Linq;
using Calcium.Messaging;
using Lanrabex.Browser.Views.Messages;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        private partial class BrowserControllerInternal
            :
            ObservableBase,
            IMessageSubscriber<BrowserSwipeEvent>,
            IMessageSubscriber<BrowserDragEvent>,            
            IMessageSubscriber<BrowserManipulationCompletedEvent>,            
            IMessageSubscriber<BrowserViewStateChangedMessage>,
            IMessageSubscriber<BrowserNavigatingMessage>,
            IMessageSubscriber<BrowserNavigatedMessage>,
            IMessageSubscriber<AcceptsCookiesChangedEvent>
        {
            private readonly MainViewModel vm;

            /// <summary>
            /// The controller subscribes itself through the messenger passed in.
            /// </summary>
            internal BrowserControllerInternal(MainViewModel vm, IMessenger messenger)
                : base()
            {
                this.vm = vm;
                // Subscription happens before the constructor returns, so vm is assigned first and
                // is already set for any message delivered from here on.
                messenger.Subscribe(this);
            }

            internal void RefreshSelectedBrowser()
            {
                // The field is copied to a local so the null check and the command call use the
                // same instance.
                var selectedBrowserHost = vm.selectedBrowserViewModel;
                if (selectedBrowserHost == null)
                {
                    return;
                }

                selectedBrowserHost.Commands.RefreshCommand.Execute(null);
            }

            async Task IMessageSubscriber<BrowserNavigatedMessage>.ReceiveMessageAsync(BrowserNavigatedMessage message)
            {
                // State is persisted for every navigated browser, not only the selected one, and
                // this happens before the selection check.
                vm.PersistStateSafely();

                /* Then continue to also update the UI, if this is the selected browser. */
                if (vm.selectedBrowserViewModel != message.Payload)
                {
                    return;
                }

                // ExecuteSafelyAsync is given a description of the call site for use if
                // ResetCurrentBrowserUIAsync fails.
                await SafeExecutor.ExecuteSafelyAsync(
                    vm.ResetCurrentBrowserUIAsync,
                    $"Error raised in call to {nameof(vm.ResetCurrentBrowserUIAsync)} when {nameof(MainViewModel)} received {nameof(BrowserNavigatedMessage)}.");
            }

            Task IMessageSubscriber<BrowserDragEvent>.ReceiveMessageAsync(BrowserDragEvent message)
            {
                // Drags from background tabs are ignored; only the selected browser changes tab
                // header visibility.
                if (message.Sender != vm.selectedBrowserViewModel)
                {
                    return Task.CompletedTask;
                }

                if (message.Payload == SwipeDirection.Down)
                {
                    // The condition reduces to "not full screen, or the browser allows it":
                    // outside full screen a downward drag always shows the headers, while in full
                    // screen it does so only when ManipulationAffectsTabAndAppBarVisibility is
                    // true.
                    if (!vm.fullScreen || (vm.fullScreen && vm.selectedBrowserViewModel.ManipulationAffectsTabAndAppBarVisibility))
                    {
                        vm.UpdateTabHeaderState(true);
                    }
                }
                else if (message.Payload == SwipeDirection.Up)
                {
                    // Hide the tab headers
                    vm.tabHeadersActivityTime = DateTime.UtcNow - vm.tabHeaderVisibilityTimeout;
                    // The activity time set just above lies one full tabHeaderVisibilityTimeout in
                    // the past (with a 3-second timeout it becomes now minus 3 seconds), so the
                    // headers count as idle for the whole timeout when this update runs.
                    vm.UpdateTabHeaderState(false);
                }

                return Task.CompletedTask;
            }

            /// <summary>
            /// Applies the same rules as the drag handler, but when a manipulation finishes, so the
            /// final direction also settles header visibility.
            /// </summary>
            Task IMessageSubscriber<BrowserManipulationCompletedEvent>.ReceiveMessageAsync(BrowserManipulationCompletedEvent message)
            {
                if (message.Sender != vm.selectedBrowserViewModel)
                {
                    return Task.CompletedTask;
                }

                if (message.Payload == SwipeDirection.Down)
                {
                    if (!vm.fullScreen || (vm.fullScreen && vm.selectedBrowserViewModel.ManipulationAffectsTabAndAppBarVisibility))
                    {
                        vm.UpdateTabHeaderState(true);
                    }
                }
                else if (message.Payload == SwipeDirection.Up)
                {
                    // Hide the tab headers
                    vm.tabHeadersActivityTime = DateTime.UtcNow - vm.tabHeaderVisibilityTimeout;
                    vm.UpdateTabHeaderState(false);
                }

                return Task.CompletedTask;
            }

            Task IMessageSubscriber<BrowserSwipeEvent>.ReceiveMessageAsync(BrowserSwipeEvent message)
            {
                // Swipe events are accepted and completed without any effect; header visibility is
                // driven by the drag and manipulation-completed events instead.
                return Task.CompletedTask;
            }
                        
            async Task IMessageSubscriber<BrowserViewStateChangedMessage>.ReceiveMessageAsync(BrowserViewStateChangedMessage message)
            {
                // The selection check runs inside ExecuteSafelyAsync, so both the check and the
                // command refresh are covered by the view model's error handling.
                await vm.ExecuteSafelyAsync(
                    async () =>
                    {
                        if (vm.selectedBrowserViewModel != message.BrowserViewModel)
                        {
                            return;
                        }

                        // The unsafe variant is used because the surrounding ExecuteSafelyAsync
                        // already wraps this call.
                        await vm.Commands.UpdateCommandsUnsafe();
                    });
            }
            
            /// <summary>
            /// Returns true only when the URI has been handed to NewTabCommand to open in a new
            /// tab; otherwise it returns false.
            /// </summary>
            public bool HandleBrowserNavigation(BrowserViewModel browserViewModel, System.Uri uri, BrowserNavigationMode navigationMode)
            {
                // Any navigation, in any tab, marks the open browsers for persistence.
                vm.persistCurrentBrowsers = true;

                if (browserViewModel == vm.selectedBrowserViewModel)
                {
                    vm.waitingForBackButton = false;

                    // Reset things that need to be reset before each navigation
                    vm.ResetLayoutUponBrowserNavigation();
                }

                // Make sure close tab undo list isn't cleared immediately.
                var now = DateTime.UtcNow;
                var tabClosedTime = vm.AppSettings.TabClosedTime;
                // The undo list is kept only within the window after the last tab close. For
                // example, with a 10-second window a tab closed 4 seconds ago keeps the list,
                // while a close 11 seconds ago, or no recorded close at all, clears it. Being
                // exactly at the limit still keeps it, because the comparison is strictly greater.
                if (!tabClosedTime.HasValue || now - tabClosedTime.Value > TabControllerInternal.timeToShowUndoCloseTabs)
                {
                    vm.Behaviors.UndoCloseTabBehavior.ResetList();
                }

                // The returned task is not awaited, so navigation handling continues without
                // waiting for the ad call.
                SafeExecutor.ExecuteSafelyAsync(
                    async () =>
                    {
                        await vm.AdController.ShowAdOnNavigationAsync();
                    });

                if (vm.openNextLinkInNewTab)
                {
                    // The flag is cleared before the tab is opened, so only one link is diverted
                    // per request. The new tab reuses the source browser's extension and saves
                    // history.
                    vm.OpenNextLinkInNewTab = false;
                    var newTabArgs = new NavigateCommandArgs(
                        uri?.ToString(),
                        TabMode.New,
                        focusTab: true,
                        navigationOptions: NavigationOptions.SaveHistory,
                        browserExtension: browserViewModel.BrowserExtension,
                        requestOrigin: NavigateRequestOrigin.Internal);

                    vm.Commands.NewTabCommand.Execute(newTabArgs);
                    return true;
                }

                return false;
            }

            internal string GetHomepageUrl()
            {
                return WellKnownUrls.CommandUrls.UserHomePage;
            }
            
            internal void NavigateBack(object arg)
            {
                vm.selectedBrowserViewModel?.Commands.NavigateBackCommand.Execute(null);
            }

            internal bool CanNavigateBack(object arg)
            {
                var selectedTabContent = vm.selectedBrowserViewModel;
                // With no selected browser, back is unavailable; otherwise the selected browser's
                // own back command decides.
                if(selectedTabContent == null)
                {
                    return false;
                }

                return selectedTabContent.Commands.NavigateBackCommand.CanExecute(null);                
            }

            internal void NavigateForward(object arg)
            {
                vm.selectedBrowserViewModel?.Commands.NavigateForwardCommand.Execute(null);
            }

            internal bool CanNavigateForward(object arg)
            {
                var selectedTabContent = vm.selectedBrowserViewModel;
                if (selectedTabContent == null)
                {
                    return false;
                }

                return selectedTabContent.Commands.NavigateForwardCommand.CanExecute(null);
            }

            internal void StopPageLoading()
            {
                vm.selectedBrowserViewModel?.Stop();
            }

            internal bool CanStopPageLoading()
            {
                var selectedTabContent = vm.selectedBrowserViewModel;
                if (selectedTabContent == null)
                {
                    return false;
                }

                // Stopping is allowed only while the selected browser reports that it is loading.
                return selectedTabContent.Loading;
            }
        }
    }
}
