/*
 * Holds the main browser screen's state fields, its constructor and a set of handlers: the
 * hardware back-button chain, slide-menu visibility, tracking of the selected tab, full-screen
 * toggling and saving state as XML into settings. The constructor builds helper controllers that
 * each receive this instance and registers the commands object with Dependency. It also hooks the
 * tab collection so every change schedules a command refresh. Selecting a tab goes through
 * SelectedBrowserViewModel, which moves the property-change subscription from the old tab to the
 * new one, tells both about their visibility, and resets app bar, scrolling, layout and address
 * bar state.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.StatePreservation;
using Calcium.UIModel;
using Microsoft.Phone.Controls;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Licensing;
using Lanrabex.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.Linq;
using Color = Android.Graphics.Color;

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
		IViewModel,
		IRootViewModel
	{
		private readonly DateTime instantiationTime = DateTime.Now;
		private bool contentVisibleOnDeactivation = true;
		private SupportedPageOrientation supportedPageOrientation = SupportedPageOrientation.PortraitOrLandscape;

		/// <summary>
		/// Entries are lower-cased with the invariant culture, so a case-sensitive lookup against
		/// this list only matches if the candidate URL is lowered the same way.
		/// </summary>
		private readonly List<string> urlsToIgnore = new List<string>
		{
			WellKnownUrls.BlankPageUrl.ToLowerInvariant(),
			WellKnownUrls.BlankPageForPrivateBrowsingUrl.ToLowerInvariant(),
			WellKnownUrls.CommandUrls.StartPage.ToLowerInvariant(),
			WellKnownUrls.CommandUrls.UserHomePage.ToLowerInvariant(),
			"data:text/html,chromewebdata" // Chrome blank page
		};

		private bool primaryToolbarVisible = true;
		private readonly IncrementalLoadingCoordinator loadingCoordinator = Dependency.Resolve<IncrementalLoadingCoordinator>();
		private bool tabHeadersVisible = true;
		private ApplicationBarMode applicationBarMode = AppSettings.Instance.MainAppBarDefaultMode;

		public bool TabsScrollVisible { get; set; } = true;

		/// <summary>
		/// Starts at construction time, so a back press in the first 5 seconds skips the exit toast
		/// and, unless exit is prevented, lets the app exit.
		/// </summary>
		private DateTime lastBackButtonPress = DateTime.UtcNow;
		private readonly IBrowserService browserService = Dependency.Resolve<IBrowserService>();
		private bool persistCurrentBrowsers = true;
		private double systemTrayOpacity = 0.95;
		private bool appBarVisible = true;
		readonly ObservableCollection<BrowserViewModel> browserViewModels = new ObservableCollection<BrowserViewModel>();
		private bool splashScreenVisible = true;
		private TtsViewModel ttsViewModel = new TtsViewModel();
		private double dimAmount = 0.5;
		private Color appBarForegroundColor = Color.White;
		private double appBarNormalOpacity = 0.98;
		private double appBarDimmedOpacity = 0.1;
		private double appBarOpacity = 0.98;

		/// <summary>
		/// Fires on a 500 ms interval; tabHeadersActivityTime is reset to UtcNow by
		/// SelectedBrowserViewModel whenever the selected tab changes.
		/// </summary>
		private readonly System.Timers.Timer tabHeadersTimer = new System.Timers.Timer(500);
		private DateTime tabHeadersActivityTime = DateTime.MinValue;
		private readonly TimeSpan tabHeaderVisibilityTimeout = TimeSpan.FromSeconds(2.5);

		private bool elibleUpgradeFeatureEnabled = DeploymentConfiguration.BetaConfiguration;
		private ApplicationBarMode appBarModeOld = AppSettings.Instance.MainAppBarDefaultMode;
		private bool networkConnected = true;

		#region
		/// <summary>
		/// Runs the steps in order, and the first step that acts consumes the press and returns
		/// true. False, meaning the app may exit, is returned only from the fifth step when the
		/// enterprise PreventAppExit setting is off.
		/// </summary>
		public bool ProcessBackButtonPressed()
		{
			// First, hide menu if it is open.
			if (selectedBrowserViewModel != null && selectedBrowserViewModel.MenuOpen)
			{
				selectedBrowserViewModel.MenuOpen = false;
				return true;
			}

			// Second, reveal tab header if hidden.
			if (!TabHeadersVisible && !fullScreen)
			{
				TabHeadersVisible = true;

				SetDefaultApplicationBarMode();
				return true;
			}

			// Third, hide AppBar if it is pinned.
			if (!hubVisible && !launchpadVisible && applicationBarState != ApplicationBarState.Minimized && applicationBarState != ApplicationBarState.Hidden)
			{
				ApplicationBar.Expanded = false;
				return true;
			}

			// Fourth, close any other overlay, like HamburgerMenu
			var backKeyPressedEvent = new BackKeyPressedEvent(this);
			// The returned task is not awaited and Cancel is read straight after, so only
			// subscribers that set Cancel before this call returns can stop the later steps.
			Messenger.PublishAsync(backKeyPressedEvent, false);
			if (!backKeyPressedEvent.Cancel)
			{
				// When no subscriber cancelled, an open hub or launchpad is closed with animation,
				// and Cancel is set so the fifth step is skipped.
				if (hubVisible)
				{
					SetHubVisibility(false, true);
					backKeyPressedEvent.Cancel = true;
				}
				else if (launchpadVisible)
				{
					SetLaunchpadVisibility(false, true);
					backKeyPressedEvent.Cancel = true;
				}
			}

			// Fifth, follow defined behaviour.
			if (!backKeyPressedEvent.Cancel)
			{
				var backButtonBehavior = AppSettings.MainViewSettings.HardwareBackButtonAction;
				var preventAppExit = AppSettings.EnterpriseSettings.PreventAppExit;
				var atExternalBeginning = selectedBrowserViewModel?.AtExternalBeginning ?? false;

				// In NavigateBack mode, a tab that can go back consumes the press. Otherwise
				// control falls through to the exit prompt below.
				if (backButtonBehavior == HardwareBackButtonAction.NavigateBack && !atExternalBeginning)
				{
					var navigateBackCommand = selectedBrowserViewModel?.Commands.NavigateBackCommand;
					if (navigateBackCommand != null && navigateBackCommand.CanExecute(null))
					{
						navigateBackCommand.Execute(null);
						return true;
					}
				}

				// Ignore back-buttons presses, and instead prompt for exit. If the enterprise setting is set, then we
				// ignore back-button settings.
				if (!preventAppExit && backButtonBehavior != HardwareBackButtonAction.None && !atExternalBeginning)
				{
					var utcNow = DateTime.UtcNow;
					// Double-press to exit: a press more than 5 s after the last toast shows the
					// toast and is consumed, while a press within 5 s falls through. For example,
					// a press at 0 s shows the toast, a press at 3 s returns false, and a press at
					// 7 s would show it again. Only showing the toast updates the timestamp.
					if (utcNow - lastBackButtonPress > TimeSpan.FromSeconds(5))
					{
						lastBackButtonPress = utcNow;

						var message = Dependency.Resolve<IIconToast>();
						message.IconSymbol = MaterialIconCharacters.Exit;
						message.IconColorHex = Theme.AccentColor.HexString;
						message.Caption = AppResources.MainView_TapBackToExit_Toast;

						DialogService.ShowToastAsync(new ToastParameters()
						{
							Body = message,
							VerticalOrientation = ToastVerticalOrientation.Top
						});

						return true;
					}
				}

				// Also reached directly when the action is None or the tab is at its external
				// beginning, so then no toast is shown and false is returned at once.
				if (!preventAppExit)
				{
					return false;
				}
			}

			// Reached when a subscriber cancelled the event or PreventAppExit is set, so the press
			// is swallowed.
			return true;
		}

		#endregion

		#region SlideMenu

		public bool SwipingEnabled
		{
			get => swipingEnabled;
			private set => Set(ref swipingEnabled, value);
		}

		/// <summary>
		/// SlideMenuSwipeEnabled is derived from the hub and launchpad flags, so its change is
		/// raised by hand. The halt message with true pauses launchpad UI work, and
		/// HandleLaunchpadShown resumes it with false.
		/// </summary>
		public void HandleSlidingMenuClosed()
		{
			HubVisible = false;
			LaunchpadVisible = false;
			OnPropertyChanged(nameof(SlideMenuSwipeEnabled));
			Dependency.Resolve<IMessenger>().PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, true));
		}

		/// <summary>
		/// The launchpad flag is cleared before the hub flag is set; the launchpad handler does the
		/// mirror order. Unlike the other two handlers, this one publishes no halt message.
		/// </summary>
		public void HandleHubShown()
		{
			LaunchpadVisible = false;
			HubVisible = true;
			OnPropertyChanged(nameof(SlideMenuSwipeEnabled));
		}

		public void HandleLaunchpadShown()
		{
			HubVisible = false;
			LaunchpadVisible = true;
			OnPropertyChanged(nameof(SlideMenuSwipeEnabled));

			Dependency.Resolve<IMessenger>().PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, false));
		}

		#endregion


		private void StopMonitoringBrowser(BrowserViewModel browserViewModel)
		{
			if (browserViewModel == null) return;

			browserViewModel.PropertyChanged -= HandleSelectedBrowserPropertyChanged;
		}

		/// <summary>
		/// Unsubscribing first keeps exactly one subscription even if this tab is already
		/// monitored.
		/// </summary>
		private void MonitorSelectedBrowser(BrowserViewModel browserViewModel)
		{
			if (browserViewModel == null) return;

			browserViewModel.PropertyChanged -= HandleSelectedBrowserPropertyChanged;
			browserViewModel.PropertyChanged += HandleSelectedBrowserPropertyChanged;
		}

		/// <summary>
		/// Maps property changes of the selected tab onto address bar updates, scroll and touch
		/// handling, and toggle-command refreshes. Awaits use ConfigureAwait(false) and nothing
		/// runs after them in each case.
		/// </summary>
		private async void HandleSelectedBrowserPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(selectedBrowserViewModel.Loading):
					AddressBarController.UpdateButtons();
					break;

				case nameof(selectedBrowserViewModel.FriendlyUrl):
					AddressBarController.RaisePropertyChanged(nameof(AddressBarController.AddressBarText));
					break;

				case nameof(selectedBrowserViewModel.ScrollTopOffset):
					UponSelectedBrowserScrollOffsetChanged();
					break;

				case nameof(selectedBrowserViewModel.Touching):
					UponSelectedBrowserTouchingChanged();
					break;

				case nameof(selectedBrowserViewModel.Scrolling):
					UponSelectedBrowserScrollingChanged();
					break;

				case nameof(selectedBrowserViewModel.ShowImagesOnWebPages):
					await Commands.ToggleShowImagesOnWebPagesCommand.RefreshAsync().ConfigureAwait(false);
					break;

				case nameof(selectedBrowserViewModel.MobilizerMode):
					await Commands.ToggleMobilizationCommand.RefreshAsync().ConfigureAwait(false);
					break;

				case nameof(selectedBrowserViewModel.DesktopModeEnabled):
					await Commands.ToggleDesktopModeCommand.RefreshAsync().ConfigureAwait(false);
					break;

				// Opening the tab menu shows the shade and collapses the app bar. Closing it hides
				// the shade and, in full screen, hides the tab headers.
				case nameof(selectedBrowserViewModel.MenuOpen):
					if (selectedBrowserViewModel.MenuOpen)
					{
						TabShadeVisible = true;
						ApplicationBar.Expanded = false;
					}
					else
					{
						TabShadeVisible = false;
						if (fullScreen)
						{
							TabHeadersVisible = false;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Blank or whitespace URLs are ignored. Others are published as an external navigation
		/// that asks for a new tab if one is available, focuses it and saves history.
		/// </summary>
		public async void ProcessIntentUri(string url)
		{
			if (string.IsNullOrWhiteSpace(url)) return;

			var message = Dependency.Resolve<IMessenger>();
			var navigateCommandArgs = new NavigateCommandArgs(url: url, tabMode: TabMode.NewIfAvailable, focusTab: true, navigationOptions: NavigationOptions.SaveHistory, requestOrigin: NavigateRequestOrigin.External);
			await message.PublishAsync(navigateCommandArgs);
		}

		public bool FullscreenVideoVisible
		{
			get => fullscreenVideoVisible;
			private set => Set(ref fullscreenVideoVisible, value);
		}

		/// <summary>
		/// Is used to request initial layout process to be executed. This included content processing, restoring app-state etc. It gets trigged inside
		/// the layout changed handler of the view just after the first layout call-back is raised.
		/// </summary>
		public void UponFirstLayout()
		{
			loadingCoordinator.Run();
		}

		/// <summary>
		/// Has no backing field or setter notification; callers that change the hub or launchpad
		/// flags raise its change themselves.
		/// </summary>
		public bool SlideMenuSwipeEnabled => launchpadVisible || hubVisible;

		/// <summary>
		/// With no argument, CallerMemberName fills in the calling member's name, so a property can
		/// raise its own change.
		/// </summary>
		internal void RaiseOnPropertyChanged([CallerMemberName] string memberName = null)
		{
			OnPropertyChanged(memberName);
		}

		public bool FullscreenImmersive
		{
			get => fullscreenImmersive;
			private set => Set(ref fullscreenImmersive, value);
		}

		public void RecordTiming(AnalyticsTiming analyticsTiming, TimeSpan timeSpan)
		{
			AnalyticsService.SendTime(timeSpan, nameof(MainViewModel), analyticsTiming.ToString(), string.Empty);
		}

		/// <summary>
		/// Only when full screen and the keyboard has just closed, FullScreen is re-announced after
		/// a 1 s delay. The delay runs inside SafeExecutor, and this method returns a completed
		/// task without waiting for it.
		/// </summary>
		public Task ReceiveMessageAsync(KeyboardStateChangedMessage message)
		{
			if (fullScreen && message.Payload == KeyboardState.Closed)
			{
				SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await Task.Delay(1000);
					OnPropertyChanged(nameof(FullScreen));
				});
			}
			return Task.CompletedTask;
		}

		public void HandleMainApplicationBarItemLongPress(ApplicationBarRegion applicationBarRegion, object dataContext)
		{
			DialogService.ShowToastAsync("Long press!");
		}

		/// <summary>
		/// BrowserTabs and the helper controllers receive this instance. Commands is built and
		/// registered before InitializeCommands is called on the address bar controller.
		/// </summary>
		public MainViewModel()
		{
			BrowserTabs = new BrowserTabsInternal(this);
			PropertyChangeNotifier.UseExtendedEventArgs = true;

			var messageBus = Messenger;

			navigationHandlers = new NavigationHandlersInternal(this);
			browserController = new BrowserControllerInternal(this, messageBus);
			tabController = new TabControllerInternal(this, messageBus);
			AddressBarController = new AddressBarControllerInternal(this);
			Behaviors = new MainViewModelBehaviors(this);
			coachMarksManager = new CoachMarksManager(this);
			TextToSpeechController = new TextToSpeechControllerInternal(this);
			Commands = new MainViewModelCommands(this);
			Dependency.Register(Commands);
			LaunchpadViewModel = Dependency.Resolve<LaunchpadViewModel>();
			AddressBarController.InitializeCommands();

			// Every add, remove or move in the tab collection schedules UpdateCommandsUnsafe
			// through BeginSafeInvokeAsync, so command states follow the tab count.
			browserViewModels.CollectionChanged += (a, b) =>
			{
				BeginSafeInvokeAsync(async () =>
				{
					await Commands.UpdateCommandsUnsafe();
				});
			};

			// The launchpad starts halted. HandleLaunchpadShown later publishes false to resume
			// it.
			messageBus.PublishAsync(new HaltUIActivitiesMessage<LaunchpadViewModel>(this, true));

			// DateTime.MinValue means no interstitial time was ever stored. Seeding it with the
			// current time starts the ad interval from this launch.
			if (TimeOfLastInterstitialAd == DateTime.MinValue)
			{
				// First time was launched, or existing customer.
				TimeOfLastInterstitialAd = DateTime.UtcNow;
			}

			// Created after TimeOfLastInterstitialAd has been seeded.
			AdController = new AdControllerInternal(this);
			SetSystemTrayDefaultState();
		}

		public bool FullScreen
		{
			get => fullScreen;
			private set
			{
				// MainViewFullScreenMessage is published only when Set reports
				// AssignmentResult.Success.
				if (Set(ref fullScreen, value) == AssignmentResult.Success)
				{
					Messenger.PublishAsync(new MainViewFullScreenMessage(value));
				}
			}
		}

		public bool FullScreenImmersiveSupported => !Industrial;

		public bool AppBarVisible
		{
			get => appBarVisible;
			set => Set(ref appBarVisible, value);
		}

		/// <summary>
		/// Re-read from enterprise settings on every access, with no change notification. Normal
		/// and ReadOnly show the bar, and any other mode hides it.
		/// </summary>
		public bool AddressBarVisible
		{
			get
			{
				var setting = AppSettings.EnterpriseSettings.AddressBarMode;
				return setting == AddressBarMode.Normal || setting == AddressBarMode.ReadOnly;
			}
		}

		public bool AddressBarReadOnly
		{
			get
			{
				var setting = AppSettings.EnterpriseSettings.AddressBarMode;
				return setting == AddressBarMode.ReadOnly;
			}
		}

		/// <summary>
		/// Tab headers are hidden in full screen and shown otherwise, after the app bar mode has
		/// been reset for the new state.
		/// </summary>
		private void SetFullScreenState(bool goFullScreen)
		{
			SkipChildMeasure = false;
			FullScreen = goFullScreen;

			SetDefaultApplicationBarMode();

			// in fullscreen mode the tab headers are removed.
			TabHeadersVisible = !goFullScreen;

			Commands.GoFullScreenCommand.RefreshAsync();
		}

		private void ToggleFullScreenState()
		{
			var goFullScreen = !fullScreen;
			SetFullScreenState(goFullScreen);
		}

		private Task<bool> WarnIfOldOSVersion()
		{
			return Task.FromResult(false);
		}

		public object PageScraper
		{
			get { return pageScraper; }
			set { Set(ref pageScraper, value); }
		}

		#region Private members

		/// <summary>
		/// Reads and writes AppSettings directly, with no local copy.
		/// </summary>
		private DateTime TimeOfLastInterstitialAd
		{
			get => AppSettings.TimeOfLastInterstitialAd;
			set => AppSettings.TimeOfLastInterstitialAd = value;
		}

		/// <summary>
		/// Returns quietly when there is no selected tab or it has no Uri yet.
		/// </summary>
		private async Task AddToFavourites()
		{
			if (selectedBrowserViewModel == null || selectedBrowserViewModel.Uri == null) return;

			var title = selectedBrowserViewModel.TitleWithFallback;
			var favouritesViewModel = Dependency.Resolve<FavouritesViewModel>();
			await favouritesViewModel.AddToFavourites(title, selectedBrowserViewModel.Uri);
		}

		#endregion

		#region IMainViewModel members

		bool IMainViewModel.CanOpenNewTab()
		{
			return tabController.CanOpenNewTab();
		}

		/// <summary>
		/// Unlike AddToFavourites, a missing selected tab throws InvalidOperationException instead
		/// of returning quietly.
		/// </summary>
		public async Task ClearCookiesAsync()
		{
			if (selectedBrowserViewModel == null)
			{
				throw new InvalidOperationException("Unable to clear cookies without a browser instance");
			}

			await selectedBrowserViewModel.ClearCookiesAsync();
		}

		async Task IMainViewModel.ClearInternetCacheAsync()
		{
			var browserService = Dependency.Resolve<IBrowserService>();
			await browserService.ClearCacheAsync();
		}

		#endregion

		#region SystemTray

		private void SetSystemTrayDefaultState()
		{
			var alwaysVisible = AppSettings.SystemTrayAlwaysVisible;
			SystemTrayVisible = alwaysVisible;
		}

		public double SystemTrayOpacity
		{
			get => systemTrayOpacity;
			set => Set(ref systemTrayOpacity, value);
		}

		#endregion

		#region XmlSerialization

		/// <summary>
		/// Runs the save through ExecuteSafely so a failure while serializing or writing settings
		/// does not escape to the caller.
		/// </summary>
		public void PersistStateSafely()
		{
			ExecuteSafely(PersistStateUnsafe);
		}

		/// <summary>
		/// Serializes the whole view model, then adjusts its BrowserViewModels child before writing
		/// the string to settings under MainViewSettingKey.
		/// </summary>
		private void PersistStateUnsafe()
		{
			var settings = Dependency.Resolve<ISettingsService>();
			var element = ToXElement();

			// When current tabs must not be kept and a saved state already exists, calling
			// ReplaceWith with no content removes the tabs element from what is written. Without a
			// saved state, the tabs are written as they are.
			if (persistCurrentBrowsers == false)
			{
				var browsersElement = element.Element("BrowserViewModels");
				var dummyMainViewModel = settings.GetSetting<string>(MainViewSettingKey);
				if (dummyMainViewModel != null)
				{
					browsersElement.ReplaceWith();
				}
			}

			else if (AppSettings.PrivateBrowsingEnabled)
			{
				var savedMainViewXml = settings.GetSetting<string>(MainViewSettingKey);
				if (savedMainViewXml != null)
				{
					var savedElement = XElement.Parse(savedMainViewXml);
					var savedBrowsersElement = savedElement.Element("BrowserViewModels");

					var browsersElement = element.Element("BrowserViewModels");
					browsersElement.ReplaceWith(savedBrowsersElement);
				}
			}

			settings.SetSetting(MainViewSettingKey, element.ToString());
		}

		#endregion

		bool IMainViewModel.HandleBrowserNavigation(BrowserViewModel browserViewModel, Uri uri, BrowserNavigationMode navigationMode)
		{
			return browserController.HandleBrowserNavigation(browserViewModel, uri, navigationMode);
		}

		#region Collection of browser view models

		/// <summary>
		/// waitingForBackButton is cleared for any different value before dispatch. The rest runs
		/// synchronously on the UI context through SynchronizationContext.Send.
		/// </summary>
		public BrowserViewModel SelectedBrowserViewModel
		{
			get => selectedBrowserViewModel;
			set
			{
				if (selectedBrowserViewModel != value)
				{
					waitingForBackButton = false;
				}

				SynchronizationContext.Send(() =>
				{
					ExecuteSafely(() =>
					{
						// The old tab is captured before Set, so it can still be unsubscribed and
						// marked Hidden after the field changes.
						var wasSelected = selectedBrowserViewModel;
						if (Set(ref selectedBrowserViewModel, value) == AssignmentResult.Success)
						{
							tabHeadersActivityTime = DateTime.UtcNow;
							TabShadeVisible = false;

							StopMonitoringBrowser(wasSelected);
							MonitorSelectedBrowser(selectedBrowserViewModel);

							UpdateTabHeaderState(true);

							var messageBus = Dependency.Resolve<IMessenger>();
							NotifyViewModel(messageBus, wasSelected, ViewVisibility.Hidden);
							NotifyViewModel(messageBus, value, ViewVisibility.Visible);

							// Every tab, the new one included, has Active and MenuOpen cleared.
							foreach (var browserViewModel in browserViewModels)
							{
								browserViewModel.Active = false;
								browserViewModel.MenuOpen = false;
							}

							SetOrientationForSelectedViewModel(selectedBrowserViewModel);

							Commands.UpdateCommandsSafe();

							ResetAppBarState();
							ResetScrollingState();
							ResetLayoutUponBrowserNavigation();
							AddressBarController.ResetAddressBarText();
							AddressBarController.UpdateButtons();
						}

						// Raised even when the value did not change.
						OnPropertyChanged(nameof(SelectedBrowserMobilized));
						OnPropertyChanged(nameof(SelectedBrowserDesktopModeEnabled));
					});
				});
			}
		}

		private void ResetAppBarState()
		{
			SetDefaultApplicationBarMode();
			selectedBrowserViewModel?.ResetRequestedAppBarMode();
			AddressBarController?.SetAddressBarState(false);
		}

		private void ResetLayoutUponBrowserNavigation()
		{
			ResetScrollingState();
			SetDefaultApplicationBarMode();

			TabHeadersVisible = !fullScreen;
		}

		private async Task ResetCurrentBrowserUIAsync()
		{
			await Commands.UpdateCommandsSafe();
			AddressBarController.ResetAddressBarText();
		}

		/// <summary>
		/// Null or non-BrowserViewModel content is ignored. The visibility message is published
		/// before the Visible flag is set.
		/// </summary>
		private static void NotifyViewModel(IMessenger messageBus, object content, ViewVisibility viewVisibility)
		{
			var vm = content as BrowserViewModel;
			if (vm == null) return;

			messageBus.PublishAsync(new ViewVisibilityChangedMessage(vm, viewVisibility), false);
			vm.Visible = (viewVisibility == ViewVisibility.Visible);
		}

		/// <summary>
		/// Provides readonly, index access to the BrowserViewModel objects 
		/// in this MainViewModel.
		/// </summary>
		public ObservableCollection<BrowserViewModel> BrowserViewModels => browserViewModels;

		/// <summary>
		/// Returns -1 when nothing is selected, and also when the selected tab is not in the
		/// collection.
		/// </summary>
		public int SelectedBrowserViewModelIndex
		{
			get
			{
				if (selectedBrowserViewModel == null) return -1;
				return browserViewModels.IndexOf(selectedBrowserViewModel);
			}
		}

		/// <summary>
		/// Tabs that are already selected or not in the collection are ignored, so a request cannot
		/// select a foreign tab.
		/// </summary>
		Task IMessageSubscriber<MakeTabVisibleRequest>.ReceiveMessageAsync(MakeTabVisibleRequest message)
		{
			var tabToShow = message.Payload;
			if (selectedBrowserViewModel != tabToShow && browserViewModels.Contains(tabToShow))
			{
				SelectedBrowserViewModel = tabToShow;
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// The launchpad is hidden without animation, and navigation is queued afterwards through
		/// BeginInvoke.
		/// </summary>
		private void NavigateToDashboard(object obj)
		{
			SetLaunchpadVisibility(false, animate: false);

			BeginInvoke(() =>
			{
				NavigationService.Navigate("/Dashboard/");
			});
		}

		public bool OpenNextLinkInNewTab
		{
			get => openNextLinkInNewTab;
			set => Set(ref openNextLinkInNewTab, value);
		}

		#endregion

		#region Splash Screen

		public bool SplashScreenVisible
		{
			get { return splashScreenVisible; }
			private set { Set(ref splashScreenVisible, value); }
		}

		#endregion

		#region Promo Strip

		/// <summary>
		/// Expects root, then MainViewModel, then BrowserViewModels, and counts every child
		/// element. For example, three tab elements return 3. A missing MainViewModel or
		/// BrowserViewModels element throws ArgumentException.
		/// </summary>
		private int GetBrowserViewModelCount(XElement element)
		{
			var mvmElement = element.Element(nameof(MainViewModel));
			if (mvmElement == null) throw new ArgumentException($"Does not contain {nameof(MainViewModel)} element.");

			var bvmsElement = mvmElement.Element(nameof(BrowserViewModels));
			if (bvmsElement == null) throw new ArgumentException($"Does not contain {nameof(BrowserViewModels)} element.");

			var count = bvmsElement.Elements().Count();
			return count;
		}

		#endregion

		#region Collection Access

		/// <summary>
		/// Retrieves the first index relating to the specified browserViewModel.
		/// </summary>
		/// <param name="browserViewModel"></param>
		/// <returns></returns>
		public int IndexOf(BrowserViewModel browserViewModel)
		{
			// A null argument throws through AssertArg. A tab that is not in the collection gives
			// -1.
			AssertArg.IsNotNull(browserViewModel, "browserViewModel");
			return browserViewModels.IndexOf(browserViewModel);
		}

		/// <summary>
		/// Retrieves the BrowserViewModel at the specified index;
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public BrowserViewModel GetBrowserViewModel(int index)
		{
			// No bounds check here; an out-of-range index throws from the collection indexer.
			return browserViewModels[index];
		}

		#endregion

		#region Search box and associated stuff

		/// <summary>
		/// The Enter key and a tapped search result both navigate the current tab the same way and
		/// differ only in the analytics label.
		/// </summary>
		internal void HandleAddressBarEnterKey(string addressBarText)
		{
			browserController.NavigateCurrentBrowser(addressBarText);
			AnalyticsService.SendEvent(Analytics.AnalyticsCategories.Browser, "Navigate Current Browser", "Address Bar Enter Key");
		}

		internal void HandleDropDownSearchResultTapped(string url)
		{
			browserController.NavigateCurrentBrowser(url);
			AnalyticsService.SendEvent(Analytics.AnalyticsCategories.Browser, "Navigate Current Browser", "Search Item Selected");
		}

		#endregion
	}
}
