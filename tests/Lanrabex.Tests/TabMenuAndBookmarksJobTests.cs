/*
 * Exercises the tab menu, the Favourites screen and Menu customization through typed Host
 * commands. Results are read from files the app writes under a per-test data folder, from intents
 * recorded in ActivityThread.ExternalIntents, or from screen dumps. Most tests go through
 * OnServedPage, which starts a local server, launches on a new data folder past the first-run
 * screens, hands the test the server root and that folder, and quits in a finally block. The
 * bookmarks test instead runs two static methods through Fresh.Run on one shared folder, so the
 * second launch reads what the first one wrote.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The tab menu's save page, open in external browser and video download, the Bookmarks screen's bar and the way back
	/// from Menu customization, through the started app's typed input.</summary>
	[Collection("Device")]
	public class TabMenuAndBookmarksJobTests
	{
		/// <summary>
		/// A new GUID in "N" format (32 hex digits, no dashes) gives each call its own folder, so
		/// no test sees another test's files.
		/// </summary>
		static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "android-host", "tabmenu-" + Guid.NewGuid().ToString("N"));

		/// <summary>Launches on the data folder with the homepage's one tab, passing the welcome and what's-new screens.</summary>
		static void Launch(string data)
		{
			Host.Launch(null, data);
			var screen = Host.Command("dump");
			// Both checks read the one dump taken before any tap, so each screen is passed only if
			// it was already in that dump.
			if (screen.Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
			if (screen.Contains("New in this version"))
				Host.Command("tap \"Dialog ok\"");
		}

		/// <summary>
		/// CallerMemberName fills name with the calling test's name for Fresh.Elsewhere. The
		/// server's using ends only after the finally block has sent quit.
		/// </summary>
		static void OnServedPage(Action<string, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string data = NewDataFolder();
			Launch(data);
			try
			{
				test("http://localhost:" + port + "/", data);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>
		/// Navigates the current tab: Menu, type the URL into AddressBar_EditText, then Enter.
		/// </summary>
		static void Open(string url)
		{
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + url);
			Host.Command("key Enter");
		}

		/// <summary>
		/// Opens the tab menu through header_menu_view, then taps the item by its visible text.
		/// </summary>
		static void TabMenu(string item)
		{
			Host.Command("tap header_menu_view");
			Host.Command("tap \"" + item + "\"");
		}

		[Fact]
		public void TabMenuSavesThePageUnderTheTypedName() => OnServedPage((root, data) =>
		{
			Open(root + "one");
			TabMenu("Save page");
			Host.Command("text \"Name\" EditText Kept");
			Host.Command("tap \"Dialog ok\"");
			// The typed name becomes the file name under files/SavedPages, and the file must hold
			// the served page's title.
			Assert.Contains("<title>Page one</title>", File.ReadAllText(Path.Combine(data, "files", "SavedPages", "Kept.html")));
		});

		[Fact]
		public void TabMenuOpensThePageInTheExternalBrowser() => OnServedPage((root, data) =>
		{
			Open(root + "one");
			TabMenu("Open in External Browser");
			// The list is read under its own lock. It must hold an ACTION_VIEW intent whose data
			// is exactly the opened page's URL.
			lock (ActivityThread.ExternalIntents)
				Assert.Contains(ActivityThread.ExternalIntents, i => i.Action == Android.Content.Intent.ActionView && i.Data?.ToString() == root + "one");
		});

		/// <summary>No machine here reaches YouTube: the resolver's first request fails, and the app logs it.</summary>
		[Fact]
		public void TabMenuVideoDownloadRunsToTheResolversNetworkCall() => OnServedPage((root, data) =>
		{
			const string watch = "https://www.youtube.com/watch?v=dQw4w9WgXcQ";
			Open(watch);
			TabMenu("Download yt video");
			using var db = new SQLite.SQLiteConnection(Path.Combine(data, "files", "Browser.sqlite"));
			string logged = null;
			// The log message is the fixed text joined straight to the watch URL, with no
			// separator. The Pump result is not asserted, so on timeout logged stays null and the
			// Contains checks below fail.
			Host.Pump(() => (logged = db.ExecuteScalar<string>("SELECT ExceptionInfo FROM AppLogEntry WHERE Message = ?", "Unable to download video." + watch)) != null);
			Assert.Contains("HttpRequestException", logged);
			Assert.Contains("YTExtractor.DownloadUrlResolver.GetDownloadUrlsAsync", logged);
		});

		/// <summary>The downloads view model's commands on a finished download: save to copies it under Documents, share offers it to other apps.</summary>
		[Fact]
		public void DownloadsSaveFileToAndShareFileCommandsRun() => OnServedPage((root, data) =>
		{
			// The finished download is a real file in the test's data folder, so its contents can
			// be compared after the copy.
			string file = Path.Combine(data, "report.txt");
			File.WriteAllText(file, "kept");
			var download = new Lanrabex.Browser.Services.TransferInfo { FileName = "report.txt", Path = file, DownloadComplete = true, Id = "1" };
			var downloads = new Lanrabex.Browser.Views.DownloadsViewModel();
			downloads.SaveFileToCommand.Execute(download);
			string documents = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments).Path;
			// Save to copies the file into an app-named folder under the public Documents
			// directory, keeping its file name and text.
			Assert.Equal("kept", File.ReadAllText(Path.Combine(documents, "SurfyBrowser", "report.txt")));

			downloads.ShareFileCommand.Execute(download);
			lock (ActivityThread.ExternalIntents)
				Assert.Contains(ActivityThread.ExternalIntents, i => i.Action == Android.Content.Intent.ActionChooser
					&& i.GetParcelableExtra(Android.Content.Intent.ExtraIntent) is Android.Content.Intent send && send.Action == Android.Content.Intent.ActionSend
					&& send.GetParcelableExtra(Android.Content.Intent.ExtraStream)?.ToString() == "file://" + file);
		});

		[Fact]
		public void BookmarksBarAddsAFolderMovesDeletesUndoesAndSortsKeptAfterARelaunch()
		{
			using var server = EnterpriseAppTests.Serve(out int port);
			string root = "http://localhost:" + port + "/", data = NewDataFolder();
			// Both runs share one data folder and one server: ManageBookmarks edits and quits,
			// then BookmarksAreKept launches again on the same files.
			Fresh.Run(GetType(), nameof(ManageBookmarks), root, data);
			Fresh.Run(GetType(), nameof(BookmarksAreKept), data);
		}

		static void ManageBookmarks(string root, string data)
		{
			Launch(data);
			// The pages are added out of title order, so the later sort by title has something to
			// reorder.
			foreach (var page in new[] { "two", "three", "one" })
			{
				Open(root + page);
				TabMenu("Add to favourites");
				Host.Command("tap \"Dialog ok\"");
			}
			// Rereads Bookmarks.xml on every call, so each check sees the file as the last action
			// left it.
			string Bookmarks() => File.ReadAllText(Path.Combine(data, "files", "Bookmarks.xml"));
			Host.Command("key Menu");
			Host.Command("tap \"Favourites\"");
			Host.Command("tap \"Add folder\"");
			Host.Command("text \"Folder name\" EditText Work");
			Host.Command("tap \"Dialog ok\"");

			// A long press opens the item's menu, and Edit then moves Page three into the Work
			// folder.
			Host.Command("hold \"Page three\"");
			Host.Command("tap \"Edit\"");
			Host.Command("tap FavouriteEditor_Folder_BindableSpinner");
			Host.Command("tap \"Work\"");
			Host.Command("tap \"Dialog ok\"");
			// No Edit button in the dump means the item menu and the editor are both closed.
			Assert.DoesNotContain("Button \"Edit\"", Host.Command("dump"));

			Host.Command("tap \"Select items\"");
			Host.Command("tap \"Page one\" CheckBox");
			Host.Command("tap \"Delete\"");
			// The delete is already written to Bookmarks.xml, and Undo writes the favourite back.
			Assert.DoesNotContain("Page one", Bookmarks());
			Host.Command("tap \"Undo\"");
			Assert.Contains("Page one", Bookmarks());

			Host.Command("tap \"Sort by\"");
			Host.Command("tap \"Title\"");
			var screen = Host.Command("dump");
			// With a lower bound of 0, the range check needs "Page one" to be present and to come
			// no later than "Page two" in the dump.
			Assert.InRange(screen.IndexOf("\"Page one\""), 0, screen.IndexOf("\"Page two\""));
			Host.Command("quit");
		}

		static void BookmarksAreKept(string data)
		{
			Launch(data);
			Host.Command("key Menu");
			Host.Command("tap \"Favourites\"");
			var screen = Host.Command("dump");
			Assert.Contains("\"Page one\"", screen);
			Assert.Contains("\"Page two\"", screen);
			Assert.Contains("\"Work\"", screen);
			// The saved XML must have Page three as the first favourite inside the Work folder,
			// whatever its Id is.
			Assert.Matches("<Folder Title=\"Work\">\\s*<Favourite>\\s*<Id>[^<]*</Id>\\s*<Title>Page three</Title>", File.ReadAllText(Path.Combine(data, "files", "Bookmarks.xml")));
			Host.Command("quit");
		}

		/// <summary>The rows of a collapsed folder are not shown, so a long press below it edits the favourite that was held.</summary>
		[Fact]
		public void FavouritesEditsTheHeldFavouriteBelowACollapsedFolder() => OnServedPage((root, data) =>
		{
			// Two favourites are added and Page two is moved into Work, so Work has a favourite to
			// show or hide.
			foreach (var page in new[] { "one", "two" })
			{
				Open(root + page);
				TabMenu("Add to favourites");
				Host.Command("tap \"Dialog ok\"");
			}
			Host.Command("key Menu");
			Host.Command("tap \"Favourites\"");
			Host.Command("tap \"Add folder\"");
			Host.Command("text \"Folder name\" EditText Work");
			Host.Command("tap \"Dialog ok\"");
			Host.Command("hold \"Page two\"");
			Host.Command("tap \"Edit\"");
			Host.Command("tap FavouriteEditor_Folder_BindableSpinner");
			Host.Command("tap \"Work\"");
			Host.Command("tap \"Dialog ok\"");

			// After Work is tapped, holding "Page two" must open the editor for Page two itself,
			// as its name field in the dump shows.
			Host.Command("tap \"Favourites\"");
			Host.Command("tap \"Work\"");
			Host.Command("hold \"Page two\"");
			Host.Command("tap \"Edit\"");
			Assert.Contains("EditText #FavouriteEditor_NameLabel_EditText \"Page two\"", Host.Command("dump"));
		});

		[Fact]
		public void BackFromMenuCustomizationReturnsToOptions() => OnServedPage((root, data) =>
		{
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("tap \"Menu customization\"");
			// The TabDropDownMenu list must offer the three tab menu items the other tests use.
			Host.Command("tap \"TabDropDownMenu\"");
			var screen = Host.Command("dump");
			foreach (var item in new[] { "Save page", "Open in External Browser", "Download yt video" })
				Assert.Contains("\"" + item + "\"", screen);
			// Two back presses must land on the Options screen, shown by its Menu customization
			// button, without leaving it.
			Host.Command("back");
			Host.Command("back");
			Assert.Contains("Button \"Menu customization\"", Host.Command("dump"));
		});
	}
}
