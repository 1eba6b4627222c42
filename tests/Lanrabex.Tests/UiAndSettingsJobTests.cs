/*
 * Checks view-model commands and settings of the started app by calling them directly. Their
 * effect is read from the view models, the activity, the window, the database, and recorded
 * dialogs and intents. OnServedPage serves a local page, launches on it, skips the welcome screen
 * if it is shown, and passes the resolved MainViewModel and the page URL to the test. It then
 * quits and stops the server in a finally block. Host.Pump runs after commands so queued work
 * finishes before the asserts, and Run does the same for async calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Lanrabex.Browser.Data;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The UI and the settings and privacy jobs through the started app.</summary>
	[Collection("Device")]
	public class UiAndSettingsJobTests
	{
		static void OnServedPage(Action<MainViewModel, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string url = "http://localhost:" + port + "/one";
			Host.Launch(url);
			try
			{
				if (Host.Command("dump").Contains("#Welcome_SkipButton"))
					Host.Command("tap Welcome_SkipButton");
				test((MainViewModel)Dependency.Resolve<IMainViewModel>(), url);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		/// <summary>
		/// Task.Run moves the async work off this thread while Host.Pump keeps the app running
		/// until the task completes. A false Pump fails with "timed out" before Result is read, and
		/// a faulted task rethrows from Result wrapped in an AggregateException.
		/// </summary>
		static T Run<T>(Func<Task<T>> action)
		{
			var task = Task.Run(action);
			Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
			return task.Result;
		}

		[Fact]
		public void PageTileIsDeletedAndRestoredInPlaceByUndo() => OnServedPage((main, url) =>
		{
			var launchpad = main.LaunchpadViewModel;
			// Index 1 needs at least two tiles, and it checks that the tile comes back at a
			// position other than the first.
			var tile = launchpad.PagesTileRegion.Tiles[1];

			launchpad.ActivePageTile = tile;
			launchpad.DeletePageTileCommand.Execute(null);
			Host.Pump();
			Assert.DoesNotContain(tile, launchpad.PagesTileRegion.Tiles);

			launchpad.UndoCommand.Execute(null);
			Host.Pump();
			// Same demands the very same tile instance back at its old index, not an equal copy.
			Assert.Same(tile, launchpad.PagesTileRegion.Tiles[1]);
		});

		[Fact]
		public void DeleteDataNowOptionDeletesTheBrowsingHistory() => OnServedPage((main, url) =>
		{
			// Loading /two gives a history row for a URL that only this test visits.
			url = url.Replace("/one", "/two");
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + url);
			Host.Command("key Enter");
			var history = Dependency.Resolve<IBrowserDatabase>();
			// History is queried for the last five minutes, pumping until the visit has been
			// written.
			Assert.True(Host.Pump(() => history.SelectHistoryItemsAsync(url, DateTime.UtcNow.AddMinutes(-5)).Result.Count > 0), "no history row");

			// The option is found by its title across all groupings, and Single throws unless
			// exactly one command option has it.
			var option = Dependency.Resolve<IUserOptionsService>().UserOptionGroupings.SelectMany(g => g)
				.Select(o => o.UserOption).OfType<CommandOption>().Single(o => o.Title == AppResources.Option_DeleteDataNow_Title);
			option.Command.Execute(null);
			Assert.True(Host.Pump(() => history.SelectHistoryItemsAsync(url, DateTime.UtcNow.AddMinutes(-5)).Result.Count == 0), "history kept");
		});

		[Fact]
		public void MenuItemHiddenInTheAdministratorsCustomizedMenuLeavesTheMainMenu() => OnServedPage((main, url) =>
		{
			var settings = AppSettings.Instance.MenuCustomizationSettings;
			var menu = Run(() => settings.GetMenu(MenuId.MainApplicationBarMenu, UserRole.Administrator));
			// Takes the first item that is shown, not required, and whose command is currently in
			// the main menu, so hiding it has a visible effect.
			var item = menu.Items.First(i => i.PresentInMenu && !i.Required && main.Commands.MenuCommands.Contains(i.Command));

			item.PresentInMenu = false;
			// SaveAsync returns no value, so the lambda returns 0 to fit Run's Func<Task<T>>.
			Run(async () => { await settings.SaveAsync(true); return 0; });
			Assert.True(Host.Pump(() => !main.Commands.MenuCommands.Contains(item.Command)), "still in the menu");
			// The User role's copy of the menu must still show the item, so hiding it for the
			// Administrator leaves the user's menu unchanged.
			Assert.Contains(Run(() => settings.GetMenu(MenuId.MainApplicationBarMenu, UserRole.User)).Items, i => i.CommandId == item.CommandId && i.PresentInMenu);
		});

		[Fact]
		public void AppBarTakesTheColourChosenForTheTheme() => OnServedPage((main, url) =>
		{
			var theme = AppSettings.Instance.Theme;
			// Picks a colour different from the current one, so the assert can only pass if the
			// change was applied.
			var colour = theme.AppBarBackgroundColors.First(c => !c.Color.Equals(main.AppBarBackgroundColor));

			theme.AppBarBackgroundColor = colour;
			Host.Pump();
			Assert.Equal(colour.Color, main.AppBarBackgroundColor);
		});

		[Fact]
		public void FullScreenHidesTheTabsAndMakesTheWindowImmersive() => OnServedPage((main, url) =>
		{
			var decor = ActivityThread.Current.Window.DecorView;
			main.Commands.GoFullScreenCommand.Execute(null);
			Host.Pump();
			Assert.False(main.TabHeadersVisible);
			// A nonzero AND with ImmersiveSticky means that flag is set on the decor view.
			Assert.NotEqual(0, (int)decor.SystemUiVisibility & (int)SystemUiFlags.ImmersiveSticky);

			main.Commands.GoPartialScreenCommand.Execute(null);
			Host.Pump();
			Assert.Equal(0, (int)decor.SystemUiVisibility & (int)SystemUiFlags.ImmersiveSticky);
		});

		[Fact]
		public void OrientationLockFixesTheActivitysOrientation() => OnServedPage((main, url) =>
		{
			main.Commands.ToggleOrientationLockCommand.Execute(null);
			Host.Pump();
			// The first toggle locks to some fixed orientation, and the second must set it back to
			// Unspecified.
			Assert.NotEqual(ScreenOrientation.Unspecified, ActivityThread.Current.RequestedOrientation);

			main.Commands.ToggleOrientationLockCommand.Execute(null);
			Host.Pump();
			Assert.Equal(ScreenOrientation.Unspecified, ActivityThread.Current.RequestedOrientation);
		});

		[Fact]
		public void AboutCommandShowsTheAboutViewWhoseFeedbackCommandComposesAMail() => OnServedPage((main, url) =>
		{
			main.Commands.AboutCommand.Execute(null);
			Host.Pump();
			Dialog dialog;
			lock (Dialog.Showing)
				dialog = Dialog.Showing.Last();
			Assert.Equal(AppResources.About_Title, dialog.Title);
			// Searches the view tree depth-first and returns the first AboutView found, or null.
			static AboutView Find(View v) => v as AboutView ?? (v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).Select(i => Find(g.GetChildAt(i))).FirstOrDefault(x => x != null) : null);
			var about = Find(dialog.Window.DecorView);

			((AboutViewModel)about.DataContext).SendFeedbackCommand.Execute(null);
			Host.Pump();
			Intent mail;
			lock (ActivityThread.ExternalIntents)
				mail = ActivityThread.ExternalIntents.Last();
			Assert.Equal(Intent.ActionSendto, mail.Action);
			// The feedback mail must name exactly one recipient address.
			Assert.Single(mail.GetStringArrayExtra(Intent.ExtraEmail));
			// Closes the About dialog so no dialog stays open after the test.
			dialog.OnBackPressed();
			Host.Pump();
		});

		/// <summary>
		/// Test proxy that raises StateChanged with whatever state Report is given.
		/// </summary>
		class MediaProxy : Lanrabex.Browser.Services.IMediaPlayerProxy
		{
			public event EventHandler<Lanrabex.Browser.Services.SpeachReaderStateChangedEventArgs> StateChanged;
			public void Report(Lanrabex.Browser.Services.MediaPlayerState state) => StateChanged?.Invoke(this, new(state));
		}

		[Fact]
		public void MediaControllerHidesForAProxyThatStopsBeforeItPlayed() => OnServedPage((main, url) =>
		{
			var controller = Dependency.Resolve<Lanrabex.Browser.Services.IMediaControllerService>();
			var proxy = new MediaProxy();
			controller.ShowPlayer(proxy);
			// The player is shown for the proxy and then shown again without one. A Stopped report
			// that never followed Playing must still hide it.
			controller.ShowPlayer();

			proxy.Report(Lanrabex.Browser.Services.MediaPlayerState.Stopped);
			Assert.False(controller.PlayerVisible);
		});

		[Fact]
		public void ExitCommandFinishesTheAppAfterSavingItsSession() => OnServedPage((main, url) =>
		{
			// Cleared first, so a true value afterward can only come from the exit command.
			AppSettings.Instance.LastSessionExitedCorrectlyFlag = false;
			main.Commands.ExitAppCommand.Execute(null);
			// Pumps until the activity has finished and ActivityThread.Current is null.
			Assert.True(Host.Pump(() => ActivityThread.Current == null), "still running");
			Assert.True(AppSettings.Instance.LastSessionExitedCorrectlyFlag);
		});
	}
}
