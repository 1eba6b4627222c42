/*
 * Reacts to the main view model's navigation events, which the constructor subscribes to. On each
 * arrival it consumes a pending open-URL setting, applies the initial visual states once,
 * refreshes colors and queues auxiliary initialization. It then awaits the post-launch dialog, and
 * only after that shows coach marks and schedules ad preloading, so a coach mark cannot appear
 * before the dialog step has finished.
 */
using System;
using Calcium.Navigation;
using Calcium.Messaging;
using Calcium.Services;
using System.Collections.Generic;
using Calcium;
using Calcium.UIModel;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        private class NavigationHandlersInternal
        {
            private readonly MainViewModel vm;

            internal NavigationHandlersInternal(MainViewModel viewModel)
            {
                this.vm = viewModel;

                vm.NavigatedTo += HandleNavigatedTo;
                vm.NavigatingFrom += HandleNavigatingFrom;
            }

            /// <summary>
            /// As an event handler it returns void, so the raiser cannot await it. Everything in
            /// the first ExecuteSafely block runs before the dialog is awaited.
            /// </summary>
            private async void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
            {
                vm.ExecuteSafely(() =>
                {
                    vm.waitingForBackButton = false;

                    var settingsService = Dependency.Resolve<ISettingsService>();
                    // The URL setting is removed once used, so it opens a single time. An empty
                    // stored value is left in place and ignored. The navigate message is published
                    // without awaiting it.
                    if (settingsService.TryGetSetting(OpenUrlKey, out string url))
                    {
                        if (!string.IsNullOrEmpty(url))
                        {
                            settingsService.RemoveSetting(OpenUrlKey);
                            var args = new NavigateCommandArgs(url, TabMode.Existing);
                            vm.Messenger.PublishAsync(args);
                        }
                    }

                    // Runs only on the first arrival, and later navigations back to this view keep
                    // the existing visual states. Private mode is switched on before
                    // RefreshPrivateBrowsingState so the refresh sees it.
                    if (vm.visualStatesInitialized == false)
                    {
                        vm.SetOrientationLockedVisualState(vm.AppSettings.LockOrientation);

                        if (vm.AppSettings.StartAppInPrivateBrowsingMode)
                        {
                            vm.AppSettings.PrivateBrowsingEnabled = true;
                            vm.ShowPrivateBrowsingEnabledToast();
                            vm.RefreshPrivateBrowsingState();
                        }
                        else
                        {
                            vm.RefreshPrivateBrowsingState();
                        }

                        vm.TextToSpeechController.SetReadingVisualState(false);

                        vm.SetSystemTrayDefaultState();
                        vm.AddressBarController.SetAddressBarState(false);
                        vm.UpdateTabHeaderState(true);
                        vm.BrowserTabs.SetTabContextMenuVisualState(false);
                    }

                    // The flag is set after the block so only the first navigation applies the
                    // defaults, while the two color refreshes below run on every arrival.
                    vm.visualStatesInitialized = true;

                    vm.RefreshAppBarColor();
                    vm.RefreshTabFillColor();

                    var queryString = new Dictionary<string, string>();

                    // InitializeAux is queued through BeginInvoke rather than run inline, and it
                    // gets an empty query-string dictionary.
                    vm.BeginInvoke(() =>
                    {
                        vm.ExecuteSafely(() =>
                        {
                            vm.InitializeAux(queryString);
                        });
                    });
                });

                // Awaiting here delays the coach marks and the ad preload until the dialog step
                // completes, and ExecuteSafelyAsync wraps the call.
                await vm.ExecuteSafelyAsync(vm.ShowPostLaunchDialogAsync);

                vm.coachMarksManager.ShowCoachMarks();

                SafeExecutor.BeginSafeInvokeAsync(
                    vm.AdController.PreloadAdsAsync,
                    Timings.preloadAdsTimeMS);
            }

            private void HandleNavigatingFrom(object sender, NavigatingFromEventArgs args)
            {
            }
        }
    }
}
