/*
 * Declares the commands that MainViewModel exposes for user actions, nested as the
 * MainViewModelCommands class, alongside the many message types the view model subscribes to. The
 * nested class also subscribes to setting-change and user-role-change events. Most commands are
 * get-only properties, so they are fixed once construction finishes. One nullable purchase command
 * can be set at any time. Three observable collections group commands for the main menu, the tab
 * drop-down and the toolbar, so bound UI is told when their contents change.
 */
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
        /// These commands are created by the constructor (MainViewModel.Commands).
        /// </summary>
        public StyleableCommand TtsForwardCommand { get; }

        /// <summary>
        /// Like the other get-only commands here, this cannot be reassigned after construction, so
        /// code holding it keeps the same instance.
        /// </summary>
        public StyleableCommand TtsStopCommand { get; }

        public StyleableCommand TtsPauseCommand { get; }

        public StyleableCommand TtsResumeCommand { get; }

        /// <summary>
        /// This is a composite command, unlike its neighbours, so it is a distinct object from the
        /// separate pause and resume commands above.
        /// </summary>
        public StyleableCompositeCommand TtsPauseResumeCommand { get; }

        public StyleableCommand ClearHistoryCommand { get; }

        public StyleableCommand ClearSharingHistoryCommand { get; }

        public StyleableCommand ToggleShowImagesOnWebPagesCommand { get; }

        public StyleableCommand ToggleDesktopModeCommand { get; }

        public StyleableCommand ToggleMobilizationCommand { get; }

        public StyleableCommand ShowHistoryCommand { get; }

        public StyleableCommand ShowOptionsCommand { get; }

        public StyleableCommand ShowFavouritesCommand { get; }

        public StyleableCommand ToggleApplicationBarExpandedCommand { get; }

        public StyleableCommand ShowEnterpriseAdministrationCommand { get; }

        public StyleableCommand PrintPageCommand { get; }

        public StyleableCommand SavePageCommand { get; }

        public StyleableCommand ShowSharingHistoryCommand { get; }

        /// <summary>
        /// Unlike every other command in this class, this one is nullable and has a public setter,
        /// so callers must handle null and it may be replaced after construction.
        /// </summary>
        public StyleableCommand? PurchaseCommand { get; set; }

        /// <summary>
        /// Starts as an empty collection, never null at construction; the private setter limits
        /// replacing the instance to this class, while any holder can add or remove items, each
        /// raising CollectionChanged.
        /// </summary>
        public ObservableCollection<IUICommand> MenuCommands { get; private set; } = new();

        /// <summary>
        /// Follows the same rules as the menu collection: empty initially, with its instance
        /// replaceable only inside this class.
        /// </summary>
        public ObservableCollection<IUICommand> TabDropDownMenuCommands { get; private set; } = new();

        /// <summary>
        /// Also starts empty; replacing the instance raises no CollectionChanged, so a view bound
        /// to the old collection keeps the old items.
        /// </summary>
        public ObservableCollection<IUICommand> ToolbarCommands { get; private set; } = new();
    }
}
