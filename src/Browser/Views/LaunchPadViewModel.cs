/*
 * Backs the launch pad screen: it exposes tile regions taken from the tile service, section
 * visibility read from launch pad settings, and commands that create, edit, delete, uninstall and
 * undo tiles. Incoming messages for halting, the back key, HTML app changes, incremental loading
 * and setting changes adjust the shared per-region freeze and reorder flags or raise property
 * notifications. The active page tile and active remote application tile decide which edit and
 * delete commands are enabled, and UpdateCommands re-evaluates them whenever either one changes.
 * Page deletions run through an UndoService, so the undo command in the menu can restore them.
 * Closing the pad means publishing a ChangeVisibilityRequest through the messenger.
 */
namespace Lanrabex.Browser.Views
{
    using Android.Graphics;
    using Calcium;
    using Calcium.ComponentModel;
    using Calcium.DialogModel;
    using Calcium.Messaging;
    using Calcium.Reflection;
    using Calcium.Services;
    using Calcium.SettingsModel;
    using Calcium.UI;
    using Calcium.UIModel.Input;
    using Calcium.UndoModel;
    using Java.Lang;
    using Lanrabex.Browser.ApplicationModel;
    using Lanrabex.Browser.BrowserModel;
    using Lanrabex.Browser.Commanding;
    using Lanrabex.Browser.Enterprise;
    using Lanrabex.Browser.HtmlAppModel;
    using Lanrabex.Browser.MenuModel;
    using Lanrabex.Browser.Resources;
    using Lanrabex.Browser.Services;
    using Lanrabex.Browser.Settings;
    using Lanrabex.Browser.UI;
    using Lanrabex.Browser.Windows;
    using Lanrabex.Storage;
    using Lanrabex.UI;
    using Lanrabex.UI.Commanding;
    using Lanrabex.UI.Controls;
    using Lanrabex.UI.Xaml;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO.IsolatedStorage;
    using System.Threading.Tasks;
    using System.Windows.Input;

