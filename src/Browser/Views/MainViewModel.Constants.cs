/*
 * Holds fixed names and timings that MainViewModel uses: the visual state names it switches
 * between, the key under which it stores screen mode in saved state, and delays for ads and
 * demographics. This partial declaration also lists the interfaces MainViewModel implements. C#
 * merges this list with the other partial declarations, and each IMessageSubscriber<T> requires a
 * ReceiveMessageAsync for that message type.
 */
using Android.Net;
using Android.Views;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Collections;
using Calcium.Concurrency;
using Calcium.InversionOfControl;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.Networking;
using Calcium.Reflection;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UI.Data;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Newtonsoft.Json.Linq;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Licensing;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Licensing;
using Lanrabex.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;

namespace Lanrabex.Browser.Views
{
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
		ICompositeViewModel,
		IRootViewModel
	{
		[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		internal static class VisualStates
        {
			public static readonly string HubVisible = "HubVisible";
			public static readonly string HubHidden = "HubHidden";

			public static readonly string LaunchpadVisible = "LaunchpadVisible";
			public static readonly string LaunchpadHidden = "LaunchpadHidden";

			public static readonly string ApplicationBarVisible = "ApplicationBarVisible";
			public static readonly string ApplicationBarHidden = "ApplicationBarHidden";

			public static readonly string BrowserTabsVisible = "BrowserTabsVisible";
		}

		private static class StateKeys
        {
			/// <summary>
			/// Prefixed with MainView_, so the stored key reads MainView_ScreenMode.
			/// </summary>
			internal static readonly string ScreenMode = "MainView_ScreenMode";
		}

		/// <summary>
		/// The units are in the names: 35000 ms is 35 seconds, 20000 ms is 20 seconds, and the ad
		/// interval is 80 seconds. These are static readonly rather than const, so callers read
		/// them at run time instead of having the values copied in.
		/// </summary>
		internal class Timings
        {
			internal static readonly int preloadAdsTimeMS = 35000;
			internal static readonly int retrieveDemographicsMs = 20000;
			internal static readonly int defaultSecondsBetweenInterstitialAds = 80;
        }
	}
}
