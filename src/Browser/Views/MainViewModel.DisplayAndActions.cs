/*
 * Keeps the main browser screen's display state in step with settings, theme, orientation and
 * messages from other parts of the app, and carries out many menu and toolbar actions. Settings
 * and theme changes arrive as messages; each is mapped to a refresh of bindable properties (app
 * bar colour and opacity, tab fill colour, tray state) or to a named visual state string that the
 * view applies. The selected browser view model is the target of most actions, and those actions
 * do nothing when no tab is selected. Tab header auto-hide reads shared fields (fullScreen,
 * menuVisible, the last applied visibility and the last activity time) and is driven again by a
 * timer until the headers time out. Actions that change command availability queue a command
 * refresh through BeginInvoke, so the refresh runs after the current action finishes.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UIModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Theming;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Licensing;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Android.Graphics;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel : CustomViewModel, IMessageSubscriber<ActionPerformedEvent>, IMainViewModel, Calcium.IO.IXmlConvertible
        , IMessageSubscriber<DownloadCompleteMessage>
        , IMessageSubscriber<ThemePropertyChangedMessage>
        , IMessageSubscriber<ChangeVisibilityRequest<LaunchpadViewModel>>
        , IMessageSubscriber<ChangeVisibilityRequest<HubViewModel>>
        , IMessageSubscriber<GetVisibilityMessage<LaunchpadViewModel>>
        , IMessageSubscriber<MakeTabVisibleRequest>
        , IMessageSubscriber<FullScreenRequest>
        , IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>
        , IMessageSubscriber<AppBarModeRequest>
        , IMessageSubscriber<SaveStateRequest>
        , IMessageSubscriber<LoadStateRequest>
        , IMessageSubscriber<ScreenOrientationChangedMessage>
        , IMessageSubscriber<PasscodeEnteredCorrectlyMessage>
        , IMessageSubscriber<FingerprintAuthenticatedMessage>
        , IMessageSubscriber<PrivateBrowsingRequest>
        , IMessageSubscriber<AppBarStateChangingEvent>
        , IMessageSubscriber<MainViewReadyMessage>
        , IMessageSubscriber<Lanrabex.Services.KeyboardStateChangedMessage>
        , IMessageSubscriber<InUseMessage>
        , IMessageSubscriber<SettingRemovedEventArgs>
        , IMessageSubscriber<RequiredOrientationChangedMessage>
        , IMessageSubscriber<Calcium.Networking.NetworkAvailabilityChangedMessage>
        , IMessageSubscriber<Lanrabex.ApplicationModel.ExitAppRequest>
        , IMessageSubscriber<MediaButtonEvent>
        , IMessageSubscriber<KeyPressMessage>
        , ICompositeViewModel
        , IViewModel
        , IRootViewModel
    {
        // Returns the trimmed URL, or null when the input is null or only whitespace; for example
        // "  a.com " becomes "a.com" and "   " becomes null.
        private string CleanUrl(string url)
        {
            if (url == null)
            {
                return null;
            }

            string val = url.Trim();

            if (val.Length < 1)
            {
                return null;
            }

            return val;
        }

        // Runs the action on a thread-pool thread, waiting first when delayMS is positive; zero or
        // a negative delay runs it at once. Because the method is async void, callers cannot await
        // it or see when the action finishes.
        private async void RunOnThreadPool(Action action, int delayMS = 0)
        {
            await Task.Run(async () =>
                    {
                        if (delayMS > 0)
                        {
                            await Task.Delay(delayMS);
                        }

                        action();
                    })
                ;
        }

        public override async Task ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            // The base handler runs first, and only then does this class react to the specific
            // setting name.
            await base.ReceiveMessageAsync(message);

            string settingName = message.SettingName;

            switch (settingName)
            {
                case nameof(AppSettings.LockOrientation):
                    // Lock orientation updates three things in order: the visual state, the actual
                    // orientation lock, and the toggle command so its state shows the new value.
                    SetOrientationLockedVisualState(AppSettings.LockOrientation);
                    SetLockedOrientationState();
                    await Commands.ToggleOrientationLockCommand.RefreshAsync();
                    break;

                case nameof(AppSettings.ShakeToRefresh):
                    OnPropertyChanged(nameof(ShakeToRefresh));
                    break;

                // Replacing the whole theme refreshes both colours here; changes to a single theme
                // property come through the ThemePropertyChangedMessage handler instead.
                case nameof(AppSettings.Theme):
                    RefreshAppBarColor();
                    RefreshTabFillColor();
                    break;

                case nameof(AppSettings.MinimizeAppBarOnScroll):
                    // Only turning the option off does work here: the default bar mode comes back
                    // and tab headers return unless the screen is full screen. Turning it on waits
                    // for later AppBarModeRequest messages to minimize the bar.
                    if (!AppSettings.MinimizeAppBarOnScroll)
                    {
                        SetDefaultApplicationBarMode();
                        TabHeadersVisible = !fullScreen;
                    }
                    break;

                case nameof(AppSettings.ShowCloseButtonOnTabs):
                    OnPropertyChanged(nameof(ShowTabCloseButton));
                    break;

                // nameof takes only the last member name, so this case matches the plain setting
                // name "AutoHideTabHeader".
                case nameof(AppSettings.MainViewSettings.AutoHideTabHeader):
                    UpdateTabHeaderState();
                    break;

                case nameof(AppSettings.DimmerEnabled):
                    await Commands.ToggleDimCommand.RefreshAsync();
                    break;

                case nameof(AppSettings.SystemTrayAlwaysVisible):
                    SetSystemTrayDefaultState();
                    break;

                // Both the override and the base setting feed the single computed
                // OrientationIndicatorEnabled property, so either change re-raises it.
                case nameof(AppSettings.OrientationIndicatorEnabledOverride):
                case nameof(AppSettings.OrientationIndicatorEnabled):
                    OnPropertyChanged(nameof(OrientationIndicatorEnabled));
                    break;

                // The address bar mode controls both visibility and read-only state, so both bound
                // properties are re-raised.
                case nameof(AppSettings.EnterpriseSettings.AddressBarMode):
                    OnPropertyChanged(nameof(AddressBarVisible));
                    OnPropertyChanged(nameof(AddressBarReadOnly));
                    break;
            }

            // This check sits outside the switch because it watches three separate settings that
            // all feed the deactivation screenshot decision.
            if (settingName == nameof(AppSettings.LaunchPasscodeRequired)
                || settingName == nameof(AppSettings.PrivateBrowsingEnabled)
                || settingName == nameof(AppSettings.DeleteDataOnExit))
            {
                OnPropertyChanged(nameof(ShouldCaptureDeactivationScreenshot));
            }
        }

        // Removing the override lets the computed indicator property fall back to the base
        // setting, so bindings must re-read it; removal of any other setting is ignored.
        Task IMessageSubscriber<SettingRemovedEventArgs>.ReceiveMessageAsync(SettingRemovedEventArgs message)
        {
            if (message.SettingName == nameof(AppSettings.OrientationIndicatorEnabledOverride))
            {
                OnPropertyChanged(nameof(OrientationIndicatorEnabled));
            }

            return Task.CompletedTask;
        }

        #region Shake to refresh

        public bool ShakeToRefresh => AppSettings.Instance.ShakeToRefresh;

        #endregion Shake to refresh

        #region Pin to start

        // Pin to start is available only while a tab is selected.
        private bool CanPinToStart(object arg) => SelectedBrowserViewModel != null;

        private void PinToStart()
        {
            Dependency.Resolve<IDialogService>().ShowMessageAsync("Not implemented yet for Android. PinToStart");
        }

        #endregion Pin to start

        #region Admin router

        // A null dictionary is ignored. The "PinnedUrl" entry is removed from the caller's
        // dictionary before the voice command manager sees it.
        public void ProcessQueryString(IDictionary<string, string> queryString)
        {
            if (queryString == null)
            {
                return;
            }

            queryString.Remove("PinnedUrl");

            // A voice command that names a page opens it.
            var voiceCommandAction = Dependency.Resolve<VoiceModel.IVoiceCommandManager>().ProcessQueryString(queryString);
            // Only the OpenPage action is handled; it opens the page named in the action's
            // argument in a new tab when one is available, and the publish is not awaited.
            if (voiceCommandAction.VoiceCommandActionValue == VoiceModel.VoiceCommandActionValue.OpenPage)
            {
                Messenger.PublishAsync(new NavigateCommandArgs(voiceCommandAction.Arg, TabMode.NewIfAvailable));
            }
        }

        #endregion Admin router

        #region ViewModelBeingEdited

        public BrowserViewModel ViewModelBeingEdited
        {
            get { return viewModelBeingEdited; }
            set { Set(ref viewModelBeingEdited, value); }
        }

        #endregion ViewModelBeingEdited

        #region SystemTrayVisible

        public bool SystemTrayVisible
        {
            get { return systemTrayVisible; }
            private set { Set(ref systemTrayVisible, value); }
        }

        #endregion SystemTrayVisible

        // The view maps these state names to layouts; any call with false selects "PartialScreen".
        private void SetFullScreenVisualState(bool fullScreen)
        {
            VisualState = fullScreen ? "FullScreen" : "PartialScreen";
        }

        #region TTS

        #region Public properties

        public TtsViewModel TtsViewModel
        {
            get { return ttsViewModel; }
            private set { Set(ref ttsViewModel, value); }
        }

        // Ownership is true only when the text-to-speech add-in name is in the purchased add-ins
        // list.
        public bool TtsControlOwned => AppSettings.Instance.AddInsPurchased.Contains(AddInService.AddInNames.TextToSpeechControl);

        #endregion Public properties

        public void HandleReaderSliderTap()
        {
        }

        #endregion TTS

        #region Mobilization

        // Switches the selected tab between Disabled and Automatic; any mode other than Disabled
        // counts as enabled and becomes Disabled.
        private void ToggleMobilization()
        {
            ExecuteSafely(
                () =>
                {
                    BrowserViewModel controller = selectedBrowserViewModel;

                    if (controller == null)
                    {
                        return;
                    }

                    MobilizerMode mode = controller.MobilizerMode == MobilizerMode.Disabled
                        ? MobilizerMode.Automatic
                        : MobilizerMode.Disabled;

                    // The mode change is published as a message rather than set on the tab
                    // directly; the property is re-raised right after so bindings pick up the
                    // result.
                    Messenger.PublishAsync(new ChangeMobilizationModeMessage(controller, mode));
                    OnPropertyChanged(nameof(SelectedBrowserMobilized));

                    BeginInvoke((Action)(() =>
                    {
#pragma warning disable 4014
                        Commands.UpdateCommandsSafe(nameof(ToggleMobilization));
#pragma warning restore 4014
                    }));
                },
                nameof(ToggleMobilization));
        }

        public bool SelectedBrowserMobilized
        {
            // Reads the tab's FormattedForMobile flag rather than its MobilizerMode, and is false
            // when no tab is selected.
            get { return selectedBrowserViewModel != null && selectedBrowserViewModel.FormattedForMobile; }
        }

        #endregion Mobilization

        #region Dimmer

        public double DimAmount
        {
            get { return dimAmount; }
            set { Set(nameof(DimAmount), ref dimAmount, value); }
        }

        // Flips the stored setting and then applies the matching look: dimmed uses a fully opaque
        // grey foreground (130, 130, 130) with the dimmed opacity, and undimmed uses white with
        // the normal opacity.
        private void ToggleDimmer(object obj)
        {
            AppSettings.DimmerEnabled = !AppSettings.DimmerEnabled;

            if (AppSettings.DimmerEnabled)
            {
                AppBarOpacity = appBarDimmedOpacity;
                AppBarForegroundColor = Color.Argb(255, 130, 130, 130);
                VisualState = "DimmerEnabled";
            }
            else
            {
                AppBarOpacity = appBarNormalOpacity;
                AppBarForegroundColor = Color.White;
                VisualState = "DimmerDisabled";
            }
        }

        #endregion Dimmer

        #region AppBarForegroundColor

        public Color AppBarForegroundColor
        {
            get { return appBarForegroundColor; }
            set { Set(nameof(AppBarForegroundColor), ref appBarForegroundColor, value); }
        }

        #endregion AppBarForegroundColor

        #region AppBarOpacity

        public double AppBarOpacity
        {
            get { return appBarOpacity; }
            private set { Set(nameof(AppBarOpacity), ref appBarOpacity, value); }
        }

        #endregion AppBarOpacity

        #region Theme change

        // Only three theme properties matter here; changes to any other property name are ignored.
        Task IMessageSubscriber<ThemePropertyChangedMessage>.ReceiveMessageAsync(ThemePropertyChangedMessage message)
        {
            string themeProperty = message.Payload;

            if (themeProperty == nameof(Theme.AppBarBackgroundColor))
            {
                RefreshAppBarColor();
            }
            else if (themeProperty == nameof(Theme.BrowserTabFillColor))
            {
                RefreshTabFillColor();
            }
            else if (themeProperty == nameof(Theme.SystemTrayColor))
            {
                OnPropertyChanged(nameof(SystemTrayColor));
            }

            return Task.CompletedTask;
        }

        #endregion Theme change

        #region System tray

        public Color SystemTrayColor => Theme.SystemTrayColor.Color;

        #endregion System tray

        #region Tab fill color

        // Reads the colour from the theme currently stored in settings, so it reflects any theme
        // replacement already saved.
        private void RefreshTabFillColor()
        {
            Color fillColor = AppSettings.Instance.Theme.BrowserTabFillColor.Color;

            TabFillColor = fillColor;
        }

        public Color TabFillColor
        {
            get
            {
                return tabFillColor;
            }
            private set
            {
                Set(ref tabFillColor, value);
            }
        }

        #endregion Tab fill color

        public bool ShowTabCloseButton => AppSettings.ShowCloseButtonOnTabs;

        #region AppBarBackground

        public Color AppBarBackgroundColor
        {
            get { return appBarBackgroundColor; }
            private set { Set(ref appBarBackgroundColor, value); }
        }

        // The orientation is read lazily from AppConfiguration on first use, and after that the
        // ScreenOrientationChangedMessage handler overwrites the cached value.
        private ScreenOrientation Orientation
        {
            get
            {
                if (orientation_useProperty == null)
                {
                    orientation_useProperty = Dependency.Resolve<AppConfiguration>().ScreenOrientation;
                }

                return orientation_useProperty.Value;
            }
        }

        Task IMessageSubscriber<ScreenOrientationChangedMessage>.ReceiveMessageAsync(ScreenOrientationChangedMessage message)
        {
            // The new orientation is stored first because RefreshAppBarColor reads the Orientation
            // property.
            orientation_useProperty = message.Payload;

            RefreshAppBarColor();

            VisualState = "OrientationLockEnabled";
            SetUIOrientation();

            return Task.CompletedTask;
        }

        // In landscape the bar uses the theme's solid background at full opacity, whatever the
        // dimmer setting. In portrait it uses the transparent background variant, with dimmed or
        // normal opacity chosen by the dimmer setting.
        private void RefreshAppBarColor()
        {
            Theme currentTheme = AppSettings.Instance.Theme;

            if (Orientation.IsLandscape())
            {
                AppBarOpacity = 1;
                Color color = currentTheme.AppBarBackgroundColor.Color;
                AppBarBackgroundColor = color;
            }
            else
            {
                Color color = currentTheme.AppBarTransparentBackgroundColor;
                AppBarBackgroundColor = color;

                if (AppSettings.DimmerEnabled)
                {
                    AppBarOpacity = appBarDimmedOpacity;
                }
                else
                {
                    AppBarOpacity = appBarNormalOpacity;
                }
            }
        }

        #endregion AppBarBackground

        #region IsMenuOpen;

        // Opening or closing the menu also updates the system tray state and tab headers, because
        // an open menu forces tab headers to show.
        public bool MenuVisible
        {
            get
            {
                return menuVisible;
            }
            set
            {
                Set(ref menuVisible, value);

                SetSystemTrayDefaultState();

                // Any exception from the tab header update is discarded, so setting the menu state
                // always completes.
                try
                {
                    UpdateTabHeaderState();
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion IsMenuOpen;

        #region Images on web pages

        // Delegates to the selected tab's own command and then queues a refresh of this view
        // model's commands so toggle states match.
        private void ToggleShowImagesOnWebPages(object obj)
        {
            BrowserViewModel controller = selectedBrowserViewModel;

            if (controller == null)
            {
                return;
            }

            controller.Commands.ToggleShowImagesOnWebPagesCommand.Execute();

            BeginInvoke(async () =>
            {
                await Commands.UpdateCommandsSafe(nameof(ToggleShowImagesOnWebPages));
            });
        }

        #endregion Images on web pages

        #region Desktop mode

        // Needs a selected tab that has a URI; otherwise nothing happens.
        private void ToggleDesktopMode(object obj)
        {
            BrowserViewModel controller = selectedBrowserViewModel;
            Uri uri = controller?.Uri;

            if (uri == null)
            {
                return;
            }

            controller.ToggleDesktopModeCommand.Execute(null);

            BeginInvoke(async () =>
            {
                await Commands.UpdateCommandsSafe(nameof(ToggleDesktopMode));
            });
        }

        // False when no tab is selected or the tab has no URI; otherwise the tab's own desktop
        // mode flag.
        public bool SelectedBrowserDesktopModeEnabled
        {
            get
            {
                BrowserViewModel controller = selectedBrowserViewModel;
                Uri uri = controller?.Uri;

                if (uri == null)
                {
                    return false;
                }

                return controller.DesktopModeEnabled;
            }
        }

        #endregion Desktop mode

        #region HandleDeviceShaken

        #region Public methods

        // Shaking refreshes only when the setting is on and the selected tab is not hosting a
        // local app; the refresh goes through the browser controller, not the tab view model.
        public void HandleDeviceShaken()
        {
            if (ShakeToRefresh)
            {
                BrowserViewModel controller = selectedBrowserViewModel;

                if (controller == null || controller.HostingLocalApp)
                {
                    return;
                }

                browserController.RefreshSelectedBrowser();
            }
        }

        #endregion Public methods

        #endregion HandleDeviceShaken

        #region Handle DownloadCompleteMessage

        async Task IMessageSubscriber<DownloadCompleteMessage>.ReceiveMessageAsync(DownloadCompleteMessage message)
        {
            // Downloads can change command availability, so commands are refreshed; errors are
            // logged with the given message instead of reaching the messenger.
            await SafeExecutor.ExecuteSafelyAsync(
                    Commands.UpdateCommandsUnsafe,
                    "Error raised while trying to update commands when DownloadCompleteMessage received.");
        }

        #endregion Handle DownloadCompleteMessage

        #region View Model Activation

        // Requests for anything other than a browser view model held by this screen are ignored.
        public void ActivateViewModel(IViewModel viewModel)
        {
            if (!(viewModel is BrowserViewModel) || !browserViewModels.Contains(viewModel))
            {
                return;
            }

            SelectedBrowserViewModel = (BrowserViewModel)viewModel;
        }

        #endregion View Model Activation

        public IEnumerable<IViewModel> ChildViewModels => browserViewModels;

        #region IsLaunchPadVisible

        #region Public methods

        private void ToggleLaunchPad(object arg)
        {
            // Open tab context menus are hidden before the launchpad toggles so they do not stay
            // over it.
            BrowserTabs.HideContextMenus();

            SetLaunchpadVisibility(!launchpadVisible, true);
        }

        public void HandleLaunchPadSwipeLeft()
        {
            SetLaunchpadVisibility(false, true);
        }

        Task IMessageSubscriber<ChangeVisibilityRequest<LaunchpadViewModel>>.ReceiveMessageAsync(ChangeVisibilityRequest<LaunchpadViewModel> message)
        {
            // Hidden and Collapsed both hide the launchpad; any other visibility value shows it
            // with animation.
            if (message.Visibility == ViewVisibility.Hidden || message.Visibility == ViewVisibility.Collapsed)
            {
                SetLaunchpadVisibility(false, true);
            }
            else
            {
                SetLaunchpadVisibility(true, true);
            }

            return Task.CompletedTask;
        }

        #endregion Public methods
        #region App hub

        Task IMessageSubscriber<ChangeVisibilityRequest<HubViewModel>>.ReceiveMessageAsync(ChangeVisibilityRequest<HubViewModel> message)
        {
            // Same mapping as the launchpad request: Hidden or Collapsed hides the hub, and any
            // other value shows it.
            if (message.Visibility == ViewVisibility.Hidden || message.Visibility == ViewVisibility.Collapsed)
            {
                SetHubVisibility(false, true);
            }
            else
            {
                SetHubVisibility(true, true);
            }

            return Task.CompletedTask;
        }

        #endregion App hub

        #endregion Launch pad


        #region Full screen

        #region Public methods

        Task IMessageSubscriber<FullScreenRequest>.ReceiveMessageAsync(FullScreenRequest message)
        {
            // The change is queued to the UI through BeginInvoke, so the returned completed task
            // does not mean the screen mode has changed yet.
            BeginInvoke(() => SafeExecutor.ExecuteSafely(() =>
                {
                    if (message.Cancel)
                    {
                        return;
                    }

                    // True only when full screen is requested; any other mode leaves full screen.
                    bool modeIsChanging = message.Mode == FullScreenRequest.ScreenMode.FullScreen;

                    SetFullScreenState(modeIsChanging);
                },
                nameof(ReceiveMessageAsync)));

            return Task.CompletedTask;
        }

        #endregion Public methods

        #region FULL SCREEN

        // Holds the tab header visibility last applied to the view; UpdateTabHeaderState compares
        // against it so the visual state is set only when it changes.
        public bool TabHeaderVisibleOld
        {
            get { return tabHeaderVisibleOld; }
            private set { Set(ref tabHeaderVisibleOld, value); }
        }

        private void UpdateTabHeaderState(bool openTabHeadersEventOccurred = false)
        {
            // && binds tighter than ||, so headers are eligible when auto-hide is off, or when not
            // in full screen with a selected tab whose manipulation does not drive tab and app bar
            // visibility.
            bool eligibleForNormalMode = !AppSettings.MainViewSettings.AutoHideTabHeader
                                         || !fullScreen && selectedBrowserViewModel != null
                                                        && !selectedBrowserViewModel.ManipulationAffectsTabAndAppBarVisibility;

            bool shouldBeVisible = eligibleForNormalMode && !fullScreen;

            if (!shouldBeVisible)
            {
                // An open request, the main menu, the tab menu, the address bar or a downward drag
                // forces the headers visible and records the activity time that the timeout counts
                // from.
                if (openTabHeadersEventOccurred
                    || menuVisible
                    || BrowserTabs.TabMenuOpen
                    || AddressBarController.addressBarOpen
                    || selectedBrowserViewModel != null
                    && selectedBrowserViewModel.DraggingDown)
                {
                    shouldBeVisible = true;
                    tabHeadersActivityTime = DateTime.UtcNow;

                    // The handler is detached before it is attached so that repeated starts never
                    // register it twice.
                    if (!tabHeadersTimer.Enabled)
                    {
                        tabHeadersTimer.Elapsed -= HandleTabHeadersTimer_Tick;
                        tabHeadersTimer.Elapsed += HandleTabHeadersTimer_Tick;
                        tabHeadersTimer.Start();
                    }
                }
                else if (tabHeaderVisibleOld)
                {
                    DateTime now = DateTime.UtcNow;

                    // Headers may hide once the timeout has passed since the last recorded
                    // activity, or at once when the user drags up; an unset activity time
                    // (MinValue) never times out.
                    bool tabHeadersBecameInvisibleRecently =
                        (tabHeadersActivityTime != DateTime.MinValue
                         && now - tabHeadersActivityTime >= tabHeaderVisibilityTimeout) ||
                        (selectedBrowserViewModel != null && selectedBrowserViewModel.DraggingUp);

                    if (tabHeadersBecameInvisibleRecently)
                    {
                        if (tabHeadersTimer.Enabled)
                        {
                            tabHeadersTimer.Stop();
                        }
                    }
                    else if (eligibleForNormalMode && fullScreen)
                    {
                        shouldBeVisible = true;
                    }
                    else
                    {
                        // Otherwise the headers stay as they are until a later timer tick finds
                        // the timeout has passed. Example: auto-hide on, full screen, menu closed
                        // before the timeout; the tick returns here and the headers stay visible.
                        return;
                    }
                }
            }

            // The property and the view state change only on a real transition, and the visual
            // state is queued to the UI thread.
            if (tabHeaderVisibleOld != shouldBeVisible)
            {
                TabHeaderVisibleOld = shouldBeVisible;

                BeginInvoke(() =>
                {
                    SetTabHeaderVisualState(shouldBeVisible);
                });
            }
        }

        private void HandleTabHeadersTimer_Tick(object sender, EventArgs eventArgs)
        {
            // Each tick re-runs the visibility check with no delay; the timer keeps ticking until
            // the check stops it after the timeout.
            BeginSafeInvoke(() =>
                {
                    UpdateTabHeaderState();
                },
                0,
                nameof(HandleTabHeadersTimer_Tick));
        }

        private void SetTabHeaderVisualState(bool visible)
        {
            VisualState = visible ? "TabHeadersVisible" : "TabHeadersHidden";
        }

        #endregion FULL SCREEN

        #endregion Full screen

        #region Show address bar bubble

        // The getter always returns false. The setter saves the bubble's display state; after a
        // false value the flag is set and later assignments are ignored, while true leaves the
        // flag clear.
        public bool ShowAddressBarLocationBubble
        {
            get
            {
                return false;
            }
            private set
            {
                if (addressBarLocationSet)
                {
                    return;
                }

                if (value)
                {
                    AppSettings.SaveDialogDisplayState(addressBarLocationBubbleKey, AppSettings.DialogDisplayState.Show);
                }
                else
                {
                    AppSettings.SaveDialogDisplayState(addressBarLocationBubbleKey, AppSettings.DialogDisplayState.Hide);
                }

                addressBarLocationSet = !value;
                OnPropertyChanged(nameof(ShowAddressBarLocationBubble));
            }
        }

        #endregion Show address bar bubble

        #region FullVersionForFree

        #region Public methods

        private void GetFullVersionForFree(object arg)
        {
            Dependency.Resolve<IDialogService>().ShowMessageAsync("Not implemented yet for Android.");
        }

        // Checks run in order, and each failure returns false: the feature flag and a free
        // deployment; for non-beta builds, UI culture "cs-CZ" and a run count of at least 16; no
        // request already in flight; and the cloud device update already sent. For example, a
        // non-beta build in cs-CZ with RunCount 15 returns false.
        private async Task<bool> GetFullVersionForFreeIsVisible(object arg)
        {
            if (!elibleUpgradeFeatureEnabled
                || !DeploymentConfiguration.Free
                )
            {
                return false;
            }

            bool betaDownload = DeploymentConfiguration.BetaConfiguration;

            if (!betaDownload && CultureInfo.CurrentUICulture.Name != "cs-CZ")
            {
                return false;
            }

            if (!betaDownload && AppSettings.Instance.RunCount < 16)
            {
                return false;
            }

            if (waitingForEligibleUpgradeResponse)
            {
                return false;
            }

            if (!AppSettings.Instance.CloudDeviceUpdateSent)
            {
                return false;
            }

            // A cached positive offer is returned without a new request; a cached negative or
            // missing response leads to another service call.
            if (eligibleUpgradeResponse != null && eligibleUpgradeResponse.UpgradeOfferAvailable)
            {
                return true;
            }

            IEligibleUpgradeService eligibleUpgradeService = Dependency.Resolve<IEligibleUpgradeService>();

            try
            {
                // The flag blocks overlapping calls while the request is awaited and is cleared in
                // finally, whether the call succeeds or fails.
                waitingForEligibleUpgradeResponse = true;
                eligibleUpgradeResponse = await eligibleUpgradeService.GetUpgradeOfferAsync();
            }
            catch (Exception exception)
            {
                Log.Warn("GetFullVersionForFreeIsVisible: Unable to retrieve update offer.", exception);
                return false;
            }
            finally
            {
                waitingForEligibleUpgradeResponse = false;
            }

            bool visible = eligibleUpgradeResponse != null && eligibleUpgradeResponse.UpgradeOfferAvailable;

            // Every completed lookup reports the visibility result to analytics.
            AnalyticsService.SendEvent("Licensing", "Full Version for Free", $"Visible: {visible}", 0);

            return visible;
        }

        #endregion Public methods

        #endregion FullVersionForFree

        #region Application lifecycle

        #region Public methods

        #region Paused

        internal void HandlePausedWithoutDelay()
        {
        }

        #endregion Paused

        #endregion Public methods

        #endregion Application lifecycle

        #region AppBarMode

        public ApplicationBarMode AppBarMode_Old
        {
            get { return appBarModeOld; }
            set { Set(ref appBarModeOld, value); }
        }

        // Only requests from the selected tab count, and the mode is read from that tab's
        // RequestedAppBarMode property, not from the message.
        Task IMessageSubscriber<AppBarModeRequest>.ReceiveMessageAsync(AppBarModeRequest message)
        {
            if (message.Sender != selectedBrowserViewModel)
            {
                return Task.CompletedTask;
            }

            ApplicationBarMode requestedMode = selectedBrowserViewModel.RequestedAppBarMode;

            // Ignore the Minimized request if MinimizeAppBarOnScroll is false;
            if (requestedMode == ApplicationBarMode.Minimized && !AppSettings.MinimizeAppBarOnScroll)
            {
                return Task.CompletedTask;
            }

            ApplicationBarMode = requestedMode;

            return Task.CompletedTask;
        }

        #endregion AppBarMode

        #region View double tapped

        // Double-tap closes only the selected tab, and only when the close gesture setting is
        // DoubleTap.
        public void HandleTabDoubleTap(ITabContent tabContent)
        {
            if (tabContent != selectedBrowserViewModel)
            {
                return;
            }

            if (AppSettings.CloseTabGesture != CloseTabGesture.DoubleTap)
            {
                return;
            }

            tabController.CloseTab(tabContent);
        }

        #endregion View double tapped

        #region IMessageSubscriber<SaveStateRequest>.ReceiveMessageAsync(SaveStateRequest message)

        Task IMessageSubscriber<SaveStateRequest>.ReceiveMessageAsync(SaveStateRequest message)
        {
            // The bitwise test accepts requests that combine Transient with other state types;
            // only the screen mode is saved.
            if ((message.ApplicationStateTypes & ApplicationStateTypes.Transient) == ApplicationStateTypes.Transient)
            {
                message.TransientStateDictionary[StateKeys.ScreenMode] = fullScreen ? ScreenMode.FullScreen : ScreenMode.Normal;
            }

            return Task.CompletedTask;
        }

        #endregion

        #region IMessageSubscriber<LoadStateRequest>.ReceiveMessageAsync(LoadStateRequest request)

        Task IMessageSubscriber<LoadStateRequest>.ReceiveMessageAsync(LoadStateRequest request)
        {
            // Only a stored FullScreen value changes anything; a stored Normal value leaves the
            // current mode alone.
            if ((request.ApplicationStateTypes & ApplicationStateTypes.Transient) == ApplicationStateTypes.Transient
                && request.TransientStateDictionary.TryGetValue(StateKeys.ScreenMode,
                                                                out object storedViewState))
            {
                ScreenMode screenMode = (ScreenMode)storedViewState;

                if (screenMode == ScreenMode.FullScreen)
                {
                    SetFullScreenState(true);
                }
            }

            return Task.CompletedTask;
        }

        #endregion

        #region ShowAbout

        private void ShowAboutView(object arg)
        {
            NavigationService.Navigate("/About");
        }

        #endregion ShowAbout

        #region ShowHelp

        private void ShowHelp(object arg)
        {
            string key = nameof(MainViewModel);
            // The class name is used as the help key, so this navigates to "/Help/MainViewModel".
            NavigationService.Navigate("/Help/" + key);
        }

        #endregion ShowHelp

        #region ShowEnterpriseAdministration

        // A configuration password is asked for only when one is required and the user has not
        // already entered it this way. A failed sign-in does not navigate, and exceptions are
        // logged because this async void method cannot pass them to a caller.
        private async void ShowEnterpriseAdministration(object arg)
        {
            try
            {
                bool userAbleToAccessConfiguration;
                EnterpriseSettings settings = AppSettings.EnterpriseSettings;

                if (settings.ConfigurationPasswordRequired
                    && !settings.UserAuthenticatedWithConfigurationPassword)
                {
                    AuthenticationStrategy strategy = new AuthenticationStrategy();
                    userAbleToAccessConfiguration = await strategy.SignInAsAdministrator(this);
                }
                else
                {
                    userAbleToAccessConfiguration = true;
                }

                if (userAbleToAccessConfiguration)
                {
                    NavigationService.Navigate(Routes.EnterpriseAdministration);
                }
            }
            catch (Exception exception)
            {
                Log.Warn("Error raised during attempted admin sign in.", exception);
            }
        }

        #endregion ShowEnterpriseAdministration

        #region ShowFavourites

        private void ShowFavourites(object arg)
        {
            NavigationService.Navigate(Routes.Favourites);
        }

        #endregion ShowFavourites

        #region ShowHistory

        private void ShowHistory(object obj)
        {
            NavigationService.Navigate(Routes.History);
        }

        #endregion ShowHistory

        #region ViewSharingHistory

        private void ViewSharingHistory(object obj)
        {
            NavigationService.Navigate(Routes.SharingHistory);
        }

        #endregion ViewSharingHistory

        #region ShowOptions

        private void ShowOptions(object obj)
        {
            NavigationService.Navigate(Routes.Options);
        }

        #endregion ShowOptions

        private void OpenInExternalBrowser()
        {
            Uri uri;

            // Needs a selected tab with a URI; the launch call is not awaited.
            if (selectedBrowserViewModel == null || (uri = selectedBrowserViewModel.Uri) == null)
            {
                return;
            }

            global::Windows.System.Launcher.LaunchUriAsync(uri);
        }

        private void ToggleHub(object arg)
        {
            bool hubIsVisible = hubVisible;

            // The visual state is chosen from the current value, so a visible hub moves to
            // HubHidden as the property flips to false.
            ToggleViewState(hubIsVisible, newValue => HubVisible = newValue,
                            hubIsVisible
                                ? VisualStates.HubHidden
                                : VisualStates.HubVisible, true);
        }

        // Sets the property to the negation of isVisible and then applies the given state; the
        // caller must pass the state that matches the new value.
        private void ToggleViewState(bool isVisible, Action<bool> setProperty, string stateName, bool useAnimation)
        {
            bool hubIsVisible = isVisible;
            setProperty(!hubIsVisible);
            SetVisualState(stateName, useAnimation);
        }

        private void ToggleLaunchpadVisibility(object arg)
        {
            bool launchpadIsVisible = LaunchpadVisible;

            ToggleViewState(launchpadIsVisible, newValue =>
                {
                    LaunchpadVisible = newValue;
                },
                launchpadIsVisible
                    ? VisualStates.LaunchpadHidden
                    : VisualStates.LaunchpadVisible, true);
        }

        // Publishes a halt message (halt is true when hiding) before changing the property, so
        // launchpad activity pauses while it is hidden. ToggleLaunchpadVisibility does not publish
        // this message.
        internal void SetLaunchpadVisibility(bool visible, bool animate = true)
        {
            Dependency.Resolve<IMessenger>().PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, !visible));
            
            LaunchpadVisible = visible;
            SetVisualState(visible ? VisualStates.LaunchpadVisible : VisualStates.LaunchpadHidden, animate);
        }

        // Unlike the launchpad, hub visibility changes publish no halt message.
        internal void SetHubVisibility(bool visible, bool animate)
        {
            HubVisible = visible;
            SetVisualState(visible ? VisualStates.HubVisible : VisualStates.HubHidden, animate);
        }

        #region Perform cleanup

        // Returns at once: a pool thread waits 4 seconds and then queues GC.Collect to the UI
        // thread through BeginInvoke.
        private void PerformGCCollectWithDelayAsync()
        {
            Task.Run(async () =>
            {
                await Task.Delay(4000);

                // Perform GC on the main thread;
                BeginInvoke(GC.Collect);
            });
        }

        #endregion Perform cleanup

        #region Interface implementations

        #region IMessageSubscriber<MainViewReadyMessage>

        Task IMessageSubscriber<MainViewReadyMessage>.ReceiveMessageAsync(MainViewReadyMessage message)
        {
            // If ScreenModeAtLaunch has been set to FullScreen, set Full Screen state
            if (AppSettings.MainViewSettings.ScreenModeAtLaunch == ScreenMode.FullScreen)
            {
                SetFullScreenState(true);
            }

            return Task.CompletedTask;
        }

        #endregion IMessageSubscriber<MainViewReadyMessage>

        #region HandlePaused

        public override void HandlePaused()
        {
            // The base pause handling runs first; a visible launchpad is then told to halt its UI
            // activities while the app is paused.
            base.HandlePaused();

            if (LaunchpadVisible)
            {
                Messenger.PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, halt: true), true);
            }
        }

        #endregion HandlePaused
        #endregion Interface implementations

    }
}
