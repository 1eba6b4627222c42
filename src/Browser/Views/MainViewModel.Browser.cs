/*
 * Restores the main view at startup and manages orientation locking. InitializeAux rebuilds tabs
 * from the XML saved under MainViewSettingKey. After repeated bad exits it asks the user whether
 * to restore, and it opens a new tab when the saved state is missing or fails to load.
 * SetOrientationForSelectedViewModel lets the selected tab's browser extension force an
 * orientation. It stashes the user's own lock settings in UserLockOrientation and
 * UserLockedOrientation, then puts them back when no orientation is forced.
 * SetLockedOrientationState then turns the lock settings into SupportedPageOrientation.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanrabex.Browser.Views
{
	partial class MainViewModel : IMessageSubscriber<ActionPerformedEvent>
	{
		/// <summary>
		/// Its AcceptsCookies value is set by SetAcceptCookieState.
		/// </summary>
		private readonly BrowserControllerInternal browserController;

		/// <summary>
		/// Scroll offset where the current scroll gesture began; -1 means no gesture is being
		/// tracked. The scroll handlers set it and reset it.
		/// </summary>
		private int startScrollTopOffset = -1;

		#region Constants

		private readonly CoachMarksManager coachMarksManager;
		/// <summary>
		/// Setting removed by RemoveDeactivationTimeSetting on deactivation, on close and before
		/// exit.
		/// </summary>
		private const string DeactivationTimeKey = "DeactivationTime";
		#endregion

		#region Fields

		private bool initialized;
		private readonly NavigationHandlersInternal navigationHandlers;
		private bool privateBrowsingMessageShown;
		private readonly TabControllerInternal tabController;
		private bool vuMeterVisible;
		private bool reading;
		private bool videoDownloadable;
		private bool waitingForWelcomeSlider;
		private bool contentVisible;
		private bool hubVisible;
		private bool showHubCoachMark;
		private bool launchpadVisible;
		private bool resumeCoordinatorOnAppBarContract;
		private ApplicationBarState applicationBarState;
		private bool tabShadeVisible;

		private bool skipChildMeasure;
		private bool swipingEnabled;
		private bool fullscreenVideoVisible;
		private bool fullscreenImmersive;


		#region Private methods

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		private async Task InitializeAux(IDictionary<string, string> queryString)
		{
			// The finally block sets Initialized even when the method returns early or throws.
			try
			{
				var networkConnectionService = Dependency.Resolve<INetworkConnectionService>();
				this.networkConnected = networkConnectionService.Connected;

				// Turn back on the browser after launch - needed for first run + everytime app has to reload in > 24 hours
				if (selectedBrowserViewModel != null)
				{
					var messenger = Calcium.Dependency.Resolve<IMessenger>();
					messenger.PublishAsync(new ViewVisibilityChangedMessage(selectedBrowserViewModel, ViewVisibility.Visible));
				}

				// On a later initialization the tabs are already in place, so only the query
				// string is handled, directly rather than queued.
				if (viewModelRestored)
				{
					ProcessQueryString(queryString);

					return;
				}

				// Set before restoring, so a second call takes the early path above even if
				// restoring fails.
				viewModelRestored = true;

				if (this.Industrial)
				{
					BeginInvoke(() => this.ExecuteSafely(RequestIndustrialPermissions));
				}

				var settingsService = Calcium.Dependency.Resolve<ISettingsService>();

				// Null means no main view was ever saved. One new tab is opened, and the method
				// returns before the pager selection and query-string steps below.
				string mainViewValue = settingsService.GetSetting<string>(MainViewSettingKey);
				if (mainViewValue == null)
				{
					Commands.NewTabCommand.Execute(null);
					return;
				}
				else
				{
					XElement clone = null;
					// Crash log issues with unable to parse main view xml
					try
					{
						clone = XElement.Parse(mainViewValue);
					}
					catch (Exception ex)
					{
						this.Log.Error("Unable to process element string: " + mainViewValue, ex);
						// Fallback to using a first tab
						Commands.NewTabCommand.Execute(null);
					}

					if (clone != null)
					{
						try
						{
							var app = Dependency.Resolve<IApp>();
							// Tabs are restored after tombstoning or when the user's setting asks
							// for it; a bad previous exit can override this below.
							bool restoreTabs = app.LaunchMode == LaunchMode.Tombstoned || this.AppSettings.RestoreTabsAtStartup;

							var rootElement = new XElement("Root", clone);
							if (!Lanrabex.Browser.AppSettings.Instance.LastSessionExitedCorrectly)
							{
								// Crash handling applies only when more than one browser view
								// model was saved.
								if (GetBrowserViewModelCount(rootElement) > 1)
								{
									var previousCrashState = this.AppSettings.PreviousCrashState;
									// PreviousCrashState counts consecutive bad exits; the else
									// branch resets it to 0 after a clean one.
									this.AppSettings.PreviousCrashState = previousCrashState + 1;

									// Default answer 1 means restore. The user is asked only once
									// the stored count is 2 or more. For example, stored 0 or 1
									// restores silently, while stored 2 (the third bad exit in a
									// row) shows the dialog.
									int? fauxAnswer = 1;
									if (previousCrashState >= 2)
									{
										List<string> fauxButtons = new List<string>()
										{
											AppResources.MainView_RestoreSessionAfterBadExit_StartFresh.ToLower(),
											AppResources.MainView_RestoreSessionAfterBadExit_RestoreSession.ToLower()
										};
										fauxAnswer = await this.DialogService.ShowDialogAsync(AppResources.MainView_RestoreSessionAfterBadExit_Message, fauxButtons,
											AppResources.MainView_RestoreSessionAfterBadExit_Caption);
									}

									// A dismissed dialog (null) or any answer but 0 keeps the
									// tabs; only index 0, start fresh, drops them.
									restoreTabs = !(fauxAnswer.HasValue && fauxAnswer.Value == 0);
								}
							}
							else
							{
								this.AppSettings.PreviousCrashState = 0;
							}
							// The saved element is passed wrapped in the same Root element that
							// GetBrowserViewModelCount counted.
							FromXElement(rootElement, restoreTabs);
						}
						catch (Exception ex)
						{
							// Any failure while restoring falls back to a single new tab.
							this.Log.Error("Problem handling LastSessionExitedCorrectly false.", ex);
							Commands.NewTabCommand.Execute(null);
						}
					}
					else
					{
						Commands.NewTabCommand.Execute(null);
					}
				}

				HandlePagerItemSelectedChanged(0);

				// The query string is handled on a later dispatch, after restoring has finished.
				BeginInvoke(() => this.ExecuteSafely(() => ProcessQueryString(queryString)));
			}
			finally
			{
				Initialized = true;
			}
		}

		/// <summary>
		/// In landscape the default app bar mode is applied unless immersive full screen is on. In
		/// portrait, if tab headers are hidden and MinimizeAppBarOnScroll is set, the bar is
		/// minimized two queued dispatches later.
		/// </summary>
		private void SetUIOrientation()
		{
			if (this.Orientation.IsLandscape())
			{
				if (!this.FullscreenImmersive)
				{
					SetDefaultApplicationBarMode();
				}
			}
			else
			{
				if (!this.tabHeadersVisible
					&& AppSettings.Instance.MinimizeAppBarOnScroll)
				{
					BeginInvoke(() => BeginInvoke(
					() => { ApplicationBarMode = ApplicationBarMode.Minimized; }));

					// hack to prevent flicker where the app bar appears to open and closes afterwards
					// BUG: 173594
				}
			}
		}

		private void SetOrientationLockedVisualState(bool locked)
		{
			if (locked)
			{
				VisualState = "OrientationLocked";
			}
			else
			{
				VisualState = "OrientationUnlocked";
			}
		}

		/// <summary>
		/// Reads the override that SetOrientationForSelectedViewModel sets to false while an
		/// extension forces an orientation, and clears when none does.
		/// </summary>
		public bool OrientationIndicatorEnabled
		{
			get
			{
				return AppSettings.Instance.OrientationIndicatorEnabledOverride;
			}
		}

		/// <summary>
		/// A change in required orientation is re-applied to the currently selected tab.
		/// </summary>
		Task IMessageSubscriber<RequiredOrientationChangedMessage>.ReceiveMessageAsync(RequiredOrientationChangedMessage message)
		{
			SetOrientationForSelectedViewModel(this.selectedBrowserViewModel);
			return Task.CompletedTask;
		}

		/// <summary>
		/// With a null view model, or with no extension or no required orientation, the
		/// lock-clearing path runs.
		/// </summary>
		private void SetOrientationForSelectedViewModel(BrowserViewModel browserViewModel)
		{
			bool orientationLockCleared = true;

			// Re-enable if undocked. BUG: 156843
			if (browserViewModel != null)
			{
				browserViewModel.Active = true;
				ScreenOrientation? requiredScreenOrientation = null;

				var browserExtension = browserViewModel.BrowserExtension;
				if (browserExtension != null)
				{
					requiredScreenOrientation = browserExtension.RequiredScreenOrientation;
				}

				if (requiredScreenOrientation != null)
				{
					orientationLockCleared = false;

					// The user's own values are saved only if not already saved. Moving between
					// tabs that each force an orientation therefore keeps the user's original
					// settings, not an earlier forced one.
					if (AppSettings.Instance.UserLockOrientation == null)
					{
						AppSettings.Instance.UserLockOrientation = AppSettings.Instance.LockOrientation;
					}
					if (AppSettings.Instance.UserLockedOrientation == null)
					{
						AppSettings.Instance.UserLockedOrientation = AppSettings.Instance.LockedOrientation;
					}
					// The forced orientation is written into the live settings so
					// SetLockedOrientationState below applies it.
					AppSettings.Instance.LockedOrientation = requiredScreenOrientation.Value;
					AppSettings.Instance.LockOrientation = true;
					AppSettings.Instance.OrientationIndicatorEnabledOverride = false;
				}
			}
			// With nothing forced, saved user values are written back. The saved copies are reset
			// to null, which marks them as empty again.
			if (orientationLockCleared)
			{
				AppSettings.Instance.ClearOrientationIndicatorEnabledOverride();

				if (AppSettings.Instance.UserLockedOrientation != null)
				{
					AppSettings.Instance.LockedOrientation = (ScreenOrientation)AppSettings.Instance.UserLockedOrientation;
					AppSettings.Instance.UserLockedOrientation = null;
				}

				if (AppSettings.Instance.UserLockOrientation != null)
				{
					AppSettings.Instance.LockOrientation = (bool)AppSettings.Instance.UserLockOrientation;
					AppSettings.Instance.UserLockOrientation = null;
				}
			}
			// Runs on both paths so the final lock settings reach SupportedPageOrientation.
			SetLockedOrientationState();
		}

		/// <summary>
		/// Locking first captures the current orientation, so the lock holds whatever the screen
		/// shows now. Unlocking leaves LockedOrientation unchanged.
		/// </summary>
		private void ToggleOrientationLock()
		{
			bool lockOrientation = !AppSettings.Instance.LockOrientation;
			if (lockOrientation)
			{
				AppSettings.Instance.LockedOrientation = Orientation;
			}
			AppSettings.Instance.LockOrientation = lockOrientation;
		}

		public Microsoft.Phone.Controls.SupportedPageOrientation SupportedPageOrientation
		{
			get
			{
				return supportedPageOrientation;
			}
			set
			{
				Set(ref supportedPageOrientation, value);
			}
		}

		/// <summary>
		/// A locked landscape orientation gives Landscape, any other locked orientation gives
		/// Portrait, and no lock gives PortraitOrLandscape. If locked but LockedOrientation is
		/// null, the method returns and SupportedPageOrientation keeps its previous value.
		/// </summary>
		private void SetLockedOrientationState()
		{
			bool setOrientation = false;
			if (AppSettings.Instance.LockOrientation)
			{
				ScreenOrientation requiredOrientation;
				if (AppSettings.Instance.LockedOrientation != null)
				{
					requiredOrientation = (ScreenOrientation)AppSettings.Instance.LockedOrientation;
				}
				else
				{
					return;
				}

				if (requiredOrientation.IsLandscape())
				{
					SupportedPageOrientation = Microsoft.Phone.Controls.SupportedPageOrientation.Landscape;
				}
				else
				{
					SupportedPageOrientation = Microsoft.Phone.Controls.SupportedPageOrientation.Portrait;
				}
				setOrientation = true;
			}

			if (!setOrientation)
			{
				SupportedPageOrientation = Microsoft.Phone.Controls.SupportedPageOrientation.PortraitOrLandscape;
			}
		}

		#endregion Private methods

		/// <summary>
		/// Only InitializeAux sets this, in its finally block.
		/// </summary>
		public bool Initialized
		{
			get { return initialized; }
			private set
			{
				Set(ref this.initialized, value);
			}
		}

		#endregion Properties

		private void ClearHistory(object obj)
		{
			var browsingHistoryService = Dependency.Resolve<IBrowsingHistoryService>();
			// The returned task is not awaited; the service handles its own prompts.
			browsingHistoryService.ClearHistoryWithUIPromptsAsync();
		}

		private void ClearSharingHistory(object arg)
		{
			var sharingHistoryService = Dependency.Resolve<ISharingHistoryService>();
			sharingHistoryService.ClearHistoryWithUIPromptsAsync();
		}
	}
}
