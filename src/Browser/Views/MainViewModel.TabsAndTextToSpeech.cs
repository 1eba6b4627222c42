/*
 * Part of MainViewModel that manages browser tabs and reading aloud. TabControllerInternal opens
 * tabs within TabCountMaximum and a memory floor, routes navigation and multi-page requests by
 * TabMode, and closes tabs in two phases. TextToSpeechControllerInternal drives the speech reader,
 * the pause/resume composite command and the VUMeter and Reading visual state.
 * MemoryStatusChangedBehavior hibernates background tabs and forces garbage collection under
 * memory pressure. UndoCloseTabBehavior reopens entries from the RecentlyClosedTabs setting, and
 * BrowserTabsInternal builds the tab drop-down menu items from TabDropDownMenuCommands.
 */
using Calcium;
using Calcium.ApplicationModel;
using Calcium.DialogModel;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.ResourcesModel.Extensions;
using Calcium.StatePreservation;
using Newtonsoft.Json.Linq;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.MemoryModel;
using Calcium.ComponentModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Windows.System;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Java.Lang;
using Exception = System.Exception;
using Uri = System.Uri;
using UriKind = System.UriKind;

namespace Lanrabex.Browser.Views {
    public partial class MainViewModel : CustomViewModel,
        IMessageSubscriber<ActionPerformedEvent>,
        IMainViewModel,
        IXmlConvertible,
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
        IMessageSubscriber<Calcium.SettingsModel.SettingRemovedEventArgs>,
        IMessageSubscriber<Lanrabex.Browser.Enterprise.RequiredOrientationChangedMessage>,
        IMessageSubscriber<Calcium.Networking.NetworkAvailabilityChangedMessage>,
        IMessageSubscriber<Lanrabex.ApplicationModel.ExitAppRequest>,
        IMessageSubscriber<MediaButtonEvent>,
        IMessageSubscriber<KeyPressMessage> {

        private partial class TabControllerInternal :
            IMessageSubscriber<NavigateCommandArgs>,
            IMessageSubscriber<BrowserTabHeaderDoubleTapEvent>,
            IMessageSubscriber<OpenPagesRequest>,
            IMessageSubscriber<BrowserSearchRequest> {

            /// <summary>
            /// Builds one hidden tab. It rejects the request if the tab limit is reached or memory
            /// is short, and also if the URL is unusable. Otherwise it navigates the new view
            /// model, adds it to browserViewModels, optionally selects it and saves state.
            /// </summary>
            private async Task OpenNewTabUnsafe(NavigateCommandArgs navigateCommandArgs) {
                int existingCount = this.vm.browserViewModels.Count;
                bool tabLimitReached = false;
                // Example: with TabCountMaximum 10 and 10 open tabs, 10 >= 10 is true, so only the
                // toast is shown and no tab is created.
                if (existingCount >= this.vm.AppSettings.TabCountMaximum) {
                    tabLimitReached = true;
                }

                if (tabLimitReached) {
                    await this.vm.DialogService.ShowToastAsync(new ToastParameters {
                        Caption = AppResources.Toasts_MaximumTabsReached_Message,
                        MillisecondsUntilHidden = 1500
                    });
                    return;
                }
                MemoryMonitor memoryMonitor = new MemoryMonitor();
                // The free-memory check uses MinimumMemoryMBRequiredForNewPage. On failure a
                // warning is shown and no tab is added.
                if (!memoryMonitor.HasEnoughMemoryForOperation(MinimumMemoryMBRequiredForNewPage)) {
                    this.vm.DialogService.ShowWarningAsync(AppResources.MainView_NewTabNotEnoughMemory_Message, AppResources.MainView_NewTabNotEnoughMemory_Caption);
                    return;
                }
                string url = null;
                bool focusTab = true;
                BrowserExtensionBase browserExtension = null;
                if (navigateCommandArgs != null) {
                    url = navigateCommandArgs.Url;
                    focusTab = navigateCommandArgs.FocusTab;
                    browserExtension = navigateCommandArgs.BrowserExtension;
                }
                Uri uri = null;
                // The Search flag is tested with a mask, so it can be combined with other
                // NavigationOptions. Null args always mean a normal navigation.
                bool isSearch = navigateCommandArgs != null
                                && (navigateCommandArgs.Options & NavigationOptions.Search) == NavigationOptions.Search;
                // A null, empty or whitespace URL falls back to the homepage URL from the browser
                // controller.
                string possibleUri = string.IsNullOrWhiteSpace(url)
                                         ? this.vm.browserController.GetHomepageUrl()
                                         : url;
                // Search text skips URI parsing. A non-search string that is not an absolute URI,
                // such as a bare word, is logged at debug level and produces no tab.
                if (!isSearch && !Uri.TryCreate(possibleUri, UriKind.Absolute, out uri)) {
                    this.vm.Log.Debug($"Attempt to open a new tab with an invalid URL {url ?? this.vm.browserController.GetHomepageUrl()}");
                    return;
                }
                BrowserViewModel viewModel;
                if (!isSearch) {

                    // The tab stays hidden when created. Navigation runs with the caller's args,
                    // which can be null when the method was called without arguments.
                    viewModel = new BrowserViewModel(uri) {
                        Visible = false,
                        BrowserExtension = browserExtension
                    };
                    viewModel.Commands.NavigateCommand.Execute(navigateCommandArgs);
                }
                else {
                    // A search tab is created without a URI. What it loads comes only from the
                    // navigate args that carry the search flag.
                    viewModel = new BrowserViewModel {
                        Visible = false,
                        BrowserExtension = browserExtension
                    };
                    viewModel.Commands.NavigateCommand.Execute(navigateCommandArgs);
                }

                // This must occur after we have called navigate, because we cannot call navigate at a later stage.
                if (navigateCommandArgs != null) {
                    // EntranceArgs stays unset when no args were supplied.
                    viewModel.EntranceArgs = navigateCommandArgs;
                }

                // After the add, Task.Yield makes the rest of the method continue asynchronously.
                // Selection and state persistence therefore happen after control has returned to
                // the caller.
                this.vm.browserViewModels.Add(viewModel);
                await Task.Yield();

                if (focusTab) {
                    this.vm.SelectedBrowserViewModel = viewModel;
                }

                // State is persisted after the add and the optional selection, so the saved tab
                // set includes the new tab.
                this.vm.PersistStateSafely();
            }

            /// <summary>
            /// Opens a new tab that corresponds to the group of extensions that map to a given page.
            /// </summary>
            /// <param name="focusTab">Whether focus should be given to the new tab.</param>
            private async Task<BrowserViewModel> OpenNewTab2Unsafe(BrowserExtensionBase extension, bool focusTab) {
                // Unlike OpenNewTabUnsafe, no tab-limit check, memory check or navigation happens
                // here. The tab has no URI and only the extension is attached. The view model is
                // returned so the caller can continue working with it.
                BrowserViewModel viewModel = new BrowserViewModel((Uri)null) {
                    Visible = false,
                    BrowserExtension = extension
                };
                this.vm.browserViewModels.Add(viewModel);
                await Task.Yield();
                
                if (focusTab) {
                    this.vm.SelectedBrowserViewModel = viewModel;
                }

                this.vm.PersistStateSafely();

                return viewModel;
            }

            /// <summary>
            /// The comparison is strict. With a maximum of 10, nine tabs allow another and ten do
            /// not.
            /// </summary>
            public bool CanOpenNewTab() {
                return this.vm.browserViewModels.Count < this.vm.AppSettings.TabCountMaximum;
            }

            internal bool CanPerformNewTabCommand() {
                // This uses the same TabCountMaximum setting as CanOpenNewTab, so the two checks
                // agree.
                return this.CanOpenNewTab();
            }

            /// <summary>
            /// Dispatches on TabMode. Modes that cannot open a new tab fall back to reusing an
            /// existing tab, so a navigation never creates a tab past this check.
            /// </summary>
            async Task IMessageSubscriber<NavigateCommandArgs>.ReceiveMessageAsync(NavigateCommandArgs message) {
                AssertArg.IsNotNull(message, nameof(message));
                // TabMode.New opens a tab without consulting CanOpenNewTab. NewIfAvailable opens
                // one only below the maximum; at the limit it fails every later branch and reaches
                // the final else, which navigates the selected tab.
                if (message.TabMode == TabMode.New || (message.TabMode == TabMode.NewIfAvailable && this.CanOpenNewTab())) {
                    await this.OpenNewTabSafe(message);
                }
                else if (message.TabMode == TabMode.NewIfAvailableOrExistingThatIsntCurrent) {
                    if (this.CanOpenNewTab()) {
                        await this.OpenNewTabSafe(message);
                    }
                    else {
                        // At the limit with FocusTab false, nothing is navigated. Otherwise the
                        // first tab that is not the selected one is navigated and selected. With a
                        // single open tab nothing happens, because that tab is the selected one.
                        if (message.FocusTab) {
                            foreach (var tab in this.vm.browserViewModels) {
                                if (this.vm.selectedBrowserViewModel != tab) {
                                    tab.Commands.NavigateCommand.Execute(message);
                                    this.vm.SelectedBrowserViewModel = tab;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (message.TabMode == TabMode.NewIfAvailableOrExisting) {
                    if (this.CanOpenNewTab()) {
                        await this.OpenNewTabSafe(message);
                    }
                    else {
                        // If no tab is selected, the null-conditional call leaves the request
                        // unhandled.
                        this.vm.selectedBrowserViewModel?.Commands.NavigateCommand.Execute(message);
                    }
                }
                else {
                    // All remaining modes, including NewIfAvailable at the limit, reuse the
                    // selected tab.
                    this.vm.selectedBrowserViewModel?.Commands.NavigateCommand.Execute(message);
                }
            }

            /// <summary>
            /// Each requested URL opens a focused tab with SaveHistory while the limit allows. Past
            /// the limit, it replaces the first tab whose visible URL is not among the requested
            /// ones. If every tab shows a requested URL or has no UriAtVisible, that URL is
            /// dropped.
            /// </summary>
            async Task IMessageSubscriber<OpenPagesRequest>.ReceiveMessageAsync(OpenPagesRequest message) {
                // Taking a snapshot keeps the loop independent of the source sequence, which is
                // enumerated again inside the loop for the Contains check.
                List<string> urls = message.Urls.ToList();
                foreach (string url in urls) {
                    var args = new NavigateCommandArgs(url, TabMode.New, true, NavigationOptions.SaveHistory);
                    if (this.CanOpenNewTab()) {
                        await this.OpenNewTabSafe(args);
                    }
                    else {
                        // Overwrite an existing tab that is not in the current set.
                        foreach (BrowserViewModel browserViewModel in this.vm.BrowserViewModels) {
                            string existingUrl = browserViewModel.UriAtVisible?.OriginalString;
                            // The match is on the exact string of UriAtVisible. Tabs already
                            // showing one of the requested pages are therefore kept rather than
                            // overwritten.
                            if (existingUrl != null && !message.Urls.Contains(existingUrl)) {
                                browserViewModel.Commands.NavigateCommand.Execute(args);
                                break;
                            }
                        }
                    }
                }
            }

            async Task IMessageSubscriber<BrowserSearchRequest>.ReceiveMessageAsync(BrowserSearchRequest message) {
                // The search is republished as a NavigateCommandArgs with the Search flag and
                // NewIfAvailable. With the handler above, it opens a new tab below the limit and
                // otherwise runs in the selected tab.
                await this.vm.Messenger.PublishAsync(new NavigateCommandArgs(message.Payload, TabMode.NewIfAvailable, true, NavigationOptions.Search));
            }

            Task IMessageSubscriber<BrowserTabHeaderDoubleTapEvent>.ReceiveMessageAsync(BrowserTabHeaderDoubleTapEvent message) {
                // A double tap closes only the selected tab's header. Double taps on other headers
                // are ignored.
                if (message.TabContext == this.vm.selectedBrowserViewModel) {
                    this.CloseTab(message.TabContext);
                }
                return Task.CompletedTask;
            }

            internal static readonly TimeSpan timeToShowUndoCloseTabs = TimeSpan.FromSeconds(10);

            /// <summary>
            /// Closing runs in two phases over a snapshot of the tabs. If any TabClosingMessage
            /// comes back with Cancel set, the method returns false and no tab is removed.
            /// Otherwise each tab is announced as uncancellable, removed and announced as closed.
            /// The snapshot lets removals run without disturbing the enumeration.
            /// </summary>
            public bool CloseAllTabs() {
                var list = this.vm.browserViewModels.ToList();
                foreach (var item in list) {
                    var message = new TabClosingMessage(this, item);
                    this.vm.Messenger.PublishAsync(message);
                    if (message.Cancel) {
                        return false;
                    }
                }
                foreach (var item in list) {
                    this.vm.Messenger.PublishAsync(new TabClosingUncancellableMessage(this, item));
                    this.vm.browserViewModels.Remove(item);
                    this.vm.Messenger.PublishAsync(new TabClosedMessage(this, item));
                }
                return true;
            }
        }

        // Subscribes itself to the messenger and links the speech reader and media controller to
        // MainViewModel's VUMeterVisible, VisualState, Reading and TTS commands.
        public class TextToSpeechControllerInternal :
            ObservableBase,
            IMessageSubscriber<MediaControllerVisibilityChangedMessage>,
            IMessageSubscriber<AppBarStateChangingEvent>,
            IMessageSubscriber<StoppedReadingMessage>,
            IMessageSubscriber<StartedReadingMessage> {
            private readonly MainViewModel vm;

            /// <summary>
            /// Use only through the property, which resolves the service on first access and caches
            /// it.
            /// </summary>
            private IMediaControllerService mediaPlayerService_useProperty;
            private IMediaControllerService MediaPlayerService {
                get {
                    if (this.mediaPlayerService_useProperty == null) {
                        this.mediaPlayerService_useProperty = Dependency.Resolve<IMediaControllerService>();
                    }
                    return this.mediaPlayerService_useProperty;
                }
            }

            /// <summary>
            /// Same lazy resolve-and-cache pattern as the media controller service.
            /// </summary>
            private ISpeechReader speechReader_useProperty;
            private ISpeechReader SpeechReader {
                get {
                    if (this.speechReader_useProperty == null) {
                        this.speechReader_useProperty = Dependency.Resolve<ISpeechReader>();
                    }
                    return this.speechReader_useProperty;
                }
            }

            /// <summary>
            /// Subscribing in the constructor means the message handlers below are live as soon as
            /// the controller exists. It requires vm.Messenger to be available at construction.
            /// </summary>
            internal TextToSpeechControllerInternal(MainViewModel vm) : base(true) {
                this.vm = vm;
                vm.Messenger.Subscribe(this);
            }

            /// <summary>
            /// An expanded app bar hides the media player and the VUMeter. In other states the
            /// meter is shown only while speech is queued; this method never hides it in those
            /// states.
            /// </summary>
            public void RefreshVisibility() {
                if (this.vm.applicationBarState == Lanrabex.UI.Controls.ApplicationBarState.Expanded) {
                    this.MediaPlayerService.HidePlayer();
                    this.vm.VUMeterVisible = false;
                }
                else {
                    if (this.SpeechReader.SpeechQueued) {
                        this.vm.VUMeterVisible = true;
                    }
                }
            }

            Task IMessageSubscriber<MediaControllerVisibilityChangedMessage>.ReceiveMessageAsync(MediaControllerVisibilityChangedMessage message) {
                this.RefreshVisibility();
                return Task.CompletedTask;
            }

            Task IMessageSubscriber<AppBarStateChangingEvent>.ReceiveMessageAsync(AppBarStateChangingEvent message) {
                // Events from any app bar other than this view model's ApplicationBar are ignored.
                if (!ReferenceEquals(message.Sender, this.vm.ApplicationBar)) {
                    return Task.CompletedTask;
                }

                // Hide the VUMeter when the Expanded view is shown so that it does not conflict with buttons.
                switch (message.NewState)
                {
                    case Lanrabex.UI.Controls.ApplicationBarState.Expanded:
                        this.vm.VUMeterVisible = false;
                        break;
                    // Ready and Minimized hide search suggestions. The VUMeter is not reshown
                    // here; RefreshVisibility handles that.
                    case Lanrabex.UI.Controls.ApplicationBarState.Ready:
                    case Lanrabex.UI.Controls.ApplicationBarState.Minimized:
                        this.vm.AddressBarController.SearchSuggestionsVisible = false;
                        break;
                }

                return Task.CompletedTask;
            }

#region ReadingButtons

            public void SkipBack(object obj) {
                // Steps back by one unit, as defined by ISpeechReader. Skipping is always enabled,
                // even with nothing queued.
                this.SpeechReader.SkipBack(1);
            }

            public bool CanSkipBack(object arg) {
                return true;
            }

            public void Stop(object obj) {
                // The pause/resume command is refreshed after stopping so its enabled state
                // reflects that speech has ended.
                this.SpeechReader.StopSpeaking();
                this.vm.Commands.TtsPauseResumeCommand.RefreshAsync();
            }

            public bool CanStop(object arg) {
                // Stop is enabled only while the reader reports queued speech.
                return this.SpeechReader.SpeechQueued;
            }

            public void SkipForward(object obj) {
                this.SpeechReader.SkipForward(1);
            }

            public bool CanSkipForward(object arg) {
                return true;
            }

            public void Pause(object obj) {
                this.SpeechReader.PauseSpeaking();
                StyleableCompositeCommand pauseResumeCommand = this.vm.Commands.TtsPauseResumeCommand;
                // Index 1 selects the second child of the composite command after pausing, and
                // Resume sets index 0. The same button therefore alternates between the two
                // actions.
                pauseResumeCommand.SelectedCommandIndex = 1;
                pauseResumeCommand.RefreshAsync();
            }

            public bool CanPause(object arg) {
                return this.SpeechReader.CanPause;
            }

            public void Resume(object obj) {
                this.SpeechReader.ResumeSpeaking();
                StyleableCompositeCommand pauseResumeCommand = this.vm.Commands.TtsPauseResumeCommand;
                pauseResumeCommand.SelectedCommandIndex = 0;
                pauseResumeCommand.RefreshAsync();
            }

            public bool CanResume(object arg) {
                return this.SpeechReader.CanResumeSpeaking;
            }

#endregion

            /// <summary>
            /// Needs a selected tab, otherwise it does nothing. On the first run it may offer to
            /// fetch a speech engine. It then publishes a ReadPageMessage for the selected tab and
            /// refreshes the stop and pause/resume commands so their enabled states follow the
            /// reader.
            /// </summary>
            internal async void ReadPage() {
                if (this.vm.selectedBrowserViewModel == null) {
                    return;
                }
                if (this.vm.AppSettings.ShouldShowDialog("TextToSpeech_DownloadEngine")) {
                    bool yesNo = await this.vm.DialogService.AskYesNoQuestionAsync(
                        body: AppResources.Dialogs_TextToSpeech_DownloadSpeechEngine_Body.Parse(),
                        caption: AppResources.Dialogs_TextToSpeech_DownloadSpeechEngine_Caption);

                    // The dialog state is saved as Hide whatever the answer, so the question is
                    // asked only once.
                    this.vm.AppSettings.SaveDialogDisplayState("TextToSpeech_DownloadEngine", Lanrabex.Browser.AppSettings.DialogDisplayState.Hide);

                    if (yesNo)
                    {
                        // Accepting launches a store search and returns without reading the page.
                        // Declining continues straight to reading.
                        global::Windows.System.Launcher.LaunchUrl("market://search?q=Text to Speech, Cereproc, Ivona");
                        return;
                    }
                }

                var message = new global::Lanrabex.Browser.BrowserModel.ReadPageMessage(this.vm.selectedBrowserViewModel);
                await this.vm.Messenger.PublishAsync(message, true);

                var commands = this.vm.Commands;
                var pauseCommand = commands.TtsPauseResumeCommand;
                
                // Refreshing after the publish lets CanStop and CanPause see the reader state
                // produced by the read request.
                await commands.TtsStopCommand.RefreshAsync();
                await pauseCommand.RefreshAsync();
            }

            internal void StopReading() {
                // Only a request is sent. The visual state changes when a StoppedReadingMessage
                // arrives.
                this.vm.Messenger.PublishAsync(new StopReadingMessage(), true);
            }

            Task IMessageSubscriber<StartedReadingMessage>.ReceiveMessageAsync(StartedReadingMessage message) {
                this.SetReadingVisualState(true);
                return Task.CompletedTask;
            }

            public void SetReadingVisualState(bool reading) {
                // The visual state name and the Reading flag are always set together, so they
                // cannot disagree.
                this.vm.VisualState = reading ? "Reading" : "NotReading";
                this.vm.Reading = reading;
            }

            Task IMessageSubscriber<StoppedReadingMessage>.ReceiveMessageAsync(StoppedReadingMessage message) {
                this.SetReadingVisualState(false);
                return Task.CompletedTask;
            }
        }

        // Reacts to memory status changes by hibernating background tabs and, at critical levels,
        // stopping the current tab.
        internal sealed class MemoryStatusChangedBehavior : ViewModelBehaviorBase, IMessageSubscriber<MemoryStatusChangedEvent> {
            private readonly MainViewModel viewModel;

            internal MemoryStatusChangedBehavior(MainViewModel viewModel) {
                this.viewModel = viewModel;
            }

            internal override Task RefreshAsync() {
                return Task.CompletedTask;
            }

            internal override Task InitializeAsync() {
                return Task.CompletedTask;
            }

            /// <summary>
            /// Never always yields false. Critical yields true under any other condition. Low
            /// yields true only when the condition is LowMemory; for example, Low with LowMemory
            /// gives true, and Low with any other condition gives false.
            /// </summary>
            internal static bool ShouldVirtualizeTab(MemoryStatus memoryStatus) {
                TabVirtualizationCondition condition = Lanrabex.Browser.AppSettings.Instance.TabVirtualization;
                if (condition == TabVirtualizationCondition.Never) {
                    return false;
                }
                return memoryStatus == MemoryStatus.Critical | (memoryStatus == MemoryStatus.Low && condition == TabVirtualizationCondition.LowMemory);
            }

            Task IMessageSubscriber<MemoryStatusChangedEvent>.ReceiveMessageAsync(MemoryStatusChangedEvent message) {
                // When hibernation applies, every tab except the selected one is hibernated if it
                // allows it. A failure on one tab is logged and the loop continues with the rest.
                bool hibernateTabs = ShouldVirtualizeTab(message.Payload);
                BrowserViewModel currentTab = null;
                if (hibernateTabs) {
                    currentTab = this.viewModel.selectedBrowserViewModel;
                    foreach (BrowserViewModel tab in this.viewModel.browserViewModels) {
                        if (tab != currentTab) {
                            try {
                                // Hibernate the browser if allowed.
                                tab.HibernateIfAllowed();
                            }
                            catch (System.Exception e) {
                                // Not a huge deal if it failed.
                                Dependency.Resolve<ILog>().Error("Unable to hibernate browser ViewModel.", e);
                            }
                        }
                    }

                    // Run the GC later as well to allow cleanup of all the tabs we just hibernated.
                    SafeExecutor.BeginSafeInvoke(() => GC.Collect(), 1000);
                    // Collection runs now and once more after a delay of 1000, so tabs released
                    // during hibernation can be reclaimed.
                    GC.Collect();
                }

                // This runs even when the virtualization setting is Never, so a critical status
                // always stops the selected tab. The tab is looked up again here because
                // currentTab is set only in the hibernation branch.
                if (message.Payload == MemoryStatus.Critical) {
                    if (currentTab == null) {
                        currentTab = this.viewModel.selectedBrowserViewModel;
                    }

                    if (currentTab != null)
                    {
                        currentTab.Stop();
                    }
                }

                return Task.CompletedTask;
            }
        }


        // Restores recently closed tabs from the RecentlyClosedTabs setting and keeps
        // UndoCloseTabCommand's enabled state in step with that list.
        public class UndoCloseTabBehavior : ViewModelBehaviorBase {
            private readonly MainViewModel vm;

            internal UndoCloseTabBehavior(MainViewModel viewModel) {
                this.vm = viewModel;
            }

            internal override Task InitializeAsync() {
                return Task.CompletedTask;
            }

            private void RefreshCommands() {
                // Runs the refresh through SafeExecutor so a failure does not reach the caller.
                SafeExecutor.ExecuteSafelyAsync(async () => await this.vm.Commands.UndoCloseTabCommand.RefreshAsync());
            }

            internal bool CanUndoCloseTab(object arg) {
                // Undo is enabled only while at least one recently closed tab is recorded.
                return this.vm.AppSettings.RecentlyClosedTabs.Any();
            }

            internal async void UndoCloseTab(object arg) {
                try {
                    var list = this.vm.AppSettings.RecentlyClosedTabs;
                    // The last entry (the tab closed last) is the one restored; an empty list
                    // leaves the undo as a no-op.
                    var info = list.LastOrDefault();
                    if (info == null) {
                        return;
                    }
                    // The argument "clear", in any case, wipes the whole list while still
                    // reopening the last entry.
                    if (arg != null && string.Compare(arg.ToString(), "clear", StringComparison.OrdinalIgnoreCase) == 0) {
                        list.Clear();
                    }
                    else {
                        list.Remove(info);
                    }
                    // The changed list is written back through the setting property, not left as
                    // an in-place change only.
                    this.vm.AppSettings.RecentlyClosedTabs = list;
                    // NewIfAvailable reopens the URL in a new tab below the limit; at the limit it
                    // loads into the selected tab. The reopened tab is focused.
                    var args = new NavigateCommandArgs(info.Url, TabMode.NewIfAvailable, true, NavigationOptions.None);
                    await this.vm.Messenger.PublishAsync(args, true);
                }
                catch (Exception e) {
                    // Failures are logged. The finally block still refreshes the command, so its
                    // enabled state is recomputed from whatever the list now holds.
                    this.vm.Log.Error("Unable to undo close tab. " + e);
                }
                finally {
                    this.RefreshCommands();
                }
            }

            internal override Task RefreshAsync() {
                this.RefreshCommands();
                return Task.CompletedTask;
            }

            /// <summary>
            /// Empties the list, writes it back through the setting property and refreshes the
            /// command, which then reports that undo is unavailable.
            /// </summary>
            internal void ResetList() {
                var list = this.vm.AppSettings.RecentlyClosedTabs;
                list.Clear();
                this.vm.AppSettings.RecentlyClosedTabs = list;
                this.RefreshCommands();
            }
        }

        public partial class BrowserTabsInternal : ObservableBase, IMessageSubscriber<TabDropDownEvent> {
            private readonly MainViewModel vm;
            private bool menuItemsCreated;
            
            public BrowserTabsInternal(MainViewModel viewModel) : base(true) {
                this.vm = viewModel;
                vm.Messenger.Subscribe(this);
            }

            /// <summary>
            /// Starts non-null, so RefreshTabMenuCommands can clear it without a null check.
            /// </summary>
            private ObservableCollection<DropDownMenuItem> tabMenuItems = new ObservableCollection<DropDownMenuItem>();
            public ObservableCollection<DropDownMenuItem> TabMenuItems {
                get {
                    return this.tabMenuItems;
                }
                private set {
                    this.Set(ref this.tabMenuItems, value);
                }
            }

            /// <summary>
            /// Rebuilds the existing collection in place with one item per TabDropDownMenuCommands
            /// entry. The instance does not change, so bindings see collection changes rather than
            /// a property change.
            /// </summary>
            internal void RefreshTabMenuCommands() {
                // Using C# object lifetime to relieve ourselves from worrying about event de-registration, since it can be nuanced.
                ObservableCollection<DropDownMenuItem> items = this.tabMenuItems;
                items.Clear();
                foreach (IUICommand command in this.vm.TabDropDownMenuCommands) {
                    DropDownMenuItem item = new DropDownMenuItem(command);
                    items.Add(item);
                }
            }

            // Exists only to emulate lazy initialization, because we can't have a getter that's async.
            internal async Task PopulateTabDropDownMenuItems() {
                // The flag makes only the first call build the items. Later rebuilds go through
                // RefreshTabMenuCommands.
                if (this.menuItemsCreated) {
                    return;
                }
                this.menuItemsCreated = true;
                // A null collection is replaced and announced, so bindings pick up the new
                // instance before it is filled.
                if (this.tabMenuItems == null) {
                    // If the menu items have been cleared.
                    this.tabMenuItems = new ObservableCollection<DropDownMenuItem>();
                    this.OnPropertyChanged(nameof(this.TabMenuItems));
                }
                
                // Using C# object lifetime to relieve ourselves from worrying about event de-registration, since it can be nuanced.
                ObservableCollection<DropDownMenuItem> items = this.tabMenuItems;
                items.Clear();
                foreach (IUICommand command in this.vm.TabDropDownMenuCommands) {
                    DropDownMenuItem item = new DropDownMenuItem(command);
                    items.Add(item);
                }
                // The filled collection is assigned back through the property setter, which goes
                // through Set.
                this.TabMenuItems = items;
            }

            private DropDownMenuItem CreateTabContextMenuItem(IUICommand command) {
                return new DropDownMenuItem(command);
            }


            private bool tabMenuOpen;
            /// <summary>
            /// Changes are raised through Set, so bindings that track whether the tab menu is open
            /// are notified.
            /// </summary>
            public bool TabMenuOpen {
                get {
                    return this.tabMenuOpen;
                }
                set {
                    this.Set(ref this.tabMenuOpen, value);
                }
            }
        }
    }
}
