/*
 * Builds the main view model's commands, one at a time, from a CommandFactory. Each call passes an
 * id, a glyph function, a title function, an action and, for some, further functions such as a
 * can-execute or toggle-state function that read the view model. The owning MainViewModel is
 * stored first because every delegate reaches its state through vm. The text-to-speech commands go
 * to the command service as one "Media Controller" group. Most of the rest go into
 * allCommandsDictionary and are then registered with the Dependency container by Id, and two
 * composite commands wrap commands created earlier. Subscribing to the messenger is the final
 * step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Resources;
using Lanrabex.UI.Commanding;
using Calcium;
using Calcium.Messaging;
using Calcium.SettingsModel;
using Calcium.UIModel.Input;
using Lanrabex.Browser.Enterprise;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel : IMessageSubscriber<ActionPerformedEvent>
    {
        public partial class MainViewModelCommands : IMessageSubscriber<SettingChangeEventArgs>, IMessageSubscriber<UserRoleChangedEvent>
        {
            #region "Fields"

            /// <summary>
            /// Filled by AddCommandsToDictionary from the array built at the end of the
            /// constructor. The registration loop there reads its values, so only commands placed
            /// here are registered with the container.
            /// </summary>
            private readonly Dictionary<string, IStyleableCommand> allCommandsDictionary = new Dictionary<string, IStyleableCommand>();

            #endregion

            /// <summary>
            /// Internal, so only code in this assembly can build the command set. It must run after
            /// the view model's controllers and behaviors exist, because many actions below are
            /// method groups bound to those instances at this point.
            /// </summary>
            internal MainViewModelCommands(MainViewModel mainViewModel)
            {
                // AssertArg.IsNotNull returns the checked argument, which becomes the vm field. It
                // has to be set before any command is created, since each lambda and method group
                // below goes through vm.
                this.vm = AssertArg.IsNotNull(mainViewModel, nameof(mainViewModel));

                // Glyph functions return single characters, so the font handed to the factory
                // decides which icon each character draws. Only the application bar toggle further
                // down overrides it with another font.
                var lanrabexComponentLibraryMaterialFont = GlobalResources.FontsInternal.MaterialIconsName;
                var factory = new CommandFactory(lanrabexComponentLibraryMaterialFont);

                bool isFirstRun = false;

                // The command service is used only for the media controller group. Every other
                // command is registered later through the Dependency container.
                var cs = Dependency.Resolve<Lanrabex.UI.Commanding.ICommandService>();

                // A second launchpad command with a different handler, ToggleLaunchPadCommand, is
                // created further down. Both are placed in the dictionary.
                ShowLaunchpadCommand = factory.CreateCommand("Show Launchpad", _ => '\ue7f9',
                    _ => "Launchpad", vm.ToggleLaunchpadVisibility);

                ToggleHubCommand = factory.CreateCommand("Show Hub", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Hamburger,
                    _ => "Hub", vm.ToggleHub);

                // The lambda looks up vm.TextToSpeechController each time the command runs. The
                // Tts commands further down bind the controller's methods when they are created.
                ListenToPageCommand = factory.CreateCommand("Listen to Page", _ => '\ue023',
                    _ => AppResources.AppBar_MenuItem_ReadPage, _ => vm.TextToSpeechController.ReadPage());

                var aboutCommandTitleFunc = new Func<object, string>(_ => AppResources.About_Title);
                AboutCommand = factory.CreateCommand("Show About View", _ => '\ue1ad', aboutCommandTitleFunc,
                    vm.ShowAboutView);
                
                // The fifth argument, as in many calls below, is the can-execute function. Here it
                // is bound to the browser controller instance that exists now, so Back is enabled
                // only while that controller reports history to go back to.
                NavigateBackCommand = factory.CreateCommand("Browser Navigate Back", _ => '\ue408',
                    _ => AppResources.AppBar_Button_NavigateBack, vm.browserController.NavigateBack,
                    vm.browserController.CanNavigateBack);

                NavigateForwardCommand = factory.CreateCommand("Browser Navigate Forward", _ => '\ue409',
                    _ => AppResources.AppBar_MenuItem_NavigateForward, vm.browserController.NavigateForward,
                    vm.browserController.CanNavigateForward);

                RefreshCommand = factory.CreateCommand("Browser Refresh", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Refresh,
                    _ => AppResources.AppBar_MenuItem_Refresh, _ => vm.browserController.RefreshSelectedBrowser());

                // The typed argument is ignored, and every execution opens a new tab through the
                // tab controller. ConfigureAwait(false) lets the rest of the lambda resume off the
                // calling context, and nothing follows the await.
                NewTabCommand = factory.CreateCommand<NavigateCommandArgs>("New Tab", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.NewTab, _ => AppResources.AppBar_Button_NewTab,
                                async (args) => await vm.tabController.OpenNewTabAndDefaultToRemoteWebApplication().ConfigureAwait(false),
                                obj => vm.tabController.CanPerformNewTabCommand());

                // The command takes the ITabContent to close. The gesture hint adds bracketed
                // double-tap text alongside the title.
                CloseTabCommand = factory.CreateCommand<ITabContent>("Close Tab", _ => '\ue14c',
                    _ => AppResources.MainView_TabContextMenuItem_CloseTab, vm.tabController.CloseTab,
                    vm.tabController.CanCloseTab, gestureHintFunc: arg => $"[{AppResources.Global_GestureHint_DoubleTap}]");

                // isToggleFunc reports the current vm.fullScreen value. Running the command flips
                // that state rather than setting it to a fixed value.
                GoFullScreenCommand = factory.CreateCommand("Full Screen On", _ => '\ue5d0', _ => AppResources.AppBar_Button_GoFullScreen, _ => vm.ToggleFullScreenState(), isToggleFunc: _ => vm.fullScreen);

                // The fifth positional argument takes the can-execute slot, so leaving full screen
                // is enabled only while vm.fullScreen is true. The action always sets the state to
                // false.
                GoPartialScreenCommand = factory.CreateCommand("Full Screen Off", _ => '\ue1ad', _ => "Leave Full Screen Mode", _ => vm.SetFullScreenState(false), _ => vm.fullScreen);

                SharePageCommand = factory.CreateCommand("Share Page", _ => '\ue80d', _ => AppResources.AppBar_MenuItem_SharePage,
                                                        vm.Behaviors.SharePageBehavior.SharePage, vm.Behaviors.SharePageBehavior.CanSharePagePage);

                // The title function reads vm.AppSettings.LockOrientation each time it is called.
                // When locked it returns the unlock text, and otherwise the lock text.
                ToggleOrientationLockCommand = factory.CreateCommand("Toggle Orientation Lock", _ => '\ue1ad',
                                                                    _ => vm.AppSettings.LockOrientation ? AppResources.AppBar_MenuItem_UnlockOrientation : AppResources.AppBar_MenuItem_LockOrientation,
                                                                    _ => vm.ToggleOrientationLock());

                OpenInExternalBrowserCommand = factory.CreateCommand("Open in External Browser", _ => '\ue1ad',
                                                                    _ => "Open in External Browser", _ => vm.OpenInExternalBrowser());

                AddToFavouritesCommand = factory.CreateCommand("Add to Bookmarks", _ => '\ue867', _ => AppResources.AppBar_MenuItem_AddToFavourites, _ => vm.AddToFavourites());

                PinToStartCommand = factory.CreateCommand("Pin to Start Experience", _ => '\ue1ad', _ => AppResources.AppBar_MenuItem_PinToStart, _ => vm.PinToStart(), vm.CanPinToStart);

                // The title and the toggle state both come from PrivateBrowsingEnabled, so they
                // always agree. The glyph stays the same either way.
                TogglePrivateBrowsingCommand = factory.CreateCommand("Toggle Private Browsing", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.EyeCrossedOut,
                                                                        _ => vm.AppSettings.PrivateBrowsingEnabled ? AppResources.AppBar_MenuItem_PrivateBrowsingDisable : AppResources.AppBar_MenuItem_PrivateBrowsingEnable,
                                                                        _ => vm.TogglePrivateBrowsing(), isToggleFunc: obj => vm.AppSettings.PrivateBrowsingEnabled);

                StopReadingCommand = factory.CreateCommand("Listen to Page (Stop)", _ => '\ue1ad', _ => AppResources.AppBar_MenuItem_StopReadingPage, _ => vm.TextToSpeechController.StopReading());

                // Created with a bool parameter, which is passed straight to the address bar
                // controller as the state to set.
                SetAddressBarStateCommand = factory.CreateCommand<bool>("Set Address Bar State", _ => '\ue1ad',
                                                                        _ => "Set Address Bar State", vm.AddressBarController.SetAddressBarState);

                ToggleDimCommand = factory.CreateCommand("Toggle Dimmer", _ => vm.AppSettings.DimmerEnabled ? '\ue1ac' : '\ue3a9',
                                                            _ => vm.AppSettings.DimmerEnabled ? AppResources.AppBar_MenuItem_DimmerDisable : AppResources.AppBar_MenuItem_DimmerEnable,
                                                            vm.ToggleDimmer, isToggleFunc: arg => vm.AppSettings.DimmerEnabled);

                ExitAppCommand = factory.CreateCommand("Exit App", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Exit, _ => AppResources.AppBar_MenuItem_Exit, vm.ExitAppHandler);

                GetFullVersionForFreeCommand = factory.CreateCommand("Get Full Version for Free", _ => '\ue1ad', _ => AppResources.Commands_GetFullVersionForFree, vm.GetFullVersionForFree);
                // Hiding the command does not keep it out of the dictionary or the container
                // registration below.
                GetFullVersionForFreeCommand.IsVisibleFunc = _ => false; // deprecate for now

                ToggleLaunchPadCommand = factory.CreateCommand("Launchpad", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Hamburger,
                                                                                        _ => AppResources.AppBar_Button_LaunchPad, vm.ToggleLaunchPad);

                // The lambda reads vm.selectedBrowserViewModel when it runs, so the tab kept open
                // is whichever one is selected at that moment.
                CloseAllButSelectedTabCommand = factory.CreateCommand("Close All but Selected", _ => '\ue0b8',
                                                                        _ => AppResources.MainView_TabContextMenuItem_CloseAllButSelected, _ => vm.BrowserTabs.CloseAllButSelectedTab(vm.selectedBrowserViewModel));

                DuplicateTabCommand = factory.CreateCommand("Duplicate Tab", _ => '\ue8d8',
                                                                        _ => AppResources.MainView_TabContextMenuItem_DuplicateTab, vm.BrowserTabs.DuplicateTab);

                DownloadYTVideoCommand = factory.CreateCommand("Download Video", _ => '\ue064',
                                                                        _ => AppResources.AppBar_MenuItem_DownloadYTVideo, vm.DownloadYTVideo, vm.CanDownloadYTVideo);

                NavigateHomeCommand = factory.CreateCommand("Home", _ => '\ue88a', _ => AppResources.AppBar_Button_Home, vm.BrowserTabs.NavigateHome);

                FindOnPageCommand = factory.CreateCommand("Find on Page", _ => '\ue880',
                                                                            _ => AppResources.AppBar_MenuItem_FindOnPage, _ => vm.SelectedBrowserViewModel?.FindOnPage());

                SubmitUrlCommand = factory.CreateCommand("Submit URL", _ => '\ue31b',
                                                                        _ => AppResources.AddressBar_Go, _ => vm.AddressBarController.PerformAddressBarGo());

                StopCommand = factory.CreateCommand("Stop Page Loading", _ => '\ue047',
                                                        _ => AppResources.AppBar_MenuItem_Stop, _ => vm.browserController.StopPageLoading(), _ => vm.browserController.CanStopPageLoading());

                UndoCloseTabCommand = factory.CreateCommand("Undo Close Tab", _ => '\ue929', _ => AppResources.AppBar_UndoCloseTab,
                                                            vm.Behaviors.UndoCloseTabBehavior.UndoCloseTab, vm.Behaviors.UndoCloseTabBehavior.CanUndoCloseTab);

                PrintPageCommand = factory.CreateCommand(MainCommandIds.PrintPage, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Print,
                                                            _ => AppResources.AppBar_Print, vm.Behaviors.PrintBehavior.PrintPage, vm.Behaviors.PrintBehavior.CanPrintPage);

                SavePageCommand = factory.CreateCommand(MainCommandIds.SavePage, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Save,
                                                            _ => AppResources.AppBar_SavePage, vm.Behaviors.SavePageBehavior.SavePage, vm.Behaviors.SavePageBehavior.CanSavePage);

                ShowSharingHistoryCommand = factory.CreateCommand(MainCommandIds.ShowSharingHistory, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.FolderShared, _ => AppResources.SharingHistory_Title, vm.ViewSharingHistory);
                ShowHistoryCommand = factory.CreateCommand("Show History", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.History, _ => AppResources.History_Title, vm.ShowHistory);

                ShowFavouritesCommand = factory.CreateCommand("Show Bookmarks", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Favourites, _ => AppResources.Favourites_Title, vm.ShowFavourites);

                ShowOptionsCommand = factory.CreateCommand("Show Settings", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Options, _ => AppResources.Page_Options_Title, vm.ShowOptions);

                TtsRewindCommand = factory.CreateCommand("Text to Speech Rewind", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.FastRewind, _ => AppResources.MediaController_Rewind,
                                                                            vm.TextToSpeechController.SkipBack, vm.TextToSpeechController.CanSkipBack);

                TtsStopCommand = factory.CreateCommand("Text to Speech Stop", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Stop, _ => AppResources.MediaController_Stop,
                                                                            vm.TextToSpeechController.Stop, vm.TextToSpeechController.CanStop);

                TtsForwardCommand = factory.CreateCommand("Text to Speech Forward", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.FastForward, _ => AppResources.MediaController_Forward,
                                                                            vm.TextToSpeechController.SkipForward, vm.TextToSpeechController.CanSkipForward);

                TtsPauseCommand = factory.CreateCommand("Text to Speech Pause", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Pause, _ => AppResources.MediaController_Pause,
                                                                            vm.TextToSpeechController.Pause, vm.TextToSpeechController.CanPause);

                TtsResumeCommand = factory.CreateCommand("Text to Speech Resume", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.Play, _ => AppResources.MediaController_Resume,
                                    vm.TextToSpeechController.Resume, vm.TextToSpeechController.CanResume);

                // Built from the pause and resume commands, so it must come after both are
                // created.
                TtsPauseResumeCommand = new StyleableCompositeCommand("Text to Speech Toggle Pause", new IUICommand[] { TtsPauseCommand, TtsResumeCommand });

                // Adds the five Tts commands and the composite under the "Media Controller" name.
                // None of these six are in the array passed to AddCommandsToDictionary, so the
                // container loop does not register them.
                cs.AddCommands("Media Controller", new IUICommand[] { TtsRewindCommand, TtsStopCommand, TtsForwardCommand, TtsPauseCommand, TtsResumeCommand, TtsPauseResumeCommand });

                ClearHistoryCommand = factory.CreateCommand("Clear Browsing History", _ => Lanrabex.Browser.Resources.MaterialIconCharacters.DeleteSweep,
                                                                                _ => AppResources.History_AppBar_Clear, vm.ClearHistory);

                ClearSharingHistoryCommand = factory.CreateCommand(MainCommandIds.ClearSharingHistory, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.DeleteSweep,
                                                                                _ => AppResources.History_AppBar_Clear, vm.ClearSharingHistory);

                if (isFirstRun)
                {
                    ToggleApplicationBarExpandedCommand = factory.CreateCommand(MainCommandIds.ToggleApplicationBarOpen, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.EllipsisHorizontal, _ => AppResources.Global_Expand, vm.ToggleApplicationBarOpen);
                }
                else
                {
                    // This branch overrides the style resource and the font. The glyph character
                    // 'A' is then drawn from the Set01 font instead of the Material icons font
                    // used by the factory.
                    ToggleApplicationBarExpandedCommand = factory.CreateCommand(MainCommandIds.ToggleApplicationBarOpen,
                        _ => 'A',
                        _ => AppResources.Global_Expand, vm.ToggleApplicationBarOpen, styleResId: Resource.Style.ToolbarLogoButton, fontName: GlobalResources.FontsInternal.Set01Name);
                }

                // The purchase action and its can-execute both go through
                // vm.Behaviors.PurchaseBehavior each time they are called.
                PurchaseCommand = factory.CreateCommand(MainCommandIds.Purchase, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.ShoppingCart, _ => AppResources.Purchase_Title, _ => vm.Behaviors.PurchaseBehavior.ShowPurchaseDialog(), _ => vm.Behaviors.PurchaseBehavior.CanShowPurchaseDialog());

                // Reports false when no browser view model is selected. The toggle state therefore
                // never comes from a null tab.
                ToggleShowImagesOnWebPagesCommand = factory.CreateCommand("Show Images", _ => '\ue3f4', _ => AppResources.TabMenu_ShowImages, vm.ToggleShowImagesOnWebPages, isToggleFunc: _ => vm.SelectedBrowserViewModel?.ShowImagesOnWebPages ?? false);

                // The toggle state reads vm.SelectedBrowserDesktopModeEnabled. The checked state,
                // set next, reads the selected view model directly and falls back to false when
                // none is selected.
                ToggleDesktopModeCommand = factory.CreateCommand("Toggle Desktop Mode", _ => '\ue30a', _ => AppResources.TabMenu_DesktopMode, vm.ToggleDesktopMode, isToggleFunc: _ => vm.SelectedBrowserDesktopModeEnabled);
                ToggleDesktopModeCommand.IsCheckedFunc = a => vm.SelectedBrowserViewModel?.DesktopModeEnabled ?? false;

                ToggleMobilizationCommand = factory.CreateCommand("Toggle Speed Mode", _ => '\ue3dd', _ => AppResources.TabMenu_SpeedMode, _ => vm.ToggleMobilization());
                // Checked state comes from IsMobilizerModeActive and not from a toggle function.
                ToggleMobilizationCommand.IsCheckedFunc = IsMobilizerModeActive;

                ShowEnterpriseAdministrationCommand = factory.CreateCommand(MainCommandIds.ShowEnterpriseAdministration, _ => Lanrabex.Browser.Resources.MaterialIconCharacters.SupervisorAccount, _ => AppResources.AppBar_Button_ShowEnterpriseAdministration, vm.ShowEnterpriseAdministration);

                // intended order to appear in list, if or where they are displayed
                AddCommandsToDictionary(new IStyleableCommand[]
                {
                    ShowLaunchpadCommand,
                    ToggleHubCommand,
                    ListenToPageCommand,
                    AboutCommand,
                    NavigateBackCommand,
                    NavigateForwardCommand,
                    RefreshCommand,
                    NewTabCommand,
                    CloseTabCommand,
                    GoFullScreenCommand,
                    GoPartialScreenCommand,
                    PrintPageCommand,
                    SavePageCommand,
                    SharePageCommand,
                    ToggleOrientationLockCommand,
                    OpenInExternalBrowserCommand,
                    AddToFavouritesCommand,
                    PinToStartCommand,
                    TogglePrivateBrowsingCommand,
                    StopReadingCommand,
                    SetAddressBarStateCommand,
                    ToggleDimCommand,
                    ExitAppCommand,
                    GetFullVersionForFreeCommand,
                    ToggleLaunchPadCommand,
                    DownloadYTVideoCommand,
                    NavigateHomeCommand,
                    FindOnPageCommand,
                    SubmitUrlCommand,
                    StopCommand,
                    UndoCloseTabCommand,
                    ClearHistoryCommand,
                    ToggleShowImagesOnWebPagesCommand,
                    ToggleDesktopModeCommand,
                    ToggleMobilizationCommand,
                    ShowHistoryCommand,
                    ShowFavouritesCommand,
                    ShowOptionsCommand,
                    ShowEnterpriseAdministrationCommand,
                });

                // Wraps the refresh, stop and submit commands already created. Because it is built
                // after the dictionary is filled, the loop below does not register it.
                AddressBarRefreshStopGoCommand = new StyleableCompositeCommand("Page Refresh/Stop/Go", new[] { RefreshCommand, StopCommand, SubmitUrlCommand});

                foreach (var command in allCommandsDictionary.Values)
                {
                    // Each command is registered under its own Id, so other code can resolve a
                    // particular IStyleableCommand by that key.
                    Dependency.Register<IStyleableCommand>(command, command.Id);
                }

                // The subscription for setting-change and user-role messages comes last. No
                // message can therefore reach this object while any command property is still
                // unassigned.
                vm.Messenger.Subscribe(this);
            }
        }
    }
}