    /// <summary>
    /// The four message interfaces are implemented explicitly, so their handlers can be reached
    /// only through the interface types, for example by the messenger, and not as public methods of
    /// the view model.
    /// </summary>
    public class LaunchpadViewModel : CustomViewModel,
                                      IMessageSubscriber<HaltUIActivitiesMessage<LaunchpadViewModel>>,
                                      IMessageSubscriber<HtmlAppsChangedMessage>,
                                      IMessageSubscriber<BackKeyPressedEvent>,
                                      IMessageSubscriber<IncrementalLoadingMessage>
    {
        #region Singleton

        /// <summary>
        /// Static, so it guards every construction in the process, and it is never cleared, even
        /// after an earlier instance is discarded.
        /// </summary>
        private static bool instanceCreated;

        #endregion

        #region Constructors

        /// <summary>
        /// Field initializers such as menuCommands, taskService, tileRegions and tileRegionIds run
        /// before this body. That is why MenuCommands.Add and the undo predicate can rely on them
        /// here.
        /// </summary>
        public LaunchpadViewModel()
        {
            // Only one instance may exist per process; a second construction throws, and the flag
            // is never reset.
            if (instanceCreated)
                throw new System.Exception("Only one instance of LaunchpadViewModel is allowed.");

            // The flag is set before any command is built, so a failure later in this constructor
            // still prevents any further construction.
            instanceCreated = true;

            // Passing null to CommandFactory is deliberate here and must be kept.
            var commandFactory = new CommandFactory(null);

            // The string is the command's description. CanCreateTile approves every region, so all
            // filtering by region and reorder state happens inside CreateNewTile.
            newTileCommand = new ErrorHandlingCommand<TileRegionId>("Create new Tile in Launch Pad", CreateNewTile, CanCreateTile);
            // No can-execute predicate is passed, so UninstallTile performs its own region, URL
            // and install checks.
            UninstallTileCommand = new ErrorHandlingCommand<ITile>("Uninstall App from Launch Pad", UninstallTile);

            // Each factory call passes a name, a function giving the displayed glyph, a function
            // giving the title, the action, and optionally a predicate and a font name.
            navigateHomeCommand = commandFactory.CreateCommand("Navigate Home",
                                                               _ => '\uE88A',
                                                               _ => "Navigate Home",
                                                               NavigateHome,
                                                               CanNavigateHome);

            openFavoritesCommand = new ErrorHandlingCommand("Go to Favorites from Launch Pad", OpenFavorites);

            // The downloads command is exposed through a StyleableCommand property instead of
            // IUICommand, which gives bindings access to the concrete type.
            openDownloadsCommand = commandFactory.CreateCommand("Go to Downloads from Launch Pad",
                                                                _ => MaterialIconCharacters.Download,
                                                                _ => AppResources.DownloadsView_Title,
                                                                OpenDownloads);

            // Help and about use plain letters with an explicit SansSerif font name, while the
            // other factory commands use icon characters and pass no font name.
            viewHelpCommand = commandFactory.CreateCommand("View Help",
                                                           _ => "?",
                                                           _ => AppResources.Help_Title,
                                                           ViewHelp,
                                                           fontName: "SansSerif");

            // The title function reads AppResources every time it is invoked, so the text is not
            // fixed at construction. This holds for the inline title lambdas as well.
            Func<object, string> getTitle = _ => AppResources.About_Title;
            openAboutViewCommand = commandFactory.CreateCommand("Open about view from Launch Pad",
                                                                _ => "i",
                                                                getTitle,
                                                                OpenAboutView,
                                                                fontName: "SansSerif");

            deletePageTileCommand = commandFactory.CreateCommand("Launchpad_DeletePageTile",
                                                                 _ => '\uE872'.ToString(),
                                                                 _ => AppResources.Global_Phrase_Delete,
                                                                 DeletePageTile,
                                                                 CanDeletePageTile);

            editPageTileCommand = commandFactory.CreateCommand("Launchpad_EditPageTile",
                                                               _ => '\uE254'.ToString(),
                                                               _ => AppResources.Global_Phrase_Edit,
                                                               EditPageTile,
                                                               CanEditPageTile);

            // Both remote application commands take predicates that also check Admin, so non-admin
            // users see them disabled even when a remote tile is active.
            deleteRemoteApplicationTileCommand = commandFactory.CreateCommand("Launchpad_DeleteRemoteApplicationTile",
                                                                              _ => '\uE872'.ToString(),
                                                                              _ => AppResources.Global_Phrase_Delete,
                                                                              DeleteRemoteApplicationTile,
                                                                              CanDeleteRemoteApplicationTile);

            editRemoteApplicationTileCommand = commandFactory.CreateCommand("Launchpad_EditRemoteApplicationTile",
                                                                            _ => '\uE254'.ToString(),
                                                                            _ => AppResources.Global_Phrase_Edit,
                                                                            EditRemoteApplicationTile,
                                                                            CanEditRemoteApplicationTile);

			// Its predicate asks the undo service, so the command is enabled only after a unit has
			// been performed and stays enabled until undoing empties the history.
			undoCommand = commandFactory.CreateCommand("Launchpad_Undo",
                                                        _ => '\uE166'.ToString(),
                                                        _ => AppResources.Global_Phrase_Undo,
                                                        Undo,
                                                        CanUndo);

			// Undo is the only command placed in the menu.
			MenuCommands.Add(undoCommand);

            // Only the home, about and downloads commands are registered with the shared command
            // service under the "Launchpad" key. Help, favorites and the tile commands are
            // reachable only through this view model.
            var commandService = Dependency.Resolve<ICommandService>();
            commandService.AddCommands("Launchpad", navigateHomeCommand, openAboutViewCommand, openDownloadsCommand);
        
            // The pad starts frozen until a HaltUIActivitiesMessage with Halt false thaws it.
            SetFrozenState(true);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Re-evaluates the five commands whose predicates depend on the active tiles or on the
        /// undo history. It runs when an active tile changes, after a delete, and inside the undo
        /// delegate. The refresh tasks are not awaited.
        /// </summary>
        private void UpdateCommands()
        {
            deletePageTileCommand.RefreshAsync();
            editPageTileCommand.RefreshAsync();
            undoCommand.RefreshAsync();
            deleteRemoteApplicationTileCommand.RefreshAsync();
            editRemoteApplicationTileCommand.RefreshAsync();
        }

        /// <summary>
        /// Each setting name maps to the visibility property it affects; other settings only reach
        /// the base handler.
        /// </summary>
        public override async Task ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            // The base class handles the message first, then this view model raises notifications
            // for whichever of its own getters depend on that setting.
            await base.ReceiveMessageAsync(message);

            // Each of these getters rereads settings when it is called, so raising PropertyChanged
            // is enough to make bindings see the new value. SponsorsSectionVisible also depends on
            // RunCount, which this switch does not track.
            switch (message.SettingName)
            {
                case "ShowHtmlAppsInLaunchpad":
                    OnPropertyChanged(nameof(ShowHtmlApps));
                    break;

                case "ShowSponsorsInLaunchpad":
                    OnPropertyChanged(nameof(SponsorsSectionVisible));
                    break;

                case "SessionsSectionVisible":
                    OnPropertyChanged(nameof(SessionsSectionVisible));
                    break;

                case "PagesSectionVisible":
                    OnPropertyChanged(nameof(PagesSectionVisible));
                    break;

                case "SavedPagesSectionVisible":
                    OnPropertyChanged(nameof(SavedPagesSectionVisible));
                    break;
            }
        }

        /// <summary>
        /// This ITile overload ignores its argument and always returns true. The object overload
        /// further down is the one that checks the active tiles.
        /// </summary>
        private bool CanEditPageTile(ITile arg)
        {
            return true;
        }

        private bool CanDeletePageTile(ITile arg)
        {
            return true;
        }

        private bool CanCreateTile(TileRegionId tileRegionId)
        {
            return true;
        }

        #endregion Methods

        #region Properties

        #region View

        /// <summary>
        /// Assigned from outside this class and may still be null when halts arrive, which is why
        /// EnsureApplicationBarClosed checks for null first.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        internal IApplicationBar ApplicationBar { get; set; }

        #endregion

        #region ViewModel

        /// <summary>
        /// Backing field for lazy resolution. It stays null until TileService is first read.
        /// </summary>
        private ITileService tileService_UseProperty;

        private ITileService TileService
        {
            // The service is resolved on first access and then cached. If resolution yields null,
            // the ?? operator retries on the next access.
            get { return tileService_UseProperty ?? (tileService_UseProperty = Dependency.Resolve<ITileService>()); }
        }

        /// <summary>
        /// The region getters do not cache; each read asks the tile service, so they always return
        /// whatever region the service currently holds for that id.
        /// </summary>
        public TileRegion PagesTileRegion
        {
            get { return TileService.GetTileRegion(TileRegionId.Pages); }
        }

        public TileRegion SavedPagesTileRegion
        {
            get { return TileService.GetTileRegion(TileRegionId.SavedPages); }
        }

        public TileRegion GamesTileRegion
        {
            get { return TileService.GetTileRegion(TileRegionId.Games); }
        }

        public TileRegion SponsorsTileRegion
        {
            get { return TileService.GetTileRegion(TileRegionId.Sponsors); }
        }

        public TileRegion RemoteApplicationsRegion
        {
            get { return TileService.GetTileRegion(TileRegionId.RemoteApplications); }
        }

        /// <summary>
        /// This and the other section flags read settings on every call. Change notification for
        /// them comes only from ReceiveMessageAsync.
        /// </summary>
        public bool SessionsSectionVisible
        {
            get { return LaunchPadSettings.SessionsSectionVisible; }
        }

        private LaunchPadSettings launchPadSettings;

        private LaunchPadSettings LaunchPadSettings
        {
            // The settings object is cached on first use, so a later replacement of
            // AppSettings.LaunchPadSettings is not seen by this view model.
            get { return launchPadSettings ?? (launchPadSettings = AppSettings.LaunchPadSettings); }
        }

        public bool PagesSectionVisible
        {
            get { return LaunchPadSettings.PagesSectionVisible; }
        }

        public bool SavedPagesSectionVisible
        {
            get { return LaunchPadSettings.SavedPagesSectionVisible; }
        }

        /// <summary>
        /// Sets all four regions together; Scrolling sets every region except sponsors.
        /// </summary>
        private void SetFrozenState(bool frozen)
        {
            PageTilesFrozen = frozen;
            GameTilesFrozen = frozen;
            RemoteApplicationTilesFrozen = frozen;
            SponsorTilesFrozen = frozen;
        }

        #endregion

        #region Commands

        #region DeletePageTileCommand

        private readonly StyleableCommand deletePageTileCommand;

        public IUICommand DeletePageTileCommand
        {
            get { return deletePageTileCommand; }
        }
        /// <summary>
        /// If no page tile is active, the remote application tile is passed on instead. The Pages
        /// region check in the overload below then rejects it, logs, and nothing is deleted.
        /// </summary>
        private void DeletePageTile(object arg)
        {
            // One command serves both regions: the page tile wins when both are active.
            DeletePageTile(activePageTile ?? activeRemoteApplicationTile);
        }

        /// <summary>
        /// Enabled whenever either active tile is set, even though only a page tile can actually be
        /// deleted through this command.
        /// </summary>
        private bool CanDeletePageTile(object arg)
        {
            return activePageTile != null || activeRemoteApplicationTile != null;
        }
        private void DeletePageTile(ITile tile)
        {
            // Only tiles in the Pages region can be deleted here; anything else is logged and
            // breaks into an attached debugger.
            if (!PagesTileRegion.Tiles.Contains(tile))
            {
                Log.Warn("LaunchpadViewModel: Tile is not in an deletable region. Should not get here.");
                if (Debugger.IsAttached)
                    Debugger.Break();
                return;
            }

            // The region is fetched straight from the service. Both undo delegates capture this
            // local, so undo acts on this same region object even if the property later returns
            // another one.
            var tileService = TileService;
            var region = tileService.GetTileRegion(TileRegionId.Pages);
            // The index is captured before removal so undo can put the tile back in the same place
            // and the adjacent tile can be found.
            var indexOfTile = region.IndexOf(tile);

            // The first delegate removes the tile and records its id as deleted; the second
            // re-inserts it at the old index and clears that record, so the two must stay mirror
            // images.
            var unit = new UndoableUnit<object>(_ =>
                {
                    region.RemoveTile(tile);

                    AppSettings.Instance.RegisterDeletedPageTile(tile.Id);
                },
                _ =>
                {
                    region.Insert(indexOfTile, tile);

                    AppSettings.Instance.UnregisterDeletedPageTile(tile.Id);

                    // Undo refreshes the commands itself because it can run long after this method
                    // has returned.
                    UpdateCommands();
                },
                AppResources.Global_Phrase_Delete);

            // Running the removal through taskService instead of calling RemoveTile directly is
            // what gives CanUndo and Undo an entry to work with.
            taskService.PerformUnit(unit);

            // Refreshed right after the removal so the undo command notices the new entry.
            UpdateCommands();

            // Deferred so the region has finished removing the tile before the neighbour is looked
            // up.
            BeginSafeInvoke(() => ActivateAdjacentTile(TileRegionId.Pages, indexOfTile));
        }

        /// <summary>
        /// After a delete, activates the tile that now sits at the removed index, or the one before
        /// it if the last tile was removed. For example, with 3 tiles left and index 3 it activates
        /// index 2; with none left it does nothing. Regions other than Pages and RemoteApplications
        /// are ignored.
        /// </summary>
        private void ActivateAdjacentTile(TileRegionId regionId, int indexOfTile)
        {
            TileRegion tileRegion;
            if (regionId == TileRegionId.Pages)
                tileRegion = PagesTileRegion;
            else if (regionId == TileRegionId.RemoteApplications)
                tileRegion = RemoteApplicationsRegion;
            else
                return;

            // The count is read after the deferred call runs, so it already excludes the removed
            // tile. For example, removing index 1 of 3 tiles leaves a count of 2, and index 1 then
            // holds the former third tile.
            var tileCount = tileRegion.Tiles.Count;

            if (indexOfTile > tileCount - 1)
            {
                // Steps back only when the previous index exists. With count 0 and index 0, index
                // minus one is -1, so the method returns. With count 2 and index 2, it steps to
                // index 1.
                if ((indexOfTile - 1 >= 0) && (indexOfTile - 1 < tileCount))
                    indexOfTile--;
                else
                    return;
            }

            var adjacentTile = tileRegion.Tiles[indexOfTile];
            // The activation is requested as a message with this view model as sender, and the
            // publish is not awaited.
            Messenger.PublishAsync(new ActivateTileRequest(this, regionId, adjacentTile));
        }

        #endregion

        #region DeleteRemoteApplicationTileCommand

        private readonly StyleableCommand deleteRemoteApplicationTileCommand;

        public IUICommand DeleteRemoteApplicationTileCommand
        {
            get { return deleteRemoteApplicationTileCommand; }
        }

        private void DeleteRemoteApplicationTile(object arg)
        {
            // Fire-and-forget: the command action returns before the confirmation dialog is shown,
            // and the async work runs inside SafeExecutor.
            SafeExecutor.ExecuteSafelyAsync(async () => await DeleteRemoteApplicationTile(activeRemoteApplicationTile));
        }

        private bool CanDeleteRemoteApplicationTile(object arg)
        {
            // Requires both an active remote application tile and the Admin role. The other active
            // tile plays no part here.
            return activeRemoteApplicationTile != null && Admin;
        }
        /// <summary>
        /// Deleting a remote application asks for confirmation first and cannot be undone, unlike
        /// page tiles.
        /// </summary>
        private async Task DeleteRemoteApplicationTile(ITile tile)
        {
            if (!RemoteApplicationsRegion.Tiles.Contains(tile))
            {
                Log.Warn("LaunchpadViewModel: Tile is not in an deletable region. Should not get here.");
                if (Debugger.IsAttached)
                    Debugger.Break();
                return;
            }

            // The confirmation, the lookup, the delete and the removal from the region all run
            // inside the executor. A failure in any step stops the remaining ones, so the tile may
            // stay in the region.
            await SafeExecutor.ExecuteSafelyAsync(async () =>
                {
                    var caption = AppResources.LaunchPad_DeleteApplication_Caption;
                    var body = AppResources.Question_AreYouSure;
                    var shouldDelete = await DialogService.AskOkCancelQuestionAsync(body, caption);

                    if (!shouldDelete)
                        return;
                
                    var enterpriseService = Dependency.Resolve<IEnterpriseService>();
                    // The enterprise record is found by the tile's id, so the tile and its
                    // RemoteApplication must share that id for the backing data to be deleted.
                    var remoteApplication = await enterpriseService.GetRemoteApplicationWithTileIdAsync(tile.Id);
                    if (remoteApplication == null)
                    {
                        Log.Warn("LaunchpadViewModel: There is no RemoteApplication associated with tile to delete.");
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }
                    else
                    {
                        await enterpriseService.DeleteRemoteApplicationAsync(remoteApplication);
                    }

                    // The tile is removed even when no RemoteApplication is found for it, so an
                    // orphaned tile still disappears.
                    RemoteApplicationsRegion.RemoveTile(tile);   
                });
        }

        #endregion

        #region UninstallTileCommand

        /// <summary>
        /// Get-only, assigned once in the constructor, and typed as ActionCommand so bindings can
        /// pass the tile as the parameter.
        /// </summary>
        public ActionCommand<ITile> UninstallTileCommand { get; }

        /// <summary>
        /// Uninstalls only tiles in the Games region that have a URL and map to an installed HTML
        /// app; any other case returns silently.
        /// </summary>
        private async void UninstallTile(ITile tile)
        {
            // Only tiles in the Games region qualify; tiles from any other region are ignored
            // without a log entry.
            var region = TileService.GetTileRegion(TileRegionId.Games);
            if (!region.Tiles.Contains(tile))
                return;

            var url = tile.Url;
            if (string.IsNullOrWhiteSpace(url))
                return;

            var appService = Dependency.Resolve<IHtmlAppService>();

            var app = await appService.GetAppUsingUrlAsync(url);
            if (app == null || !app.Installed)
                return;

            // Uninstalls by package id. This method does not remove the tile from the Games region
            // itself.
            await appService.UninstallAppAsync(app.PackageId);
        }

        #endregion

        #region PageTilesFrozen

        /// <summary>
        /// Page tiles start frozen, while the other regions start unfrozen.
        /// </summary>
        private bool pageTilesFrozen = true;

        public bool PageTilesFrozen
        {
            get { return pageTilesFrozen; }
            set
            {
                Set(ref pageTilesFrozen, value, LaunchpadViewModelPropertyNames.PageTilesFrozen);
            }
        }

        #endregion

        #region GameTilesFrozen

        /// <summary>
        /// Starts false, but the constructor's SetFrozenState(true) sets it to true before the
        /// instance is returned, as it does for the other three freeze flags.
        /// </summary>
        private bool gameTilesFrozen;

        public bool GameTilesFrozen
        {
            get { return gameTilesFrozen; }
            set
            {
                Set(ref gameTilesFrozen, value, LaunchpadViewModelPropertyNames.GameTilesFrozen);
            }
        }

        #endregion

        #region RemoteApplicationTilesFrozen

        private bool remoteApplicationTilesFrozen;

        public bool RemoteApplicationTilesFrozen
        {
            get { return remoteApplicationTilesFrozen; }
            set
            {
                Set(ref remoteApplicationTilesFrozen, value, LaunchpadViewModelPropertyNames.RemoteApplicationTilesFrozen);
            }
        }

        #endregion

        #region SponsorTilesFrozen

        private bool sponsorTilesFrozen;

        public bool SponsorTilesFrozen
        {
            get { return sponsorTilesFrozen; }
            set
            {
                Set(ref sponsorTilesFrozen, value, LaunchpadViewModelPropertyNames.SponsorTilesFrozen);
            }
        }

        #endregion

        #region IMessageSubscriber<HaltUIActivitiesMessage<LaunchpadViewModel>>

        /// <summary>
        /// A halt, or its lifting, also ends any reordering and collapses the application bar, so
        /// the pad never resumes mid-reorder.
        /// </summary>
        Task IMessageSubscriber<HaltUIActivitiesMessage<LaunchpadViewModel>>.ReceiveMessageAsync(HaltUIActivitiesMessage<LaunchpadViewModel> message)
        {
            // A halt freezes every region, and lifting the halt with Halt false unfreezes them.
            // Either way, every reorder flag and reorder mode are cleared.
            SetFrozenState(message.Halt);
            PageTilesReordering = false;
            GameTilesReordering = false;
            RemoteApplicationTilesReordering = false;
            SponsorTilesReordering = false;

            InReorderMode = false;

            EnsureApplicationBarClosed();

            return Task.CompletedTask;
        }

        #endregion

        #region PageTilesReordering

        /// <summary>
        /// CreateNewTile reads this flag to ignore new page tile requests while the Pages region is
        /// reordering. Halts clear it.
        /// </summary>
        private bool pageTilesReordering;

        public bool PageTilesReordering
        {
            get { return pageTilesReordering; }
            set
            {
                Set(ref pageTilesReordering, value, LaunchpadViewModelPropertyNames.PageTilesReordering);
            }
        }

        #endregion

        #region GameTilesReordering

        private bool gameTilesReordering;

        public bool GameTilesReordering
        {
            get { return gameTilesReordering; }
            set
            {
                Set(ref gameTilesReordering, value, LaunchpadViewModelPropertyNames.GameTilesReordering);
            }
        }

        #endregion

        #region RemoteApplicationTilesReordering

        private bool remoteApplicationTilesReordering;

        public bool RemoteApplicationTilesReordering
        {
            get { return remoteApplicationTilesReordering; }
            set
            {
                Set(ref remoteApplicationTilesReordering, value, LaunchpadViewModelPropertyNames.RemoteApplicationTilesReordering);
            }
        }

        #endregion

        #region SponsorTilesReordering

        private bool sponsorTilesReordering;

        public bool SponsorTilesReordering
        {
            get { return sponsorTilesReordering; }
            set
            {
                Set(ref sponsorTilesReordering, value, LaunchpadViewModelPropertyNames.SponsorTilesReordering);
            }
        }

        #endregion

        #region OpenFavoritesCommand

        private readonly ErrorHandlingCommand openFavoritesCommand;

        public ICommand OpenFavoritesCommand
        {
            get { return openFavoritesCommand; }
        }

        /// <summary>
        /// The pad is closed before navigating, so it is already hidden when the favorites page
        /// opens.
        /// </summary>
        private void OpenFavorites(object arg)
        {
            CloseLaunchpad();
            NavigationService.Navigate("/Dashboard/Favorites");
        }

        #endregion

        #region ViewDownloadsCommand

        private readonly StyleableCommand openDownloadsCommand;

        public StyleableCommand OpenDownloadsCommand
        {
            get { return openDownloadsCommand; }
        }

        /// <summary>
        /// Uses the shared Routes constant, whereas favorites navigates to a literal path.
        /// </summary>
        private void OpenDownloads(object arg)
        {
            CloseLaunchpad();
            NavigationService.Navigate(Routes.Downloads);
        }

        #endregion

        #region ViewHelpCommand

        private readonly StyleableCommand viewHelpCommand;

        public StyleableCommand ViewHelpCommand
        {
            get { return viewHelpCommand; }
        }

        private void ViewHelp(object arg)
        {
            CloseLaunchpad();
            var messenger = Dependency.Resolve<IMessenger>();
            // Help opens as a web page in a tab, requested by message, instead of going through
            // the navigation service like downloads and favorites. The publish is not awaited.
            messenger.PublishAsync(new NavigateCommandArgs(WellKnownUrls.AppHelp, TabMode.NewIfAvailable), false);
        }

        #endregion

        #region CloseLaunchpad

        /// <summary>
        /// Resolves the messenger on every call instead of using the base Messenger property, and
        /// does not await the publish, so callers continue before the pad is hidden.
        /// </summary>
        private void CloseLaunchpad()
        {
            var messenger = Dependency.Resolve<IMessenger>();
            messenger.PublishAsync(new ChangeVisibilityRequest<LaunchpadViewModel>(this, ViewVisibility.Hidden));
        }

        private void EnsureApplicationBarClosed()
        {
            var bar = ApplicationBar;
            if (bar != null)
                bar.Expanded = false;
        }

        #endregion

        #region NavigateHomeCommand

        private readonly StyleableCommand navigateHomeCommand;

        public IUICommand NavigateHomeCommand
        {
            get { return navigateHomeCommand; }
        }

        /// <summary>
        /// Async void, so callers cannot await it. The executor wraps the resolver call, the
        /// publish and the close together.
        /// </summary>
        private async void NavigateHome(object arg)
        {
            await SafeExecutor.ExecuteSafelyAsync(async () =>
            {
                var resolver = Dependency.Resolve<IHomepageResolver>();
                var args = await resolver.CreateHomepageArgsAsync();
                // Whatever tab mode the resolver chose is overwritten, so home opens in an
                // existing tab.
                args.TabMode = TabMode.Existing;

                await Messenger.PublishAsync(args);

                // The close runs only after the homepage publish completes. If an earlier step
                // throws, the pad stays open.
                CloseLaunchpad();
            });
        }

        private bool CanNavigateHome(object arg)
        {
            return true;
        }

        #endregion

        #region OpenAboutViewCommand

        private readonly StyleableCommand openAboutViewCommand;

        public IUICommand OpenAboutViewCommand
        {
            get { return openAboutViewCommand; }
        }

        /// <summary>
        /// Unlike downloads and favorites, this does not close the launch pad before navigating.
        /// </summary>
        private void OpenAboutView(object arg)
        {
            NavigationService.Navigate(Routes.About);
        }

        private bool CanOpenAboutView(object arg)
        {
            return true;
        }

        #endregion

        #region Scrolling

        private bool scrolling;

        public bool Scrolling
        {
            get { return scrolling; }
            set
            {
                // Freezing follows scrolling only when the value actually changes, which avoids
                // redundant freeze notifications.
                if (Set(ref scrolling, value, nameof(Scrolling)) == AssignmentResult.Success)
                {
                    GameTilesFrozen = value;
                    PageTilesFrozen = value;
                    RemoteApplicationTilesFrozen = value;
                }
            }
        }

        #endregion

        #region Advertising

        /// <summary>
        /// The HTML apps change message is acknowledged without changing any state or raising
        /// notifications.
        /// </summary>
        Task IMessageSubscriber<HtmlAppsChangedMessage>.ReceiveMessageAsync(HtmlAppsChangedMessage message)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The counter is static, so it counts ads across the whole process.
        /// </summary>
        private static int adReceivedCount;

        internal void HandleAdReceived()
        {
            // The prefix increment runs before sending, so the first ad received reports 1, the
            // second 2, and so on.
            AnalyticsService.SendEvent("Advertising", "Received ad", "Launch Pad", ++adReceivedCount);
        }

        public bool ShowHtmlApps
        {
            get { return this.AppSettings.ShowHtmlAppsInLaunchpad; }
        }

        private const string sponsorsSectionVisibilityKey = "LaunchPad_Section_Sponsors";

        /// <summary>
        /// Sponsors appear only when the setting is on and the run count is strictly greater than
        /// the threshold; equal does not count.
        /// </summary>
        public bool SponsorsSectionVisible
        {
            // Run count comes from the static AppSettings.Instance, not this view model's
            // AppSettings. For example, with a threshold of 5, a run count of 5 hides sponsors and
            // 6 shows them.
            get { return this.AppSettings.ShowSponsorsInLaunchpad && Browser.AppSettings.Instance.RunCount > DeploymentConfiguration.UsageCountBeforeAds; }
        }

        #endregion Advertising

        #region IMessageSubscriber<BackKeyPressedEvent>

        /// <summary>
        /// While reordering on an active pad, Back leaves reorder mode and cancels the key so
        /// navigation does not also happen.
        /// </summary>
        Task IMessageSubscriber<BackKeyPressedEvent>.ReceiveMessageAsync(BackKeyPressedEvent message)
        {
            // Both conditions are needed. On an inactive pad, or outside reorder mode, the back
            // key passes through untouched.
            if (Active && inReorderMode)
            {
                PlaceRegionsInNormalState();
                InReorderMode = false;

                // Setting Cancel stops later handling of the back key, so one press only ends
                // reordering.
                message.Cancel = true;
            }

            return Task.CompletedTask;
        }

        #endregion

        #region ReorderEnabled

        private bool inReorderMode;

        public bool InReorderMode
        {
            get { return inReorderMode; }
            // Read directly through the field by the back key, new tile and background touch
            // handlers, so a value set here is seen at once by them.
            set { Set(ref inReorderMode, value, nameof(InReorderMode)); }
        }

        #endregion

        #region ActiveTile

        private ITile activePageTile;

        public ITile ActivePageTile
        {
            get { return activePageTile; }
            set
            {
                // Commands are refreshed only when the value actually changes, so assigning the
                // same tile twice does not re-run their predicates.
                if (Set(ref activePageTile, value, nameof(ActivePageTile)) == AssignmentResult.Success)
                {
                    UpdateCommands();
                }
            }
        }

        private ITile activeRemoteApplicationTile;

        public ITile ActiveRemoteApplicationTile
        {
            get { return activeRemoteApplicationTile; }
            set
            {
                // Assigning this tile also re-evaluates the page tile commands, since their
                // predicates accept either active tile.
                if (Set(ref activeRemoteApplicationTile, value, nameof(ActiveRemoteApplicationTile)) == AssignmentResult.Success)
                {
                    UpdateCommands();
                }
            }
        }

        #endregion

        #region Regions

        /// <summary>
        /// Region views are registered from outside through the indexer below. A region with no
        /// registered view has no entry.
        /// </summary>
        private readonly Dictionary<TileRegionId, ITileRegionView> tileRegions = new Dictionary<TileRegionId, ITileRegionView>();

        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        internal ITileRegionView this[TileRegionId tileRegionId]
        {
            // A plain dictionary read, so getting an id that was never set throws
            // KeyNotFoundException, unlike the TryGetValue lookup used when resetting regions.
            get { return tileRegions[tileRegionId]; }
            set { tileRegions[tileRegionId] = value; }
        }

        /// <summary>
        /// Built from every TileRegionId value, so the normal-state pass visits each id whether or
        /// not a view has been registered for it.
        /// </summary>
        private readonly IList<TileRegionId> tileRegionIds = EnumToListConverter.CreateEnumValueList<TileRegionId>();

        private void PlaceRegionInNormalState(TileRegionId id)
        {
            ITileRegionView view = null;
            // A region may never have had a view registered, so missing or null views are skipped.
            if ((tileRegions?.TryGetValue(id, out view) ?? false) && (view != null))
            {
                view.EnterNormalState();
            }
        }

        /// <summary>
        /// Each registered view is told to enter its normal state, then reorder mode is cleared
        /// once for the whole pad.
        /// </summary>
        private void PlaceRegionsInNormalState()
        {
            foreach (var tileRegionId in tileRegionIds)
            {
                PlaceRegionInNormalState(tileRegionId);
            }
            InReorderMode = false;
        }

        #endregion

        #region MenuCommands

        /// <summary>
        /// Holds only the undo command, which the constructor adds.
        /// </summary>
        private ObservableCollection<IUICommand> menuCommands = new ObservableCollection<IUICommand>();

        public ObservableCollection<IUICommand> MenuCommands
        {
            get { return menuCommands; }
            private set { Set(ref menuCommands, value, nameof(MenuCommands)); }
        }


        #endregion

        #region ToolbarCommands

        /// <summary>
        /// Starts empty, and nothing in this class adds to it.
        /// </summary>
        private ObservableCollection<IUICommand> toolbarCommands = new ObservableCollection<IUICommand>();

        public ObservableCollection<IUICommand> ToolbarCommands
        {
            get { return toolbarCommands; }
            private set { Set(ref toolbarCommands, value, nameof(ToolbarCommands)); }
        }


        #endregion

        #region UndoCommand

        private readonly StyleableCommand undoCommand;

        public IUICommand UndoCommand
        {
            get { return undoCommand; }
        }

        /// <summary>
        /// One undo history per view model. Since only one instance can exist, it covers every page
        /// tile deletion in the process.
        /// </summary>
        private readonly UndoService taskService = new UndoService();

        private void Undo(object arg)
        {
            // Refresh afterwards because undoing may empty the undo stack.
            taskService.Undo();
            // Only the undo command is refreshed here. Undoing a page deletion also runs
            // UpdateCommands through the unit's undo delegate.
            undoCommand.RefreshAsync();
        }

        private bool CanUndo(object arg)
        {
            return taskService.CanUndo();
        }


        #endregion

        #region ApplicationBarMode

        /// <summary>
        /// The application bar starts minimized, and halts collapse it through
        /// EnsureApplicationBarClosed.
        /// </summary>
        private ApplicationBarMode applicationBarMode = ApplicationBarMode.Minimized;

        public ApplicationBarMode ApplicationBarMode
        {
            get { return applicationBarMode; }
            set { Set(ref applicationBarMode, value, nameof(ApplicationBarMode)); }
        }


        #endregion

        #region OnPageRegionViewTileTap

        /// <summary>
        /// Returning false leaves the tap unhandled, so the tile's own action still runs after the
        /// pad closes.
        /// </summary>
        public bool OnPageRegionViewTileTap(ITile tile)
        {
            CloseLaunchpad();
            return false;
        }

        #endregion

        #region OnRemoteApplicationRegionViewTileTap

        /// <summary>
        /// Same as the page tap handler: the pad is hidden and false is returned, so the tap stays
        /// unhandled.
        /// </summary>
        public bool OnRemoteApplicationRegionViewTileTap(ITile tile)
        {
            CloseLaunchpad();
            return false;
        }

        #endregion

        #region HandleBackgroundTouch

        /// <summary>
        /// The return value tells the caller whether the touch was consumed by leaving reorder
        /// mode.
        /// </summary>
        public bool HandleBackgroundTouch()
        {
            // Captured first because PlaceRegionsInNormalState clears inReorderMode. A touch
            // outside reorder mode still resets the regions but returns false.
            var wasInReorderMode = inReorderMode;
            PlaceRegionsInNormalState();
            
            return wasInReorderMode;
        }

        #endregion

        #region IMessageSubscriber<IncrementalLoadingMessage>

        Task IMessageSubscriber<IncrementalLoadingMessage>.ReceiveMessageAsync(IncrementalLoadingMessage message)
        {
            // Loading is enabled once, by the first message whose threshold is above 8; it is
            // never reset.
            if (!IncrementalLoadReady && message.LoadIfPriorityLessThanValue > 8)
            {
                IncrementalLoadReady = true;
            }

            return Task.CompletedTask;
        }

        #endregion

        #region HandleFling()

        public bool HandleFling(float velocityX, float velocityY)
        {
            bool isHorizontalSwipe;
            // A null direction means no swipe was detected. The out flag tells horizontal swipes
            // from vertical ones.
            var direction = SwipeDetector.DetectSwiped(velocityX, velocityY, out isHorizontalSwipe);
            // Only a horizontal swipe to the left closes the pad and consumes the fling.
            if (direction != null && isHorizontalSwipe)
                if (direction.Value == SwipeDirection.Left)
                {
                    CloseLaunchpad();
                    return true;
                }
            return false;
        }

        #endregion HandleFling()

        #region NewTileCommand

        private readonly ActionCommand<TileRegionId> newTileCommand;

        public ICommand NewTileCommand
        {
            get { return newTileCommand; }
        }

        #endregion

        #region CreateNewTile

        private bool remoteApplicationCreationWarningShown;

        /// <summary>
        /// Async void, fired by newTileCommand. Region ids other than Pages and RemoteApplications
        /// fall through and create nothing.
        /// </summary>
        private async void CreateNewTile(TileRegionId tileRegionId)
        {
            // A tap on "new tile" while reordering only leaves reorder mode and creates nothing.
            if (inReorderMode)
            {
                PlaceRegionsInNormalState();
                return;
            }

            if (tileRegionId == TileRegionId.Pages)
            {
                if (pageTilesReordering)
                    return;

                try
                {
                    // Errors from page tile creation are logged and do not propagate out of this
                    // async void handler.
                    await CreateNewPageTileCore();
                }
                catch (System.Exception ex)
                {
                    Log.Error("Unable to create new page tile.", ex);
                }
            }
            else if (tileRegionId == TileRegionId.RemoteApplications)
            {
                // Creation is refused while remote application tiles are reordering, before any
                // warning is shown.
                if (remoteApplicationTilesReordering)
                    return;

                // The warning is shown once per instance, and only accepting it stops it from
                // being shown again.
                if (!remoteApplicationCreationWarningShown)
                {
                    var resultMessage = AppResources.Launchpad_NewRemoteWebApplicationWarning_Body;
                    var proceed = await DialogService.AskOkCancelQuestionAsync(resultMessage);
                    if (proceed)
                        remoteApplicationCreationWarningShown = true;
                    else
                        return;
                }
                // Reached after the warning is accepted or when it was accepted earlier. The Admin
                // check happens inside the core method.
                await CreateNewRemoteApplicationCore();
            }
        }

        #endregion

        #region CreateNewPageTileCore

        private async Task CreateNewPageTileCore()
        {
            var mainViewModel = Dependency.Resolve<IMainViewModel>();
            var selectedViewModel = mainViewModel.SelectedBrowserViewModel;
            // A tab with no URI cannot be pinned, so the method logs and returns before any
            // capture or dialog.
            var uri = selectedViewModel.Uri;
            if (uri == null)
            {
                Log.Warn("The URI for the selected browser is null.");
                return;
            }

            var url = uri.ToString();

            Bitmap bitmap;
            try
            {
                // A failed capture ends creation. Unlike CreatePageTile, this path produces no
                // tile without an image.
                bitmap = selectedViewModel.CaptureScreenShot();
            }
            catch (System.Exception ex)
            {
                Log.Error("Unable to capture screen shot.", ex);
                return;
            }

            // The thumbnail is bounded to 100 dips on each side, so its pixel size depends on
            // screen density.
            var maxSize = DipsPixelTranslator.TranslateDipsToPixels(100f);
            var scaledBitmap = BitmapUtility.CreateResizedBitmap(bitmap, maxSize, maxSize);

            var pageTile = new Tile
                {
                    Url = url,
                    Title = selectedViewModel.PageTitle,
                    TileType = TileType.Page,
                    OpenInPrivateBrowsingMode = AppSettings.PrivateBrowsingEnabled
                };

            var fileName = pageTile.Id + ".jpg";
            // The image file is named after the tile id, so the stored image and the tile stay
            // paired; the folder branch below renames it to the folder's id.
            pageTile.FrontImageUrl = WellKnownUrls.IsolatedStorageScheme + "TileBackgroundImages/" + fileName;

            var tabViewModels = new List<BrowserViewModel>();
            foreach (var browserViewModel in mainViewModel.BrowserViewModels)
            {
                // Only tabs whose PageLoadedFrom is the default value are offered for a folder;
                // the tab selector appears only when there are two or more.
                if (browserViewModel.PageLoadedFrom == default)
                    tabViewModels.Add(browserViewModel);
            }

            var editPageTileDialog = Dependency.Resolve<IPageTileEditor>();
            var dialogViewModel = new EditPageTileDialogViewModel(pageTile)
                {
                    TabsSelectorVisible = tabViewModels.Count > 1
                };
            editPageTileDialog.DataContext = dialogViewModel;

            // Tiles stay frozen while the modal dialog is open and are thawed once it returns,
            // whatever the result.
            SetFrozenState(true);

            var dialogService = Dependency.Resolve<IDialogService>();
            // The page tile is handed to the dialog before it is added anywhere, so edits made in
            // the dialog go straight onto the tile that will be stored.
            var result = await dialogService.ShowDialogAsync(editPageTileDialog, AppResources.Dialogs_EditPageTile_Caption, DialogButton.OKCancel);

            SetFrozenState(false);

            // Disposal is deferred through BeginSafeInvoke, so the dialog is not torn down while
            // it may still be closing.
            BeginSafeInvoke(editPageTileDialog.Dispose);

            if (result != DialogResult.OK)
                return;

            // The image is written and the tile added only after OK, so cancelling leaves nothing
            // in storage or in the region.
            if (dialogViewModel.IncludeMode == PageTileIncludeMode.CurrentTab)
            {
                using (var storageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // The thumbnail is saved under the same file name that FrontImageUrl already
                    // points to.
                    StorageUtility.SaveImage(scaledBitmap, storageFile, "TileBackgroundImages", fileName);
                }

                TileService.AddTile(pageTile, TileRegionId.Pages);
            }
            else
            {
                var tileFolder = new TileFolder();
                // The page tile's values go onto the new folder, and the page tile itself is not
                // added in this branch.
                pageTile.CopyValuesToTile(tileFolder);
                // The folder gets its own id, so the composite image is saved under the folder's
                // name, not the discarded page tile's.
                fileName = tileFolder.Id + ".jpg";

                var tabBitmaps = new List<Bitmap>();
                foreach (var browserViewModel in tabViewModels)
                {
                    // Tabs without a URI are skipped because CreatePageTile reads
                    // Uri.OriginalString without a null check.
                    if (browserViewModel.Uri == null)
                        continue;

                    Bitmap tabBitmap;
                    // Each eligible tab gets its own child tile and image file under the same
                    // directory. A tab whose capture fails still becomes a child tile but adds no
                    // bitmap to the composite.
                    var tabTile = CreatePageTile(browserViewModel, maxSize, "TileBackgroundImages", out tabBitmap);
                    tileFolder.AddTile(tabTile);
                    if (tabBitmap != null)
                        tabBitmaps.Add(tabBitmap);
                }

                // The folder image is composed from the tab thumbnails at the same maximum size as
                // single tiles.
                var folderBitmap = ImageCaptureTool.CreateTileImage(tabBitmaps, maxSize);

                using (var storageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    StorageUtility.SaveImage(folderBitmap, storageFile, "TileBackgroundImages", fileName);
                }

                TileService.AddTile(tileFolder, TileRegionId.Pages);

                // Tab bitmaps are disposed only after the composite has been built and saved.
                foreach (var tabBitmap in tabBitmaps)
                    tabBitmap.Dispose();
            }

            // Both bitmaps are disposed on the OK path only; the early returns above leave them to
            // the garbage collector.
            scaledBitmap.Dispose();
            bitmap.Dispose();
        }

        #endregion

        #region CreateNewRemoteApplicationCore

        /// <summary>
        /// Synchronous despite returning Task; it stores the new application in settings and
        /// navigates to the editor, which does the rest.
        /// </summary>
        private Task CreateNewRemoteApplicationCore()
        {
            // Checked here as well as in the command predicates, because CreateNewTile reaches
            // this method without checking Admin.
            if (!Admin)
            {
                Log.Warn("Attempt to create new application while not in Admin role.");
                return Task.CompletedTask;
            }

            var browserViewModel = Dependency.Resolve<IMainViewModel>().SelectedBrowserViewModel;
            var uri = browserViewModel.Uri;
            if (uri == null)
            {
                Log.Warn("CreateNewSessionTileCore: The URI for the selected browser is null.");
                return Task.CompletedTask;
            }

            var url = uri.ToString();

            // The new application starts with the page's title as its name and the current URL as
            // its start URL.
            var application = new RemoteWebApplication
                {
                    Name = browserViewModel.PageTitle,
                    StartUrl = url
                };

            // The current tab is given an enterprise extension bound to the new application before
            // the editor opens.
            browserViewModel.BrowserExtension = new EnterpriseExtension(application);

            // The editor page reads the application from this settings slot, so it must be set
            // before navigating.
            AppSettings.EnterpriseSettings.RemoteApplicationBeingEdited = application;

            NavigationService.Navigate(Routes.RemoteApplication);

            return Task.CompletedTask;
        }

        #endregion

        #region CreatePageTile()

        /// <summary>
        /// A failed capture still yields a tile, but it has no saved image and scaledBitmap is
        /// null; the caller owns and must dispose any bitmap returned.
        /// </summary>
        private Tile CreatePageTile(BrowserViewModel viewModel, int maxSize, string backgroundImagesDirectoryName, out Bitmap scaledBitmap)
        {
            // The caller must ensure viewModel.Uri is not null, because OriginalString is read
            // without a check.
            var pageTile = new Tile
                {
                    Url = viewModel.Uri.OriginalString,
                    Title = viewModel.PageTitle,
                    TileType = TileType.Page
                };

            Bitmap bitmap = null;
            try
            {
                bitmap = viewModel.CaptureScreenShot();
            }
            catch (System.Exception ex)
            {
                Log.Error("Unable to capture screen shot.", ex);
            }

            var fileName = pageTile.Id + ".jpg";
            // FrontImageUrl is set even when the capture fails, so the tile can point at a file
            // that was never written.
            pageTile.FrontImageUrl = WellKnownUrls.IsolatedStorageScheme + backgroundImagesDirectoryName + "/" + fileName;

            scaledBitmap = null;
            if (bitmap != null)
            {
                scaledBitmap = BitmapUtility.CreateResizedBitmap(bitmap, maxSize, maxSize);
                using (var storageFile = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // The directory is created when missing, so this method does not rely on an
                    // earlier save having created it.
                    if (!storageFile.DirectoryExists(backgroundImagesDirectoryName))
                        storageFile.CreateDirectory(backgroundImagesDirectoryName);

                    var path = backgroundImagesDirectoryName + "/" + fileName;
                    using (var stream = storageFile.CreateFile(path))
                        scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
                }
            }

            // Only the full-size capture is disposed here. The scaled bitmap goes back to the
            // caller through the out parameter.
            bitmap?.Dispose();

            return pageTile;
        }

        #endregion

        #region EditRemoteApplicationTileCommand

        private readonly StyleableCommand editRemoteApplicationTileCommand;

        public IUICommand EditRemoteApplicationTileCommand
        {
            get { return editRemoteApplicationTileCommand; }
        }

        private void EditRemoteApplicationTile(object arg)
        {
            // The overload is async void, so the regions below return to normal state at once,
            // while the passcode prompt or application lookup may still be pending.
            EditRemoteApplicationTile(activeRemoteApplicationTile);
            PlaceRegionsInNormalState();
        }

        private bool CanEditRemoteApplicationTile(object arg)
        {
            // Same condition as remote application delete: an active remote tile and the Admin
            // role.
            return activeRemoteApplicationTile != null && Admin;
        }

        private async void EditRemoteApplicationTile(ITile tile)
        {

            // The passcode is checked before the region test, so a locked tile always prompts.
            if (tile.RequirePasscode)
            {
                var passcodeService = Dependency.Resolve<IPasscodeService>();
                if (!await passcodeService.RequestPasscodeFromUserAsync())
                {
                    return;
                }
            }

            // Reached only after a passcode, if the tile requires one, has been accepted.
            if (RemoteApplicationsRegion.Tiles.Contains(tile))
            {
                if (!Admin)
                {
                    Log.Warn("Attempt to edit application while not in Admin role.");
                    return;
                }

                var enterpriseSettings = AppSettings.EnterpriseSettings;

                var enterpriseService = Dependency.Resolve<IEnterpriseService>();
                var application = await enterpriseService.GetRemoteApplicationWithTileIdAsync(tile.Id);
                if (application == null)
                {
                    Log.Warn("LaunchpadViewModel: Unable to locate RemoteApplication object.");
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    return;
                }

                // The editor page reads the application from settings, so this assignment must
                // come before navigating.
                enterpriseSettings.RemoteApplicationBeingEdited = application;

                NavigationService.Navigate(Routes.RemoteApplication);
            }
            else
            {
                Log.Warn("LaunchpadViewModel: Tile is not in an editable region. Should not get here.");
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
        }
        #endregion

        #region EditPageTileCommand

        private readonly StyleableCommand editPageTileCommand;

        public IUICommand EditPageTileCommand
        {
            get { return editPageTileCommand; }
        }
        
        /// <summary>
        /// The overload called here is async void, so regions are reset before any passcode prompt
        /// or dialog finishes.
        /// </summary>
        private void EditPageTile(object arg)
        {
            // One command serves both regions, routed by which region holds the tile.
            EditPageTile(activePageTile ?? activeRemoteApplicationTile);
            PlaceRegionsInNormalState();
        }

        private bool CanEditPageTile(object arg)
        {
            // Enabled for either active tile, because the ITile overload sends remote application
            // tiles to the remote editor.
            return activePageTile != null || activeRemoteApplicationTile != null;
        }

        private async void EditPageTile(ITile tile)
        {
            if (tile.RequirePasscode)
            {
                var passcodeService = Dependency.Resolve<IPasscodeService>();
                if (!await passcodeService.RequestPasscodeFromUserAsync())
                {
                    return;
                }
            }

            // Page tiles are edited in place through the dialog with OK only; edits are not
            // undoable.
            if (PagesTileRegion.Tiles.Contains(tile))
            {
                var editPageTileDialog = Dependency.Resolve<IPageTileEditor>();

                // A folder tile opens in all-tabs mode and a plain tile in current-tab mode. The
                // tab selector stays hidden, so that mode cannot be changed while editing.
                editPageTileDialog.DataContext = new EditPageTileDialogViewModel(tile)
                {
                    TabsSelectorVisible = false,
                    IncludeMode = tile is TileFolder
                        ? PageTileIncludeMode.AllTabs
                        : PageTileIncludeMode.CurrentTab
                };

                var dialogService = Dependency.Resolve<IDialogService>();

                SetFrozenState(true);

                // The dialog result is ignored because it offers only OK.
                await dialogService.ShowDialogAsync(editPageTileDialog, AppResources.Dialogs_EditPageTile_Caption, DialogButton.OK);

                SetFrozenState(false);

                // Disposed directly once the dialog returns, unlike creation, which defers
                // disposal through BeginSafeInvoke.
                editPageTileDialog.Dispose();
            }
            else
                if (RemoteApplicationsRegion.Tiles.Contains(tile))
                {
                    if (!Admin)
                    {
                        Log.Warn("Attempt to edit application while not in Admin role.");
                        return;
                    }

                    var enterpriseSettings = AppSettings.EnterpriseSettings;

                    var enterpriseService = Dependency.Resolve<IEnterpriseService>();
                    var application = await enterpriseService.GetRemoteApplicationWithTileIdAsync(tile.Id);
                    if (application == null)
                    {
                        Log.Warn("LaunchpadViewModel: Unable to locate RemoteApplication object.");
                        if (Debugger.IsAttached)
                            Debugger.Break();
                        return;
                    }

                    enterpriseSettings.RemoteApplicationBeingEdited = application;

                    NavigationService.Navigate(Routes.RemoteApplication);
                }
                else
                {
                    Log.Warn("LaunchpadViewModel: Tile is not in an editable region. Should not get here.");
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// The names must match the property names for change notification to bind; NewTileCommand
        /// has no matching notifying property.
        /// </summary>
        internal static class LaunchpadViewModelPropertyNames
        {
            /// <summary>
            /// Every value equals its field name, which in turn is the property name passed to Set,
            /// so notifications match the bound property names.
            /// </summary>
            public static readonly string NewTileCommand = "NewTileCommand";
            public static readonly string PageTilesFrozen = "PageTilesFrozen";
            public static readonly string GameTilesFrozen = "GameTilesFrozen";
            public static readonly string PageTilesReordering = "PageTilesReordering";
            public static readonly string GameTilesReordering = "GameTilesReordering";
            public static readonly string RemoteApplicationTilesFrozen = "RemoteApplicationTilesFrozen";
            public static readonly string RemoteApplicationTilesReordering = "RemoteApplicationTilesReordering";
            public static readonly string SponsorTilesFrozen = "SponsorTilesFrozen";
            public static readonly string SponsorTilesReordering = "SponsorTilesReordering";
        }
    }
}
