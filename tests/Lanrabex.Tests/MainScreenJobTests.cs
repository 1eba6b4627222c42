/*
 * Runs the started app against a page served on this machine and checks the main screen's widgets
 * against the main view model. OnServedPage does the shared setup: it serves the page, launches
 * the app at its /one address, skips the welcome screen when it shows, hands the view model and
 * URL to the test body, and always quits and stops the server. The helpers walk the activity's
 * view tree (All, Shown) and tap either by text through Host commands or by view through ViewHost.
 * Each test compares what the views show with what the view model holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Calcium.UIModel.Input;
using Lanrabex.Browser;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The main screen's app bar, tab headers and tab menu, launchpad, read-aloud strip, dimmer and theme, through the started app.</summary>
	[Collection("Device")]
	public class MainScreenJobTests
	{
		/// <summary>
		/// CallerMemberName fills name with the calling fact's name, which goes to Fresh.Elsewhere
		/// along with the body.
		/// </summary>
		static void OnServedPage(Action<MainViewModel, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null) => OnServedPage(null, test, name);

		/// <summary>
		/// A null page leaves the choice of page to Serve. The body runs only when Fresh.Elsewhere
		/// returns false.
		/// </summary>
		static void OnServedPage(string page, Action<MainViewModel, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port, page);
			string url = "http://localhost:" + port + "/one";
			Host.Launch(url);
			try
			{
				// The welcome screen may cover the main screen. Skipping it only when shown lets
				// the body start from the main screen either way.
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
		/// Walks depth first with each parent before its children, yielding a view and then all its
		/// descendants. A view that is not a group yields only itself.
		/// </summary>
		static IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);

		static void TapText(string text) => Host.Command("tap \"" + text + "\"");

		/// <summary>A tap on the view (the clickable view holding it takes it).</summary>
		static void Tap(View view)
		{
			// Climbs to the nearest ancestor with a click listener and stops at the root if there
			// is none. For example, a tile's title TextView hands the tap to its tile.
			while (!view.HasOnClickListeners && view.Parent is View parent)
				view = parent;
			ViewHost.Tap(ActivityThread.Current, view);
			// Pumps for up to 10 s so the tap's effects, such as a new screen, are in place before
			// the caller checks.
			Host.Pump(timeoutMs: 10000);
		}

		/// <summary>
		/// Only TextViews that are shown and carry the id name count, in tree order.
		/// </summary>
		static List<TextView> Shown(string idName) => All(ActivityThread.Current.Window.DecorView).OfType<TextView>().Where(v => v.IsShown && ViewHost.IdName(v) == idName).ToList();

		[Fact]
		public void AppBarShowsTheMainCommandsAndItsMenuItemsOpenTheirScreens() => OnServedPage((main, url) =>
		{
			var appBar = (ApplicationBar)ViewHost.Find(ActivityThread.Current, "appBar");
			// The bar's icons must match the toolbar commands' icon characters one for one and in
			// the same order.
			Assert.Equal(main.ToolbarCommands.Select(c => c.IconCharacter), All(appBar).Where(v => ViewHost.IdName(v) == "ApplicationBar_ToolbarItem_Icon_TextView").Select(v => ((TextView)v).Text));

			Host.Command("key Menu");
			// The Menu key expands the bar, which puts the menu commands' texts into the dump.
			Assert.True(appBar.Expanded);
			var dump = Host.Command("dump");
			// Only visible commands must appear. Hidden ones are not checked.
			foreach (var command in main.MenuCommands.Where(c => c.Visible))
				Assert.Contains("\"" + command.Text + "\"", dump);

			// Each known item is tried only when the view model lists it as visible.
			foreach (var (title, screen) in new[] { ("Options", typeof(OptionsTabsActivity)), ("History", typeof(HistoryActivity)), ("Favourites", typeof(FavouritesActivity)) }
				.Where(t => main.MenuCommands.Any(c => c.Visible && c.Text == t.Item1)))
			{
				// The bar is reopened whenever it has collapsed, as it may after back.
				if (!appBar.Expanded)
					Host.Command("key Menu");
				TapText(title);
				Assert.IsType(screen, ActivityThread.Current);
				Host.Command("back");
				// Back must return to the main activity before the next item is tried.
				Assert.IsType<MainActivity>(ActivityThread.Current);
			}
		});
	
		[Fact]
		public void TabHeadersShowTheirPagesAndSelectTheirTabsAndTheTabMenuClosesATab() => OnServedPage((main, url) =>
		{
			List<BrowserTabHeader> Headers() => All(ActivityThread.Current.Window.DecorView).OfType<BrowserTabHeader>().Where(h => h.IsShown).ToList();
			// The menu button is looked up only inside the active tab's header.
			void TapMenuButton() => Tap(Headers().Single(h => h.Active).FindViewById(Resource.Id.header_menu_view));

			// The tab menu opens from the active tab's header; its items close the other tabs, then the tab.
			Assert.DoesNotContain("\"Close all but selected\"", Host.Command("dump"));
			TapMenuButton();
			Assert.Contains("\"Close all but selected\"", Host.Command("dump"));
			TapText("Close all but selected");
			Assert.DoesNotContain("\"Close all but selected\"", Host.Command("dump"));
			// One header remains, however many tabs the launch left open.
			Assert.Single(Headers());

			// Loads /one in the remaining tab, opens a new tab and loads /two there. The headers
			// then read "Page one" and "Page two", and the second tab is the active one.
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + url);
			Host.Command("key Enter");
			TapText(main.Commands.NewTabCommand.Text);
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + url.Replace("one", "two"));
			Host.Command("key Enter");
			Assert.Equal(new[] { "Page one", "Page two" }, Shown("header_text_view").Select(v => v.Text));
			Assert.Equal(new[] { false, true }, Headers().Select(h => h.Active));

			// Tapping a header's title selects its tab, so the selected index becomes 0 and the
			// active flags swap.
			TapText("Page one");
			Assert.Equal(0, main.SelectedBrowserViewModelIndex);
			Assert.Equal(new[] { true, false }, Headers().Select(h => h.Active));

			TapMenuButton();
			// "Close tab" closes the tab whose menu was opened, which is now the first, leaving
			// only "Page two".
			TapText("Close tab");
			Assert.DoesNotContain("\"Close tab\"", Host.Command("dump"));
			Assert.Equal(new[] { "Page two" }, Shown("header_text_view").Select(v => v.Text));

			// A tab maximum above six lets the new-tab button open a seventh tab.
			AppSettings.Instance.TabCountMaximum = 8;
			// Starting from one tab, six taps on New tab make seven tabs, which needs the maximum
			// of 8 set above.
			for (int i = 1; i < 7; i++)
				TapText(main.Commands.NewTabCommand.Text);
			Assert.Equal(7, main.BrowserViewModels.Count);
		});

		[Fact]
		public void DimmerChangesTheAppBarsAlphaAndAThemeColourReachesItsBackground() => OnServedPage((main, url) =>
		{
			var appBar = (ApplicationBar)ViewHost.Find(ActivityThread.Current, "appBar");
			// The first toggle must change alpha, and the second must restore the exact starting
			// value.
			float alpha = appBar.Alpha;
			Host.Command("key Menu");
			TapText(main.Commands.ToggleDimCommand.Text);
			Assert.NotEqual(alpha, appBar.Alpha);
			Host.Command("key Menu");
			TapText(main.Commands.ToggleDimCommand.Text);
			Assert.Equal(alpha, appBar.Alpha);

			var theme = AppSettings.Instance.Theme;
			var original = theme.AppBarBackgroundColor;
			// Picks the first offered colour that differs from the current background, so a change
			// can be seen. The original colour is put back at the end.
			var colour = theme.AppBarBackgroundColors.First(c => !c.Color.Equals(appBar.BackgroundColorValue));
			theme.AppBarBackgroundColor = colour;
			// The pump lets the theme change reach the bar before the check.
			Host.Pump();
			Assert.Equal(colour.Color, appBar.BackgroundColorValue);
			theme.AppBarBackgroundColor = original;
		});
	
		/// <summary>
		/// The page repeats one sentence 20 times, so the reading has many sentences to get through
		/// while the strip's buttons are tapped.
		/// </summary>
		[Fact]
		public void ReadAloudStripsControlsPauseAndStopAReading() => OnServedPage("<html><head><title>Story</title></head><body><p>"
			+ string.Concat(Enumerable.Repeat("The strip reads this sentence aloud. ", 20)) + "</p></body></html>", (main, url) =>
		{
			// The page hands its source to the app (the script the app runs on a loaded page; the WebView stand-in runs no script).
			var web = Host.WebViews().Single(w => w.Url == url);
			// Calls the interface by the name and method a page script would use, passing the URL
			// and then the source.
			web.CallJavascriptInterface("pageHostInternal", "ProcessSource", url, web.PageSource);
			Host.Command("key Menu");
			TapText(main.Commands.ListenToPageCommand.Text);
			AlertDialog question;
			// Reads the shared list under its lock. The last AlertDialog still showing is the
			// newest question, and there may be none, hence the ?. below.
			lock (Dialog.Showing)
				question = Dialog.Showing.OfType<AlertDialog>().LastOrDefault(d => d.IsShowing);
			question?.GetButton((int)Android.Content.DialogButtonType.Negative).PerformClick(); // no speech engine download
			Assert.True(Host.Pump(() => main.Reading), "not reading");
			var strip = ViewHost.Find(ActivityThread.Current, "mediaControllerView");
			Assert.True(strip.IsShown);
			// Each strip control is found by a content description equal to its command's text.
			// Single fails if two match.
			View Control(ICommand command) => All(strip).Single(v => v.ContentDescription == ((IUICommand)command).Text);

			Tap(Control(main.Commands.TtsPauseResumeCommand));
			// After one tap the pause/resume command is in its second state, index 1.
			Assert.Equal(1, main.Commands.TtsPauseResumeCommand.SelectedCommandIndex);
			Tap(Control(main.Commands.TtsStopCommand));
			// Stop ends the reading, and the pump waits for Reading to turn false.
			Assert.True(Host.Pump(() => !main.Reading), "still reading");
		});
	
		[Fact]
		public void LaunchpadShowsItsTilesAndANewTileOfTheCurrentPageOpensIt() => OnServedPage((main, url) =>
		{
			void ToggleLaunchpad() => TapText(main.Commands.ToggleLaunchPadCommand.Text);
			List<TileView> Tiles() => All(ActivityThread.Current.Window.DecorView).OfType<TileView>().Where(t => t.IsShown).ToList();
			string Title(TileView tile) => ((TextView)tile.FindViewById(Resource.Id.Tile_Front_Title_TextView)).Text;

			ToggleLaunchpad();
			// Tiles are built after the toggle, so the test pumps until some show.
			Assert.True(Host.Pump(() => Tiles().Any()), "no tiles shown");
			var tiles = main.LaunchpadViewModel.PagesTileRegion.Tiles;
			// The shown tile titles must match the view model's page tiles, in the same order.
			Assert.Equal(tiles.Select(t => t.Title), Tiles().Select(Title));
			Assert.All(tiles, t => Assert.Contains("\"" + t.Title + "\"", Host.Command("dump")));

			// The new-tile button opens an editor filled with the current page. Confirming it must
			// add a tile titled "Page one".
			Tap(All(ActivityThread.Current.Window.DecorView).OfType<NewTileButton>().Single(b => b.IsShown));
			Assert.Contains("\"" + url + "\"", Host.Command("dump")); // the page tile editor, with the page's address
			TapText("Dialog ok");
			Assert.True(Host.Pump(() => Tiles().Any(t => Title(t) == "Page one")), "no new tile of the page");

			// Hides the launchpad to reach the address bar and move to /two. Opening the tile
			// afterwards must then navigate back to /one.
			ToggleLaunchpad();
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + url.Replace("one", "two"));
			Host.Command("key Enter");
			Assert.Equal(url.Replace("one", "two"), main.SelectedBrowserViewModel.Uri.ToString());
			ToggleLaunchpad();
			Tap(Tiles().First(t => Title(t) == "Page one"));
			// Uri may be null while a page loads, hence the ?.
			Assert.True(Host.Pump(() => main.SelectedBrowserViewModel.Uri?.ToString() == url), "the tile's page is not open");
		});
	
		[Fact]
		public void OrientationLockButtonShowsWhenTheDeviceTurnsAndATapUnlocks() => OnServedPage((main, url) =>
		{
			// Locking makes the activity request a fixed orientation. The unlock button stays
			// hidden until the device turns.
			main.Commands.ToggleOrientationLockCommand.Execute(null);
			Host.Pump();
			Assert.NotEqual(Android.Content.PM.ScreenOrientation.Unspecified, ActivityThread.Current.RequestedOrientation);
			var button = ViewHost.Find(ActivityThread.Current, "multipleFormFactorOrientationLock");
			Assert.False(button.IsShown);

			// The device turns: its accelerometer reports gravity along another axis.
			var accelerometer = (Calcium.Device.Sensors.Accelerometer)Dependency.Resolve<Calcium.Device.Sensors.IAccelerometer>();
			// Tries gravity along x and then along y, so whichever axis differs from the locked
			// orientation makes the button show. Each try waits up to 1 s, and the loop stops at
			// the first success.
			foreach (var (x, y) in new[] { (1f, 0f), (0f, 1f) })
			{
				accelerometer.Report(x, y, 0);
				if (Host.Pump(() => button.IsShown, 1000))
					break;
			}
			Assert.Contains("\"Unlock\"", Host.Command("dump"));

			TapText("Unlock");
			// Unlocking sets the requested orientation back to Unspecified.
			Assert.Equal(Android.Content.PM.ScreenOrientation.Unspecified, ActivityThread.Current.RequestedOrientation);
		});
	
		[Fact]
		public void PagerTakesSwipesOnlyWhenTheySwitchTabsAndTellsOfASwipePastTheFirstPage() => OnServedPage((main, url) =>
		{
			var pager = (ViewPagerEx)ViewHost.Find(ActivityThread.Current, "tabWebViewsContainer");
			// Records every SwipeOut direction, so the test can check both that none fire and that
			// exactly one does.
			var swipeOuts = new List<Lanrabex.Browser.UI.SwipeDirection>();
			pager.SwipeOut += (sender, e) => swipeOuts.Add(e.SwipeDirection);
			void SwipeRight()
			{
				// Down at x 100, Move to 200 and Up at 300, all at y 300 and stamped with one
				// time, make a rightward swipe of 200 px.
				long t = Android.OS.SystemClock.UptimeMillis();
				foreach (var (action, x) in new[] { (MotionEventActions.Down, 100f), (MotionEventActions.Move, 200f), (MotionEventActions.Up, 300f) })
					pager.DispatchTouchEvent(MotionEvent.Obtain(t, t, action, x, 300, 0));
			}

			// The main screen's pager leaves swipes to the pages.
			pager.CurrentItem = 0;
			// With tab switching off, the pager raises nothing even on the first page.
			SwipeRight();
			Assert.Empty(swipeOuts);

			// With tab switching on, the same swipe on the first page has no tab before it, so the
			// pager raises one Right SwipeOut.
			pager.SwipeSwitchesTabs = true;
			SwipeRight();
			Assert.Equal(new[] { Lanrabex.Browser.UI.SwipeDirection.Right }, swipeOuts);
		});
	}
}
