using System.Collections.ObjectModel;
using Calcium.ApplicationModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UIModel.Input;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views;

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
    /// <summary>
    /// Contains several command singleton instances related to actions users can perform with the app.
    /// </summary>
    public partial class MainViewModelCommands : IMessageSubscriber<SettingChangeEventArgs>, IMessageSubscriber<UserRoleChangedEvent>
    {
        /// <summary>
        /// Each read-aloud command wraps the singleton returned by its Command entry and is tagged
        /// with a resource id key, so two views binding to the same property share one instance and
        /// its state.
        /// </summary>
        public StyleableCommand TtsForwardCommand { get; } = new StyleableCommand(
            Command.TtsForward.Get()).WithKey(Resource.Id.MainViewModelCommands_TtsForward);

        public StyleableCommand TtsStopCommand { get; } = new StyleableCommand(
            Command.TtsStop.Get()).WithKey(Resource.Id.MainViewModelCommands_TtsStop);

        public StyleableCommand TtsPauseCommand { get; } = new StyleableCommand(
            Command.TtsPause.Get()).WithKey(Resource.Id.MainViewModelCommands_TtsPause);

        public StyleableCommand TtsResumeCommand { get; } = new StyleableCommand(
            Command.TtsResume.Get()).WithKey(Resource.Id.MainViewModelCommands_TtsResume);

        /// <summary>
        /// Composite command with no key of its own; it starts empty here, so executing it does
        /// nothing until child commands are registered with it.
        /// </summary>
        public StyleableCompositeCommand TtsPauseResumeCommand { get; } =
            new StyleableCompositeCommand(Command.TtsPauseResume.Get());

        /// <summary>
        /// Clearing commands share the history image but with an overlay, so they stay visually
        /// distinct from ShowHistoryCommand and ShowSharingHistoryCommand, which use the plain
        /// image.
        /// </summary>
        public StyleableCommand ClearHistoryCommand { get; } = new StyleableCommand(
            Command.ClearHistory.Get())
            .WithKey(Resource.Id.MainView_ClearHistory)
            .WithHistoryImageOverlay();

        public StyleableCommand ClearSharingHistoryCommand { get; } = new StyleableCommand(
            Command.ClearSharingHistory.Get())
            .WithKey(Resource.Id.MainView_ClearSharingHistory)
            .WithHistoryImageOverlay();

        public StyleableCommand ToggleShowImagesOnWebPagesCommand { get; } = new StyleableCommand(
            Command.ToggleShowImagesOnWebPages.Get())
            .WithKey(Resource.Id.MainView_ToggleShowImagesOnWebsites);

        public StyleableCommand ToggleDesktopModeCommand { get; } = new StyleableCommand(
            Command.ToggleDesktopMode.Get())
            .WithKey(Resource.Id.MainView_ToggleDesktopMode);

        public StyleableCommand ToggleMobilizationCommand { get; } = new StyleableCommand(
            Command.ToggleMobilization.Get())
            .WithKey(Resource.Id.MainView_Mobilization);

        public StyleableCommand ShowHistoryCommand { get; } = new StyleableCommand(
            Command.History.Get())
            .WithKey(Resource.Id.MainView_History)
            .WithHistoryImage();

        public StyleableCommand ShowOptionsCommand { get; } = new StyleableCommand(
            Command.Options.Get())
            .WithKey(Resource.Id.MainView_Settings)
            .WithSettingsImage();

        public StyleableCommand ShowFavouritesCommand { get; } = new StyleableCommand(
            Command.Favourites.Get())
            .WithKey(Resource.Id.MainView_Favourites)
            .WithFavouriteImage();

        public StyleableCommand ToggleApplicationBarExpandedCommand { get; } = 
            new StyleableCommand(Command.ToggleExpandAppBar.Get())
            .WithKey(Resource.Id.MainView_ToggleAppBarExpanded);

        public StyleableCommand ShowEnterpriseAdministrationCommand { get; } =
            new StyleableCommand(Command.ShowEnterpriseAdministration.Get())
            .WithKey(Resource.Id.MainView_ShowEnterpriseAdministration);

        public StyleableCommand PrintPageCommand { get; } =
            new StyleableCommand(Command.PrintPage.Get())
            .WithKey(Resource.Id.MainView_PrintPage);

        /// <summary>
        /// The property name says save, but it wraps Command.DownloadPage and is keyed
        /// MainView_DownloadPage; menus and lookups find it by that key, not by the property name.
        /// </summary>
        public StyleableCommand SavePageCommand { get; } =
            new StyleableCommand(Command.DownloadPage.Get())
            .WithKey(Resource.Id.MainView_DownloadPage);

        public StyleableCommand ShowSharingHistoryCommand { get; } = new StyleableCommand(
            Command.SharingHistory.Get())
            .WithKey(Resource.Id.MainView_SharingHistory)
            .WithHistoryImage();

        /// <summary>
        /// Unlike the other commands this one is settable and nullable, so callers must check for
        /// null before binding or executing it.
        /// </summary>
        public StyleableCommand? PurchaseCommand { get; set; }

        /// <summary>
        /// The three lists start empty and are filled elsewhere. Their setters are private, so
        /// views can bind once and still see changes made through the collection's own change
        /// notifications. Replacing a list inside this class would leave existing bindings on the
        /// old instance.
        /// </summary>
        public ObservableCollection<IUICommand> MenuCommands { get; private set; } = new();

        public ObservableCollection<IUICommand> TabDropDownMenuCommands { get; private set; } = new();

        public ObservableCollection<IUICommand> ToolbarCommands { get; private set; } = new();
    }
}
