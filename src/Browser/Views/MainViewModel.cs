/*
 * Declares the main view model's base class and every message type it subscribes to, and handles
 * the hardware menu key. Handlers for several of these messages, such as lifecycle, exit and
 * required-orientation messages, sit in the other files of this partial class.
 */
using Android.Views;
using Calcium.Messaging;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Views
{
	public partial class MainViewModel : CustomViewModel,
		IMessageSubscriber<Lanrabex.Browser.ApplicationModel.ActionPerformedEvent>,
		IMainViewModel,
		Calcium.IO.IXmlConvertible,
		IMessageSubscriber<Lanrabex.Browser.Services.DownloadCompleteMessage>,
		IMessageSubscriber<ThemePropertyChangedMessage>,
		IMessageSubscriber<ChangeVisibilityRequest<LaunchpadViewModel>>,
		IMessageSubscriber<ChangeVisibilityRequest<HubViewModel>>,
		IMessageSubscriber<Lanrabex.Browser.Views.Messages.GetVisibilityMessage<LaunchpadViewModel>>,
		IMessageSubscriber<MakeTabVisibleRequest>,
		IMessageSubscriber<FullScreenRequest>,
		IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>,
		IMessageSubscriber<AppBarModeRequest>,
		IMessageSubscriber<Calcium.StatePreservation.SaveStateRequest>,
		IMessageSubscriber<Calcium.StatePreservation.LoadStateRequest>,
		IMessageSubscriber<Lanrabex.UI.ScreenOrientationChangedMessage>,
		IMessageSubscriber<Lanrabex.Browser.Services.PasscodeEnteredCorrectlyMessage>,
		IMessageSubscriber<Lanrabex.Browser.Services.FingerprintAuthenticatedMessage>,
		IMessageSubscriber<PrivateBrowsingRequest>,
		IMessageSubscriber<Lanrabex.UI.Controls.AppBarStateChangingEvent>,
		IMessageSubscriber<MainViewReadyMessage>,
		IMessageSubscriber<Lanrabex.Services.KeyboardStateChangedMessage>,
		IMessageSubscriber<Lanrabex.Browser.Services.InUseMessage>,
		IMessageSubscriber<Calcium.SettingsModel.SettingRemovedEventArgs>,
		IMessageSubscriber<Lanrabex.Browser.Enterprise.RequiredOrientationChangedMessage>,
		IMessageSubscriber<Calcium.Networking.NetworkAvailabilityChangedMessage>,
		IMessageSubscriber<Lanrabex.ApplicationModel.ExitAppRequest>,
		IMessageSubscriber<Lanrabex.Browser.Services.MediaButtonEvent>,
		IMessageSubscriber<KeyPressMessage>,
		Calcium.UIModel.ICompositeViewModel,
		Calcium.UIModel.IViewModel,
		Lanrabex.Browser.ApplicationModel.IRootViewModel
	{
		// Named as the free memory, in megabytes, needed for a new page.
		private const int MinimumMemoryMBRequiredForNewPage = 20;

		private AdControllerInternal AdController { get; set; }

		// The menu key is acted on only if no earlier subscriber handled it and this view is
		// visible. It is marked handled first, so later subscribers that check Handled skip it,
		// and then the app bar's expanded state is toggled.
		Task IMessageSubscriber<KeyPressMessage>.ReceiveMessageAsync(KeyPressMessage message)
		{
			if (!message.Handled && Visible && message.Keycode == Keycode.Menu)
			{
				message.SetHandled();
				Commands.ToggleApplicationBarExpandedCommand.Execute(null);
			}

			return Task.CompletedTask;
		}
	}
}
