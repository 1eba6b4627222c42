/*
 * Declares the command objects that MainViewModelCommands exposes to the main view. There is one
 * StyleableCommand for each toolbar, menu and text-to-speech action, typed where the action needs
 * a parameter, plus the composite command behind the address bar button. Each is a get-only
 * property, so it can only be assigned in a constructor, and the same instance stays in place for
 * the object's lifetime. vm is the owning MainViewModel.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Net.Http;
using Android.Graphics;
using Android.Views.Animations;
using Android.Widget;
using Calcium;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Collections;
using Calcium.Logging;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using Calcium.Messaging;
using Calcium.UIModel;
using SQLite;
using Debug = System.Diagnostics.Debug;
using Timer = System.Timers.Timer;

namespace Lanrabex.Browser.Views
{
	public partial class MainViewModel
	{
		public partial class MainViewModelCommands : IMessageSubscriber<SettingChangeEventArgs>, IMessageSubscriber<UserRoleChangedEvent>
		{
			private readonly MainViewModel vm;

			/// <summary>
			/// Tracks whether the command set has already been set up.
			/// </summary>
			private bool initialized;
			#region Command Properties

			public StyleableCommand ToggleHubCommand { get; }

			public StyleableCommand ShowLaunchpadCommand { get; }

			public StyleableCommand ListenToPageCommand { get; }

			public StyleableCommand NavigateBackCommand { get; }

			public StyleableCommand NavigateForwardCommand { get; }

			public StyleableCommand RefreshCommand { get; }

			/// <summary>
			/// Typed commands receive their argument directly: NewTabCommand takes a
			/// NavigateCommandArgs and CloseTabCommand takes the ITabContent it is given.
			/// </summary>
			public StyleableCommand<NavigateCommandArgs> NewTabCommand { get; }

			public StyleableCommand<ITabContent> CloseTabCommand { get; }

			public StyleableCommand ThumbViewCommand { get; }

			public StyleableCommand FavouritesCommand { get; }

			public StyleableCommand GoFullScreenCommand { get; }

			public StyleableCommand GoPartialScreenCommand { get; }

			public StyleableCommand OpenInExternalBrowserCommand { get; }

			public StyleableCommand ToggleOrientationLockCommand { get; }

			public StyleableCommand SharePageCommand { get; }

			public StyleableCommand AddToFavouritesCommand { get; }

			public StyleableCommand AboutCommand { get; }

			public StyleableCommand PinToStartCommand { get; }

			public StyleableCommand TogglePrivateBrowsingCommand { get; }

			public StyleableCommand StopReadingCommand { get; }

			/// <summary>
			/// The argument is the address bar state to apply.
			/// </summary>
			public StyleableCommand<bool> SetAddressBarStateCommand { get; }

			public StyleableCommand ToggleDimCommand { get; }

			public StyleableCommand ExitAppCommand { get; }

			public StyleableCommand GetFullVersionForFreeCommand { get; }

			public StyleableCommand ToggleLaunchPadCommand { get; }

			public StyleableCommand CloseAllButSelectedTabCommand { get; }

			public StyleableCommand DuplicateTabCommand { get; }

			public StyleableCommand DownloadYTVideoCommand { get; }

			public StyleableCommand NavigateHomeCommand { get; }

			public StyleableCommand FindOnPageCommand { get; }

			public StyleableCommand SubmitUrlCommand { get; }

			#endregion

			/// <summary>
			/// One composite command behind the address bar button, which is also exposed as
			/// RefreshStopGoButton on the address bar controller.
			/// </summary>
			public StyleableCompositeCommand AddressBarRefreshStopGoCommand { get; }

			public StyleableCommand StopCommand { get; }

			public StyleableCommand UndoCloseTabCommand { get; }

			public StyleableCommand TtsRewindCommand { get; }
		}
	}
}
