/*
 * Handles the main browser view's private browsing switch, its saved tab session, video downloads,
 * unlock handling and app bar related visibility. A private browsing request goes through
 * SetPrivateBrowsingState, which may ask whether to close all tabs, then updates the stored
 * setting, cookie acceptance, the visual state and the toggle command. ToXElement and FromXElement
 * save and rebuild the list of tabs and the selected tab, and open a homepage tab when nothing is
 * restored. The app bar state setter and the AppBarStateChangingEvent handler share fields such as
 * SkipChildMeasure, the system tray and tab header flags. Together they pause and resume the
 * incremental loading coordinator around app bar expansion.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Enterprise;
using System.Threading.Tasks;
using YTExtractor;
using Uri = System.Uri;
using Lanrabex.Browser.Views.Messages;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
        : CustomViewModel,
          IMainViewModel,
          Calcium.IO.IXmlConvertible,
          IRootViewModel,
          IMessageSubscriber<KeyPressMessage>,
          IMessageSubscriber<ActionPerformedEvent>,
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
          IMessageSubscriber<Lanrabex.Services.KeyboardStateChangedMessage>,
          IMessageSubscriber<InUseMessage>,
          IMessageSubscriber<SettingRemovedEventArgs>,
          IMessageSubscriber<RequiredOrientationChangedMessage>, 
          IMessageSubscriber<NetworkAvailabilityChangedMessage>, 
          IMessageSubscriber<Lanrabex.ApplicationModel.ExitAppRequest>,
          IMessageSubscriber<MediaButtonEvent>
    {
        // Outcome of a private browsing change request; only Cancelled is reported back to the
        // requester, through the request's Cancel flag.
        private enum SetPrivateBrowsingStateResult
        {
            StateSet,
            AlreadySet,
            Cancelled
        }

        // The target mode is always the opposite of the stored setting, so the request only
        // proceeds when it asks for that opposite. Example: stored false and enabled true give
        // privateBrowsingWillBeEnabled true, which matches, so the switch goes ahead. Stored false
        // and enabled false return AlreadySet without touching anything.
        private async Task<SetPrivateBrowsingStateResult> SetPrivateBrowsingState(bool enabled)
        {
            var privateBrowsingWillBeEnabled = !AppSettings.Instance.PrivateBrowsingEnabled;
            if (enabled != privateBrowsingWillBeEnabled)
            {
                // We're already in the requested state
                return SetPrivateBrowsingStateResult.AlreadySet;
            }

            var showTabCloseWarning = false;
            // The warning is shown only when at least one tab has PageLoadedFrom equal to
            // InternalOrExternal. With no tabs, or none from that source, all tabs stay open and only the
            // mode switches.
            foreach (var viewModel in browserViewModels)
            {
                if (viewModel.PageLoadedFrom == BrowserViewModel.LoadedFrom.InternalOrExternal)
                {
                    showTabCloseWarning = true;
                    break;
                }
            }

            // Stays false both when no warning is needed and when the user answers No, so in those
            // cases the mode switches with every tab left open.
            var confirmedCloseAllTabs = false;
            if (showTabCloseWarning)
            {
                var result = privateBrowsingWillBeEnabled
                    ? await DialogService.AskYesNoCancelQuestionAsync(
                        message: AppResources.MainViewModel_CloseAllTabsQuestion_Message,
                        caption: AppResources.MainViewModel_PrivateBrowsingEnabling_Caption)
                    : await DialogService.AskYesNoCancelQuestionAsync(
                        message: AppResources.MainViewModel_CloseAllTabsQuestion_Message,
                        caption: AppResources.MainViewModel_PrivateBrowsingDisabling_Caption);

                // Cancel ends the method before the setting, cookies or visual state are touched.
                if (result == YesNoCancelQuestionResult.Cancel)
                {
                    return SetPrivateBrowsingStateResult.Cancelled;
                }

                confirmedCloseAllTabs = result == YesNoCancelQuestionResult.Yes;
            }

            if (confirmedCloseAllTabs)
            {
                // Invoked before any tab is closed and before the setting changes.
                PersistStateSafely(); // in the background

                // Close all tabs to prevent any unintentional recording of history
                if (!tabController.CloseAllTabs())
                {
                    // When closing the tabs fails, the method returns before the setting is
                    // written, so the mode stays as it was.
                    return SetPrivateBrowsingStateResult.Cancelled;
                }
            }

            // Set the indicator
            AppSettings.Instance.PrivateBrowsingEnabled = privateBrowsingWillBeEnabled;

            // Refresh to make sure it's up to date
            var browserPrivateBrowsingActive = AppSettings.Instance.PrivateBrowsingEnabled;

            // Make sure browser cookies are in sync
            SetAcceptCookieState(!browserPrivateBrowsingActive);

            // If we closed all tabs, open one to take their place
            if (confirmedCloseAllTabs)
            {
                // Passes no arguments, so the replacement tab opens with whatever the command does
                // by default.
                Commands.NewTabCommand.Execute(null);
            }

            // If we're in private browsing mode, let the user know
            if (browserPrivateBrowsingActive)
            {
                // The full dialog is shown only the first time private browsing is turned on while
                // privateBrowsingMessageShown is false. Each later enable shows the shorter toast
                // instead. Turning the mode off shows neither.
                if (!privateBrowsingMessageShown)
                {
                    privateBrowsingMessageShown = true;
                    await DialogService.ShowMessageAsync(
                        message: AppResources.MainViewModel_PrivateBrowsingEnabled_Message,
                        caption: AppResources.MainViewModel_PrivateBrowsingEnabled_Caption);
                }
                else
                {
                    ShowPrivateBrowsingEnabledToast();
                }
            }

            // The refresh is started and not awaited, so the method can return StateSet before the
            // command's state has updated.
            Commands.TogglePrivateBrowsingCommand.RefreshAsync();
            SetPrivateBrowsingVisualState(AppSettings.Instance.PrivateBrowsingEnabled);

            return SetPrivateBrowsingStateResult.StateSet;
        }

        // Builds an icon toast with the crossed-out eye symbol in the theme's accent colour,
        // centred on screen and hidden after 1000 milliseconds. The show call is not awaited.
        private void ShowPrivateBrowsingEnabledToast()
        {
            var content = Dependency.Resolve<IIconToast>();
            content.IconSymbol = MaterialIconCharacters.EyeCrossedOut;
            content.IconColorHex = Theme.AccentColor.ToHexString();
            content.Caption = AppResources.MainViewModel_PrivateBrowsingEnabled_Caption;
            var toastParameters = new ToastParameters
            {
                MillisecondsUntilHidden = 1000,
                VerticalOrientation = ToastVerticalOrientation.Centered,
                Body = content,
            };

            DialogService.ShowToastAsync(toastParameters);
        }

        // Applies the stored private browsing setting to cookies, the visual state and the toggle
        // command without any prompt or tab closing. Unlike SetPrivateBrowsingState, it never
        // changes the setting itself.
        private void RefreshPrivateBrowsingState()
        {
            var privateBrowsingActive = AppSettings.PrivateBrowsingEnabled;

            // Cookies must be off to use private browsing mode
            SetAcceptCookieState(!privateBrowsingActive);

            SetPrivateBrowsingVisualState(privateBrowsingActive);

            #pragma warning disable CS4014 // Await not appropriate here; just kick it off in the background.
            Commands.TogglePrivateBrowsingCommand.RefreshAsync().ConfigureAwait(false);
            #pragma warning restore CS4014
        }

        // The two state names are the only values this class assigns to VisualState for private
        // browsing, and they must match the state names the view defines.
        private void SetPrivateBrowsingVisualState(bool privateBrowsingEnabled)
        {
            if (privateBrowsingEnabled)
            {
                VisualState = "PrivateBrowsingEnabled";
            }
            else
            {
                VisualState = "PrivateBrowsingDisabled";
            }
        }

        // The outcome is reported back to the sender by setting Cancel on the message. AlreadySet
        // and StateSet both leave Cancel as it was.
        async Task IMessageSubscriber<PrivateBrowsingRequest>.ReceiveMessageAsync(PrivateBrowsingRequest message)
        {
            var enable = message.EnablePrivateBrowsing;

            var result = await SetPrivateBrowsingState(enable);
            if (result == SetPrivateBrowsingStateResult.Cancelled)
            {
                message.Cancel = true;
            }
        }

        public bool VUMeterVisible
        {
            get => vuMeterVisible;
            private set => Set(ref vuMeterVisible, value);
        }

        public bool Reading
        {
            get => reading;
            private set => Set(ref reading, value);
        }

        public TextToSpeechControllerInternal TextToSpeechController { get; }

        // A link click publishes a MakeActiveRequest with this view model as both sender and
        // target. The publish is not awaited, and every other action type is ignored.
        Task IMessageSubscriber<ActionPerformedEvent>.ReceiveMessageAsync(ActionPerformedEvent message)
        {
            if (message.PerformedActionType == ActionPerformedEvent.ActionType.LinkClick)
            {
                Messenger.PublishAsync(new MakeActiveRequest(this, this));
            }

            return Task.CompletedTask;
        }
        
        // Writes format version 1. A tab is saved only when HistoryChangedSinceHistoryDeleted is
        // true and ShouldSerializeBrowserViewModel accepts it. With no selected tab, Guid.Empty is
        // saved as the selected id. If the selected tab is filtered out, FromXElement later finds
        // no match and leaves the selection unset.
        public XElement ToXElement()
        {
            var xElement = new XElement("MainViewModel",
                new XElement("Version", 1),
                new XElement("BrowserViewModels",
                    from browserViewModel in browserViewModels
                    where browserViewModel.HistoryChangedSinceHistoryDeleted && ShouldSerializeBrowserViewModel(browserViewModel)
                    select browserViewModel.ToXElement()),
                new XElement("SelectedBrowserViewModelId", selectedBrowserViewModel?.ViewModelId ?? Guid.Empty));

            return xElement;
        }

        // Tabs with no Uri are dropped. The URL is lower-cased before the lookup, so urlsToIgnore
        // only matches entries stored in lower case; for example, "About:Blank" is checked as
        // "about:blank".
        private bool ShouldSerializeBrowserViewModel(BrowserViewModel browserViewModel)
        {
            var uri = browserViewModel.Uri;
            if (uri == null)
            {
                return false;
            }

            var url = uri.OriginalString;

            if (urlsToIgnore.Contains(url.ToLowerInvariant()))
            {
                return false;
            }

            return true;
        }

        // Restores the saved tabs as well as ensuring at least one tab exists.
        public void FromXElement(XElement element)
        {
            FromXElement(element, restoreSession: true);
        }

        // The argument must be a wrapper element whose child is MainViewModel, not the
        // MainViewModel element itself. The explicit casts of Version and
        // SelectedBrowserViewModelId throw when those elements are missing, whereas a missing
        // BrowserViewModels element raises the ArgumentException below.
        public void FromXElement(XElement element, bool restoreSession)
        {
            AssertArg.IsNotNull(element, nameof(element));
            var mainViewModelElement = element.Element("MainViewModel");
            if (mainViewModelElement == null)
            {
                throw new ArgumentException("Does not contain MainViewModel element.");
            }

            var version = (int) mainViewModelElement.Element("Version");

            if (restoreSession)
            {
                var browserViewModelsElement = mainViewModelElement.Element("BrowserViewModels");
                if (browserViewModelsElement == null)
                {
                    throw new ArgumentException("Does not contain BrowserViewModels element.");
                }

                foreach (var viewModelElement in browserViewModelsElement.Elements())
                {
                    BrowserViewModel browserViewModel;

                    try
                    {
                        // Each saved tab is placed under a new Root wrapper before it reaches the
                        // BrowserViewModel constructor. Restored tabs start hidden until one is
                        // selected.
                        var workingcopy = new XElement("Root", viewModelElement);
                        browserViewModel = new BrowserViewModel(workingcopy)
                        {
                            Visible = false
                        };
                    }
                    catch (Exception exception)
                    {
                        // A tab that fails to rebuild is logged and skipped, and the remaining
                        // tabs still load.
                        Log.Warn("Unable to reinstate saved browser viewmodel.", exception);
                        continue;
                    }

                    browserViewModels.Add(browserViewModel);
                }

                var selectedBrowserViewModelId = (Guid) mainViewModelElement.Element("SelectedBrowserViewModelId");
                // The id is looked up through the BrowserViewModels property, and the match is
                // then checked against the backing browserViewModels list before it is used.
                var selectedItem = BrowserViewModels.Where(browserViewModel => browserViewModel.ViewModelId.Equals(selectedBrowserViewModelId)).FirstOrDefault();
                if (selectedItem != null && browserViewModels.Contains(selectedItem))
                {
                    // Selection is deferred through BeginInvoke and wrapped in ExecuteSafely, so
                    // an exception raised while selecting does not escape this method.
                    BeginInvoke(() =>
                    {
                        ExecuteSafely(() => SelectedBrowserViewModel = selectedItem);
                    });
                }
            }

            // Runs whether or not the session was restored. It opens the homepage in a new tab
            // when restoreSession is false with an empty list, when nothing was saved, or when
            // every saved tab failed to rebuild.
            if (browserViewModels.Count < 1)
            {
                // No restored session, load the default home page
                var args = new NavigateCommandArgs(browserController.GetHomepageUrl(), TabMode.NewIfAvailable);
                Commands.NewTabCommand.Execute(args);
            }
        }

        public bool VideoDownloadable
        {
            get => videoDownloadable;
            private set => Set(ref videoDownloadable, value);
        }
        // Apart from answering whether the command can run, this updates VideoDownloadable as a
        // side effect. Only the page URL is lower-cased before the search, so the match is
        // case-insensitive only if the EncryptedStrings.YTWatchUrl value is itself lower case.
        private bool CanDownloadYTVideo(object arg)
        {
            var selectedViewModel = selectedBrowserViewModel;
            if (selectedViewModel == null)
            {
                VideoDownloadable = false;
                return false;
            }

            var uri = selectedViewModel.Uri;
            if (uri == null)
            {
                VideoDownloadable = false;
                return false;
            }

            var hasYoutubeWatch = uri.OriginalString.ToLowerInvariant().Contains(value: EncryptedStrings.YTWatchUrl);

            VideoDownloadable = hasYoutubeWatch;
            return hasYoutubeWatch;
        }

        // Does nothing when no tab is selected or the tab has no Uri.
        private void DownloadYTVideo(object arg)
        {
            var selectedViewModel = selectedBrowserViewModel;
            if (selectedViewModel == null)
            {
                return;
            }

            var uri = selectedViewModel.Uri;
            if (uri == null)
            {
                return;
            }

            string pageSource = null;
            pageSource = selectedViewModel.Loaded ? selectedViewModel.Html : null;

            try
            {
                #pragma warning disable CS4014 // Await not appropriate here; just kick it off in the background.
                // The call is not awaited, so the surrounding catch only sees exceptions thrown
                // before the task's first await. Later failures are handled inside
                // DownloadYTVideoAsync.
                DownloadYTVideoAsync(uri, pageSource);
                #pragma warning restore CS4014
            }
            catch (Exception exception)
            {
                Log.Error("Unable to download video.", exception);
            }
        }

        // Only the first entry returned by DownloadUrlResolver is used, and an empty result is
        // logged as a warning. Every other failure is caught and logged, so the returned task
        // never faults.
        private async Task DownloadYTVideoAsync(Uri pageUri, string pageSource)
        {
            try
            {
                var pageUrl = pageUri.OriginalString;
                var downloadInfo = (await DownloadUrlResolver.GetDownloadUrlsAsync(pageUrl, decryptSignature: true)).FirstOrDefault();
                if (downloadInfo == null)
                {
                    var error = "Unable to extract video URL from " + pageUrl;
                    Log.Warn(error);
                    return;
                }

                var downloadService = Dependency.Resolve<IDownloadService>();
                var downloadUri = new Uri(downloadInfo.DownloadUrl, UriKind.Absolute);
                var cleanTitle = RemoveInvalidFileNameCharacters(downloadInfo.Title);
                // The cleaned title is capped at 42 characters before the extension is appended.
                // For example, a 60 character title keeps its first 42 characters, followed by
                // downloadInfo.VideoExtension.
                if (cleanTitle.Length > 42)
                {
                    cleanTitle = cleanTitle.Substring(0, 42);
                }

                var filename = cleanTitle + downloadInfo.VideoExtension;
                var remoteFile = new RemoteFile(downloadUri, filename, downloadInfo.VideoExtension, downloadInfo.VideoExtension);
                await downloadService.BeginDownload(remoteFile);
            }
            catch (Exception exception)
            {
                Log.Error("Unable to download video." + pageUri, exception);
            }
        }

        public AddressBarControllerInternal AddressBarController { get; }

        public MainViewModelCommands Commands { get; }

        public LaunchpadViewModel LaunchpadViewModel { get; }

        public BrowserTabsInternal BrowserTabs { get; }
        
        // Passcode success shows the content and cancels any pending fingerprint prompt. The
        // fingerprint handler below does the reverse by dismissing the passcode dialog, so
        // whichever unlock finishes first closes the other.
        public Task ReceiveMessageAsync(PasscodeEnteredCorrectlyMessage message)
        {
            ContentVisible = true;

            // Cancel fingerprint authentication on the passcode screen to prevent it from interfering with the main view
            var fingerprintService = Dependency.Resolve<IFingerprintService>();
            fingerprintService.CancelAuthenticate();

            return Task.CompletedTask;
        }

        // Dismisses the passcode dialog before showing the content.
        Task IMessageSubscriber<FingerprintAuthenticatedMessage>.ReceiveMessageAsync(FingerprintAuthenticatedMessage message)
        {
            var passcodeService = Dependency.Resolve<IPasscodeService>();
            passcodeService.DismissPasscodeDialog();

            ContentVisible = true;

            return Task.CompletedTask;
        }

        // A change raises ContentVisible as well, because the ContentVisible getter depends on
        // this value.
        public bool WaitingForWelcomeSlider
        {
            get => waitingForWelcomeSlider;
            set
            {
                if (Set(ref waitingForWelcomeSlider, value) == AssignmentResult.Success)
                {
                    OnPropertyChanged(nameof(ContentVisible));
                }
            }
        }

        // True only when the content has been unlocked and the welcome slider is not pending. For
        // example, contentVisible true with WaitingForWelcomeSlider true still reads as false.
        public bool ContentVisible
        {
            get => contentVisible && !WaitingForWelcomeSlider;
            private set => Set(ref contentVisible, value);
        }

        public ObservableCollection<IUICommand> MenuCommands { get; private set; }

        public ObservableCollection<IUICommand> ToolbarCommands { get; private set; }

        public ObservableCollection<IUICommand> TabDropDownMenuCommands { get; private set; }

        // Must be awaited before MenuCommands, ToolbarCommands or TabDropDownMenuCommands are
        // read, since they stay unset until Commands has initialised. The properties hold the same
        // collection instances as Commands. Each call attaches a handler that refreshes the tab
        // menu whenever the drop-down collection changes.
        public async Task EnsureInitializedAsync()
        {
            await Commands.EnsureInitializedAsync();
            MenuCommands = Commands.MenuCommands;
            ToolbarCommands = Commands.ToolbarCommands;
            TabDropDownMenuCommands = Commands.TabDropDownMenuCommands;
            Commands.TabDropDownMenuCommands.CollectionChanged += (sender, args) =>
            {
                BrowserTabs.RefreshTabMenuCommands();
            };

            // Specific to the main view
            await BrowserTabs.PopulateTabDropDownMenuItems();
        }

        // Raises PropertyChanged only when the value actually changes.
        public bool PrimaryToolbarVisible
        {
            get => primaryToolbarVisible;
            set
            {
                if (primaryToolbarVisible != value)
                {
                    primaryToolbarVisible = value;
                    OnPropertyChanged(nameof(PrimaryToolbarVisible));
                }
            }
        }

        // Raises PropertyChanged only when the value actually changes.
        public bool TabHeadersVisible
        {
            get => tabHeadersVisible;
            set
            {
                if (tabHeadersVisible != value)
                {
                    tabHeadersVisible = value;
                    OnPropertyChanged(nameof(TabHeadersVisible));
                }
            }
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        internal void HandlePagerItemSelectedChanged(int position)
        {
            if (browserViewModels == null)
            {
                return;
            }

            var count = browserViewModels.Count;
            if (position < count)
            {
                SelectedBrowserViewModel = browserViewModels[position];
            }
            else
            {
                SelectedBrowserViewModel = null;
            }
        }

        // Showing the hub dismisses the swipe-left coach mark. Hiding it does nothing extra.
        public bool HubVisible
        {
            get => hubVisible;
            set
            {
                if (Set(ref hubVisible, value) == AssignmentResult.Success)
                {
                    if (value)
                    {
                        coachMarksManager.DismissCoachMark(CoachMarkLocation.SwipeLeft);
                    }
                }
            }
        }

        // Mirrors the value into LaunchpadViewModel.Active. Showing the launchpad dismisses the
        // swipe-right coach mark, and if that dismissal returns true, showHubCoachMark is set. A
        // later hide then calls ShowCoachMarks while that flag stays set.
        public bool LaunchpadVisible
        {
            get => launchpadVisible;
            set
            {
                if (Set(ref launchpadVisible, value) == AssignmentResult.Success)
                {
                    LaunchpadViewModel.Active = value;
                    if (value)
                    {
                        if (coachMarksManager.DismissCoachMark(CoachMarkLocation.SwipeRight))
                        {
                            showHubCoachMark = true;
                        }
                    }
                    else if (showHubCoachMark)
                    {
                        coachMarksManager.ShowCoachMarks();
                    }
                }
            }
        }

        public ApplicationBarMode ApplicationBarMode
        {
            get => applicationBarMode;
            set => Set(ref applicationBarMode, value);
        }

        // Expanded and TopContentOnly stop a running incremental loading coordinator and remember
        // to resume it later. They also suspend child measuring and show the system tray in
        // portrait. Any other state restores measuring and resumes the coordinator if it was
        // paused and is not Completed. This happens at once when the tray is always visible;
        // otherwise it is delayed 500 milliseconds and followed by a RequestLayout event.
        public ApplicationBarState ApplicationBarState
        {
            get => applicationBarState;
            set
            {
                if (Set(ref applicationBarState, value) == AssignmentResult.Success)
                {
                    if (value == ApplicationBarState.Expanded || value == ApplicationBarState.TopContentOnly)
                    {
                        var incrementalLoadingCoordinator = Dependency.Resolve<IncrementalLoadingCoordinator>();
                        if (incrementalLoadingCoordinator.Running)
                        {
                            incrementalLoadingCoordinator.Stop();
                            resumeCoordinatorOnAppBarContract = true;
                        }
                        SkipChildMeasure = true;
                        
                        if (Orientation.IsPortrait())
                        {
                            SystemTrayVisible = true;
                        }
                    }
                    else
                    {
                        if (AppSettings.SystemTrayAlwaysVisible)
                        {
                            SkipChildMeasure = false;
                            if (resumeCoordinatorOnAppBarContract)
                            {
                                var incrementalLoadingCoordinator = Dependency.Resolve<IncrementalLoadingCoordinator>();
                                if (!incrementalLoadingCoordinator.Completed)
                                {
                                    incrementalLoadingCoordinator.Run();
                                }
                                resumeCoordinatorOnAppBarContract = false;
                            }
                        }
                        else
                        {
                            BeginSafeInvoke(() =>
                            {
                                SkipChildMeasure = false;
                                if (resumeCoordinatorOnAppBarContract)
                                {
                                    var incrementalLoadingCoordinator = Dependency.Resolve<IncrementalLoadingCoordinator>();
                                    if (!incrementalLoadingCoordinator.Completed)
                                    {
                                        incrementalLoadingCoordinator.Run();
                                    }
                                    resumeCoordinatorOnAppBarContract = false;
                                }
                                Messenger.PublishAsync(new MainViewModelEvent(this, MainViewModelEvent.MainViewModelEventType.RequestLayout));
                            }, millisecondsDelay: 500);
                        }
                    }
                    
                    // These steps run for every state change that Set accepted, after the branch
                    // above.
                    AddressBarController.UpdateButtons();

                    if (value == ApplicationBarState.Expanded)
                    {
                        SetDefaultApplicationBarMode();
                    }

                    TextToSpeechController.RefreshVisibility();

                    // Reads the property that was just assigned, so swiping is enabled only in the
                    // Expanded and Minimized states.
                    SwipingEnabled = ApplicationBarState == ApplicationBarState.Expanded || ApplicationBarState == ApplicationBarState.Minimized;
                }
            }
        }

        // Flips the app bar's Expanded flag, or does nothing when no app bar has been attached.
        private void ToggleApplicationBarOpen(object obj)
        {
            var appBar = ApplicationBar;

            if (appBar == null)
            {
                return;
            }

            appBar.Expanded = !appBar.Expanded;
        }

        public bool ApplicationBarExpandButtonVisible { get; }

        // Handles the app bar's state before it changes, while the ApplicationBarState setter
        // handles it after. Only events whose sender is this view's own ApplicationBar instance
        // are acted on.
        Task IMessageSubscriber<AppBarStateChangingEvent>.ReceiveMessageAsync(AppBarStateChangingEvent message)
        {
            // Ignore state changes from other views
            if (!ReferenceEquals(message.Sender, ApplicationBar))
            {
                return Task.CompletedTask;
            }

            var newState = message.NewState;
            if (newState == ApplicationBarState.Expanded
                || newState == ApplicationBarState.TopContentOnly)
            {
                TabShadeVisible = true;
                SkipChildMeasure = true;
                // Tab headers are forced visible for an expanded bar unless the tab scroll view is
                // already showing.
                if (!TabsScrollVisible && !tabHeadersVisible)
                {
                    TabHeadersVisible = true;
                }

                if (Orientation.IsPortrait())
                {
                    SystemTrayVisible = true;
                }
            }
            else
            {
                TabShadeVisible = false;
                var systemTrayAlwaysVisible = AppSettings.SystemTrayAlwaysVisible;
                // A collapsing bar leaves the system tray visible only when the always-visible
                // setting is on.
                SystemTrayVisible = systemTrayAlwaysVisible;

                if (fullScreen)
                {
                    ApplicationBarMode = ApplicationBarMode.Minimized;
                    // Headers are hidden only when a tab is selected and its MenuOpen is false.
                    // With no selected tab, the comparison is false and the headers stay visible.
                    if (SelectedBrowserViewModel?.MenuOpen == false)
                    {
                        TabHeadersVisible = false;
                    }
                }
            }

            return Task.CompletedTask;
        }

        public bool TabShadeVisible
        {
            get => tabShadeVisible;
            private set => Set(ref tabShadeVisible, value);
        }

        public bool SkipChildMeasure
        {
            get => skipChildMeasure;
            private set => Set(ref skipChildMeasure, value);
        }

        // A default setting of Minimized always wins. Otherwise full screen gives None and
        // windowed gives StatusBar. newFullScreenValue lets a caller apply the full screen value
        // it is about to set before the fullScreen field is updated.
        private void SetDefaultApplicationBarMode(bool? newFullScreenValue = null)
        {
            var fullScreen = newFullScreenValue ?? this.fullScreen;

            ApplicationBarMode = AppSettings.MainAppBarDefaultMode == ApplicationBarMode.Minimized
                ? ApplicationBarMode.Minimized
                : fullScreen ? ApplicationBarMode.None : ApplicationBarMode.StatusBar;
        }

        // Assigned from outside this class and allowed to be null. ToggleApplicationBarOpen checks
        // for null, and AppBarStateChangingEvent senders are matched against this instance by
        // reference.
        [Obfuscation(Exclude = true, Feature = "renaming")]
        internal IApplicationBar ApplicationBar { get;  set; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        internal IAddressBar AddressBar { get;  set; }
    }
}
