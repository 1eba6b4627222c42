/*
 * Runs browsing features through the launched app against pages served locally by
 * EnterpriseAppTests.Serve. OnServedPage launches on root + "one", closes every other tab, pumps
 * pending work and hands the MainViewModel and the root URL to the test. Quit and server stop
 * always follow in finally. Tests act through typed Host commands or by executing view model
 * commands directly, calling Host.Pump after each so that queued work finishes before an assert.
 * Answer and Views help tests work dialogs and find views in the tree.
 */
using System;
using System.Linq;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Browsing jobs through the started app: the user's commands on a served page.</summary>
	[Collection("Device")]
	public class BrowsingJobTests
	{
		/// <summary>
		/// name defaults to the calling test's name through CallerMemberName and is passed with the
		/// delegate to Fresh.Elsewhere. The lambda-based tests rely on that, since they cannot pass
		/// this.
		/// </summary>
		static void OnServedPage(Action<MainViewModel, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string root = "http://localhost:" + port + "/";
			Host.Launch(root + "one");
			try
			{
				// The view model is resolved after launch, so it belongs to the running app.
				var main = (MainViewModel)Dependency.Resolve<IMainViewModel>();
				main.Commands.CloseAllButSelectedTabCommand.Execute(null); // tabs restored from earlier launches in this process
				Host.Pump();
				test(main, root);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		/// <summary>Taps a button of the dialog shown last, as the user would.</summary>
		static void Answer(Android.Content.DialogButtonType button)
		{
			// The shared Showing collection is read under its own lock. The newest AlertDialog is
			// the last one in it.
			Android.App.AlertDialog dialog;
			lock (Android.App.Dialog.Showing)
				dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Last();
			dialog.GetButton((int)button).PerformClick();
			// Pumping after the click lets the button's handlers finish before the caller asserts.
			Host.Pump();
		}

		/// <summary>
		/// Returns null while no tab is selected or it has no Uri.
		/// </summary>
		static string Url(MainViewModel main) => main.SelectedBrowserViewModel?.Uri?.ToString();

		[Fact]
		public void BackForwardAndHomeMoveTheSelectedTab() => OnServedPage((main, root) =>
		{
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + root + "two");
			Host.Command("key Enter");
			Assert.Equal(root + "two", Url(main));

			Host.Command("back"); // the device's back key
			Assert.Equal(root + "one", Url(main));
			main.Commands.NavigateForwardCommand.Execute(null);
			Host.Pump();
			Assert.Equal(root + "two", Url(main));

			// The home page is set just before NavigateHome, so the command must read the setting
			// at run time.
			AppSettings.Instance.HomePageUrl = root + "home";
			main.Commands.NavigateHomeCommand.Execute(null);
			Host.Pump();
			Assert.Equal(root + "home", Url(main));
		});

		[Fact]
		public void SettingsUrlTypedInTheAddressBarSetsTheSetting() => OnServedPage((main, root) =>
		{
			Assert.False(AppSettings.Instance.YTBackgroundEnabled);
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText browser://settings?ytbackground=true");
			Host.Command("key Enter");
			Assert.True(AppSettings.Instance.YTBackgroundEnabled);
			// The settings URL changes the setting without navigating, so the tab stays on "one".
			Assert.Equal(root + "one", Url(main));
		});
	
		[Fact]
		public void DesktopModeIsToggledForTheSelectedTabOnly() => OnServedPage((main, root) =>
		{
			var tab = main.SelectedBrowserViewModel;
			main.Commands.ToggleDesktopModeCommand.Execute(null);
			Host.Pump();
			Assert.True(main.SelectedBrowserDesktopModeEnabled);
			Assert.Equal(root + "one", Url(main));

			main.Commands.NewTabCommand.Execute(null);
			Host.Pump();
			// The new tab must start with desktop mode off while the earlier tab keeps it on.
			Assert.NotSame(tab, main.SelectedBrowserViewModel);
			Assert.False(main.SelectedBrowserDesktopModeEnabled);
			Assert.True(tab.DesktopModeEnabled);
		});

		[Fact]
		public void PrivateBrowsingWritesNoHistory() => OnServedPage((main, root) =>
		{
			main.Commands.TogglePrivateBrowsingCommand.Execute(null);
			Host.Pump();
			Answer(Android.Content.DialogButtonType.Negative); // keep the tabs open
			Answer(Android.Content.DialogButtonType.Positive); // the private browsing message
			Assert.True(AppSettings.Instance.PrivateBrowsingEnabled);

			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + root + "secret");
			Host.Command("key Enter");
			Assert.Equal(root + "secret", Url(main));
			// History is queried for the last five minutes; private browsing must have written no
			// entry.
			Assert.Empty(Dependency.Resolve<IBrowserDatabase>().SelectHistoryItemsAsync(root + "secret", DateTime.UtcNow.AddMinutes(-5)).Result);

			main.Commands.TogglePrivateBrowsingCommand.Execute(null); // settings outlive a launch in this process
			Host.Pump();
			Answer(Android.Content.DialogButtonType.Negative);
			Assert.False(AppSettings.Instance.PrivateBrowsingEnabled);
		});

		[Fact]
		public void KnownAdHostIsBlockedWhileThePageLoads()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Ads</title><script src=\"http://ads.2mdn.net/a.js\"></script></head><body><script src=\"/app.js\"></script></body></html>");
			Host.Launch("http://localhost:" + port + "/ads");
			try
			{
				// Requests holds (url, blocked) pairs and is read under its lock. The ad host's
				// script must be recorded as blocked and the page's own script as not blocked.
				var page = Assert.Single(Host.WebViews(), w => w.Title == "Ads");
				lock (page.Requests)
				{
					Assert.Contains(("http://ads.2mdn.net/a.js", true), page.Requests);
					Assert.Contains(("http://localhost:" + port + "/app.js", false), page.Requests);
				}
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	
		[Fact]
		public void TypedTextSuggestsAVisitedPageThatATapOpens() => OnServedPage((main, root) =>
		{
			foreach (var page in new[] { "two", "three" })
			{
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText " + root + page);
				Host.Command("key Enter");
			}
			Host.Command("key Menu");
			Host.Command("tap AddressBar_EditText");
			Host.Command("text AddressBar_EditText Page tw");
			// Pump with a condition returns once suggestions have arrived.
			Host.Pump(() => main.AddressBarController.SearchSuggestions.Any());
			Assert.Contains(main.AddressBarController.SearchSuggestions, r => r is HistorySuggestion && r.Url == root + "two");
			// The suggestion list shows in the tile grid, which must be visible. The row with text
			// "Page two" is found by walking its view tree.
			var view = Android.App.ActivityThread.Current.FindViewById(Lanrabex.Browser.Resource.Id.tileGrid);
			Assert.Equal(Android.Views.ViewStates.Visible, view.Visibility);
			var row = Views(view).OfType<Android.Widget.TextView>().First(t => t.Text == "Page two");
			row.PerformClick(); // the user taps the suggestion
			Host.Pump();
			Assert.Equal(root + "two", Url(main));
		});

		[Fact]
		public void FindOnPageSearchesTheTextTheUserTypes() => OnServedPage((main, root) =>
		{
			var page = Assert.Single(Host.WebViews(), w => w.Url == root + "one");
			int matches = -1;
			// matches stays -1 until the WebView reports a find result.
			page.FindResultReceived += (s, e) => matches = e.NumberOfMatches;

			main.Commands.FindOnPageCommand.Execute(null);
			Host.Pump();
			Android.App.AlertDialog dialog;
			lock (Android.App.Dialog.Showing)
				dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Last();
			// The find dialog has a single EditText. "HI" is typed there, and Positive starts the
			// search, which must report one match.
			Views(dialog.Window.DecorView).OfType<Android.Widget.EditText>().Single().Text = "HI";
			Answer(Android.Content.DialogButtonType.Positive);
			Assert.Equal(1, matches);
		});

		[Fact]
		public void MarketAndIntentLinksGoToTheStoreAndAPopUpOpensInANewTab() => OnServedPage((main, root) =>
		{
			var page = Assert.Single(Host.WebViews(), w => w.Url == root + "one");
			// External intents are cleared first, so only this test's links are compared.
			Android.App.ActivityThread.ExternalIntents.Clear();
			// FollowLink returning false means the WebView does not load the link. Each link
			// becomes a view intent for a store details page, the intent link by its package, and
			// the page URL stays on "one".
			Assert.False(page.FollowLink("market://details?id=com.example.app"));
			Assert.False(page.FollowLink("intent://scan/#Intent;scheme=zxing;package=com.example.scanner;end"));
			Host.Pump();
			Assert.Equal(new[] { "market://details?id=com.example.app", "market://details?id=com.example.scanner" },
				Android.App.ActivityThread.ExternalIntents.Where(i => i.Action == Android.Content.Intent.ActionView).Select(i => i.Data.ToString()));
			Assert.Equal(root + "one", page.Url);

			int tabs = main.BrowserViewModels.Count;
			// An anchor hit-test result gives OpenWindow the popup's URL, which must open in a new
			// tab that becomes the selected one.
			page.SetHitTestResult(Android.Webkit.HitTestResult.SrcAnchorType, root + "popup");
			page.OpenWindow(null);
			Host.Pump();
			Assert.Equal(tabs + 1, main.BrowserViewModels.Count);
			Assert.Equal(root + "popup", Url(main));
		});

		[Fact]
		public void ImagesOffReloadsTheTabWithoutItsImages()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Pics</title></head><body><img src=\"/pic.png\"></body></html>");
			string url = "http://localhost:" + port + "/pics";
			Host.Launch(url);
			try
			{
				var main = (MainViewModel)Dependency.Resolve<IMainViewModel>();
				var page = Assert.Single(Host.WebViews(), w => w.Url == url);
				// Requests are cleared so the reload after the toggle is the only thing seen. It
				// must ask for the page URL alone, without /pic.png.
				lock (page.Requests) page.Requests.Clear();
				main.Commands.ToggleShowImagesOnWebPagesCommand.Execute(null);
				Host.Pump();
				Assert.False(main.SelectedBrowserViewModel.ShowImagesOnWebPages);
				lock (page.Requests)
					Assert.Equal(new[] { url }, page.Requests.Select(r => r.Url));
				main.Commands.ToggleShowImagesOnWebPagesCommand.Execute(null); // the host's preference outlives a launch in this process
				Host.Pump();
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void TextSizeOptionZoomsTheOpenTab() => OnServedPage((main, root) =>
		{
			// A stored text size of 1.5 must reach the open tab as a TextZoom of 150.
			Dependency.Resolve<Calcium.Services.ISettingsService>().SetSetting("WebPageTextSize", 1.5);
			Host.Pump();
			Assert.Equal(150, Assert.Single(Host.WebViews(), w => w.Url == root + "one").Settings.TextZoom);
		});

		[Fact]
		public void ExportCommandUrlSavesTheConfigurationToTheChosenFolder() => OnServedPage((main, root) =>
		{
			string folder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText browser://commands/export-config");
			Host.Command("key Enter");
			Answer(Android.Content.DialogButtonType.Positive); // the folder shown
			// Pump with a condition reports true once a Config-* file appears in the folder.
			Assert.True(Host.Pump(() => System.IO.Directory.GetFiles(folder, "Config-*").Any()));
			Assert.Equal(root + "one", Url(main));
		});

		[Fact]
		public void RefreshReloadsThePageAndStopEndsALoadThatHangs() => OnServedPage((main, root) =>
		{
			var page = Assert.Single(Host.WebViews(), w => w.Url == root + "one");
			// After clearing, the refresh must issue an unblocked request for the same page.
			lock (page.Requests) page.Requests.Clear();
			main.Commands.RefreshCommand.Execute(null);
			Host.Pump();
			lock (page.Requests) Assert.Contains((root + "one", false), page.Requests);

			// Port 0 gives a free port. The listener accepts the connection and never answers, so
			// the load stays pending.
			var hang = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0); // accepts and never answers
			hang.Start();
			try
			{
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText http://localhost:" + ((System.Net.IPEndPoint)hang.LocalEndpoint).Port + "/");
				main.Commands.SubmitUrlCommand.Execute(null);
				// The pump is limited to 1500 ms because the hanging load never finishes; the page
				// and the tab must both still report loading.
				Host.Pump(timeoutMs: 1500);
				Assert.True(page.IsLoading);
				Assert.True(main.SelectedBrowserViewModel.Loading);
				main.Commands.StopCommand.Execute(null);
				// After StopCommand, Pump must return true within 5000 ms, and the tab must no
				// longer report Loading.
				Assert.True(Host.Pump(timeoutMs: 5000));
				Assert.False(main.SelectedBrowserViewModel.Loading);
			}
			finally { hang.Stop(); }
		});

		/// <summary>
		/// Yields the view and then all its descendants depth first, each parent before its
		/// children.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Android.Views.View> Views(Android.Views.View v) =>
			new[] { v }.Concat(v is Android.Views.ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Views(g.GetChildAt(i))) : new Android.Views.View[0]);
	}
}
