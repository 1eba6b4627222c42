/*
 * Drives the bookmarks, history, about and log, tab, save page, options, voice command, menu
 * customization and script item screens of the started app. Each test runs either on a served /one
 * page or, for bookmarks, in two launches that share one data folder. The helpers launch the app,
 * skip the welcome screen, and always quit afterwards. Every input helper first calls Root, which
 * gets past the unlicensed nag screen, so a tap or a dump never lands on that window. Screen state
 * is read as text from "dump", and some steps run view-model commands directly and then pump.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The bookmarks, history, menu customization, script items, about and log screens, undo close tab, save page and voice commands through the started app.</summary>
	[Collection("Device")]
	public class ScreenJobTests
	{
		/// <summary>
		/// Casts the resolved main view model to MainViewModel to reach Commands,
		/// SelectedBrowserViewModel and ProcessQueryString.
		/// </summary>
		static MainViewModel Main => (MainViewModel)Dependency.Resolve<IMainViewModel>();

		/// <summary>
		/// The compiler fills in the calling test's name. When Fresh.Elsewhere returns true nothing
		/// runs here; otherwise the test runs on the /one page of a local server, with no data
		/// folder.
		/// </summary>
		static void OnServedPage(Action<string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			OnPage("http://localhost:" + port + "/one", null, test);
		}

		static void OnPage(string url, string dataFolder, Action<string> test)
		{
			// Quitting in finally means the next launch never finds this app still running, even
			// after a failed assert.
			Host.Launch(url, dataFolder);
			try
			{
				// The welcome screen appears only on some launches, so it is skipped only when the
				// dump shows its button.
				if (Host.Command("dump").Contains("#Welcome_SkipButton"))
					Host.Command("tap Welcome_SkipButton");
				test(url);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>
		/// Searches depth first in child order and returns the first view of type T that passes
		/// match. The root itself counts, a null match accepts any T, and null comes back when
		/// nothing fits.
		/// </summary>
		static T Find<T>(View root, Func<T, bool> match = null) where T : View
		{
			if (root is T t && (match?.Invoke(t) ?? true)) return t;
			return root is ViewGroup g ? Enumerable.Range(0, g.ChildCount).Select(i => Find(g.GetChildAt(i), match)).FirstOrDefault(x => x != null) : null;
		}

		/// <summary>The window input goes to (the newest dialog over the activity, else the activity's own); the nag screen of the
		/// unlicensed app, which may come up over any screen, is passed as the user would.</summary>
		static View Root()
		{
			if (ViewHost.Find(ViewHost.TopWindow(ActivityThread.Current), "nagMessage") != null)
				Host.Command("tap continueButton");
			// The top window is read again, because tapping continue closes the nag screen's
			// window.
			return ViewHost.TopWindow(ActivityThread.Current);
		}

		static string Dump() { Root(); return Host.Command("dump"); }

		/// <summary>
		/// Text that ViewHost.IdOf resolves to an id is passed bare, and anything else is quoted as
		/// visible text, so "Work" becomes a tap on "\"Work\"".
		/// </summary>
		static string Quoted(string idOrText) => ViewHost.IdOf(idOrText) != 0 ? idOrText : "\"" + idOrText + "\"";
		static void Tap(string idOrText) { Root(); Host.Command("tap " + Quoted(idOrText)); }
		static void Hold(string text) { Root(); Host.Command("hold \"" + text + "\""); }
		static void Type(string id, string text) { Root(); Host.Command("text " + id + " " + text); }

		/// <summary>Types into the text box of a question (it has no id): it takes the focus, and what is typed replaces its text.</summary>
		static void Answer(string text)
		{
			ViewHost.Type(Find<EditText>(Root()), text);
			Tap("Dialog ok");
		}

		/// <summary>
		/// After the command runs, the pump lets the bookmark editor appear before its name box is
		/// typed into.
		/// </summary>
		static void AddBookmark(string title)
		{
			Main.Commands.AddToFavouritesCommand.Execute(null);
			Host.Pump();
			Type("FavouriteEditor_NameLabel_EditText", title);
			Tap("Dialog ok");
		}

		[Fact]
		public void BookmarksAddedEditedMovedDeletedAndUndoneSurviveARelaunch()
		{
			using var server = EnterpriseAppTests.Serve(out int port);
			// The GUID folder keeps these bookmarks apart from other tests, and both launches
			// share it, so the second launch sees what the first saved.
			string url = "http://localhost:" + port + "/one", data = Path.Combine(Path.GetTempPath(), "android-host", "bookmarks-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(ManageBookmarks), url, data);
			Fresh.Run(GetType(), nameof(BookmarksAreListed), url, data);
		}

		static void ManageBookmarks(string url, string data) => OnPage(url, data, url =>
		{
			AddBookmark("First mark");
			Host.Command("key Menu");
			// A second page is visited so that the two bookmarks have different addresses.
			Host.Command("text AddressBar_EditText " + url.Replace("/one", "/two"));
			Host.Command("key Enter");
			AddBookmark("Second mark");
			Main.Commands.ShowFavouritesCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"First mark\"", Dump());
			Assert.Contains("\"Second mark\"", Dump());

			Hold("First mark");
			Tap(AppResources.Global_Phrase_Edit);
			Type("FavouriteEditor_NameLabel_EditText", "First edited");
			Tap("Dialog ok");
			Assert.Contains("\"First edited\"", Dump());

			// At this point the current activity is the favourites screen, and its view model
			// carries the folder, selection, delete and undo commands.
			var favourites = (FavouritesViewModel)((ActivityBase)ActivityThread.Current).ViewModel;
			favourites.AddFolderCommand.Execute(null);
			Host.Pump();
			Answer("Work");
			Hold("Second mark");
			Tap(AppResources.Global_Phrase_Edit);
			Tap("FavouriteEditor_Folder_BindableSpinner");
			Tap("Work");
			Tap("Dialog ok");
			// After the move, the list may already show the Work folder's contents; if "Second
			// mark" is not visible, the folder is opened.
			if (!Dump().Contains("\"Second mark\""))
				Tap("Work");
			// "Second mark" must come after "Work" in the dump; for example, Work at index 120 and
			// the bookmark at 300 passes, while a missing bookmark (-1) fails.
			Assert.InRange(Dump().IndexOf("\"Second mark\""), Dump().IndexOf("\"Work\""), int.MaxValue);

			favourites.EnterBookmarkSelectionModeCommand.Execute(null);
			Host.Pump();
			// The row's checkbox is found under the grandparent of the text view that shows the
			// title.
			ViewHost.Tap(ActivityThread.Current, Find<CheckBox>((View)ViewHost.FindText(Root(), "First edited").Parent.Parent));
			Host.Pump();
			favourites.DeleteSelectedBookmarksCommand.Execute(null);
			Host.Pump();
			Assert.DoesNotContain("\"First edited\"", Dump());
			favourites.UndoCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"First edited\"", Dump());
		});

		/// <summary>
		/// Second launch on the same data: the rename, the move into Work and the undone delete
		/// must all have been kept.
		/// </summary>
		static void BookmarksAreListed(string url, string data) => OnPage(url, data, url =>
		{
			Main.Commands.ShowFavouritesCommand.Execute(null);
			Host.Pump();
			if (!Dump().Contains("\"Second mark\""))
				Tap("Work");
			var dump = Dump();
			Assert.Contains("\"First edited\"", dump);
			Assert.DoesNotContain("\"First mark\"", dump);
			Assert.InRange(dump.IndexOf("\"Second mark\""), dump.IndexOf("\"Work\""), int.MaxValue);
		});

		[Fact]
		public void HistoryScreenListsTheVisitedPagesAndASearchNarrowsThem() => OnServedPage(url =>
		{
			// Pages typed in the address bar (the launch page's row depends on what earlier launches in the test process left).
			foreach (var page in new[] { "/two", "/three" })
			{
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText " + url.Replace("/one", page));
				Host.Command("key Enter");
			}
			// Only the two typed pages are checked, because the row for the launch page is not
			// predictable.
			Main.Commands.ShowHistoryCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"Page two\"", Dump());
			Assert.Contains("\"Page three\"", Dump());

			// Typing into the search box must narrow the list down to the matching page.
			Host.Command("text HistorySearchEditText three");
			Assert.Contains("\"Page three\"", Dump());
			Assert.DoesNotContain("\"Page two\"", Dump());
		});


		[Fact]
		public void AboutScreenShowsTheVersionAndItsLogViewerListsAndClearsTheLog() => OnServedPage(url =>
		{
			// A fatal entry is logged so that the log viewer has a known line to show and then
			// clear.
			Dependency.Resolve<Calcium.Logging.ILog>().Fatal("Screen test entry");
			Main.Commands.AboutCommand.Execute(null);
			Host.Pump();
			// The shown version must equal the Version of the AboutView's view model.
			Assert.Contains("\"" + ((AboutViewModel)Find<AboutView>(Root()).DataContext).Version + "\"", Dump());
			Assert.Contains("Version: ", Dump());

			Tap(AppResources.About_ViewLog);
			var now = DateTime.UtcNow;
			// The viewer asks for a code: the UTC day, the month and a two-digit year, joined and
			// reversed, so day 7, month 11 and year digits 25 give 71125, answered as 52117.
			Answer(new string(($"{now.Day}{now.Month}{now.Year % 100:00}").Reverse().ToArray()));
			Assert.Contains("\"Screen test entry\"", Dump());
			Tap(AppResources.LogView_ClearLogMenuItem);
			Assert.DoesNotContain("\"Screen test entry\"", Dump());
			Host.Command("back");
			Tap("Dialog ok");
		});

		[Fact]
		public void UndoCloseTabReopensTheLastClosedTab() => OnServedPage(url =>
		{
			foreach (var page in new[] { "/two", "/three" })
			{
				// Each page opens in a new tab, waits until it is the selected tab, and is then
				// closed, so /three is the last tab closed.
				Host.Command("open " + url.Replace("/one", page));
				Host.Pump(() => Main.SelectedBrowserViewModel?.Uri?.AbsolutePath == page);
				Main.Commands.CloseTabCommand.Execute(Main.SelectedBrowserViewModel);
				Host.Pump();
			}
			Main.Commands.UndoCloseTabCommand.Execute(null);
			// Only the last closed tab comes back; /two must stay closed.
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url.Replace("/one", "/three"))), "the last closed tab is not open");
			Assert.DoesNotContain(Host.WebViews(), w => w.Url == url.Replace("/one", "/two"));
		});

		[Fact]
		public void SavedPagesFileHoldsThePage() => OnServedPage(url =>
		{
			Main.Commands.SavePageCommand.Execute(null);
			Host.Pump();
			// The name given in the prompt becomes the file name, Saved one.html, under SavedPages
			// in the local folder.
			Answer("Saved one");
			var file = Path.Combine(global::Windows.Storage.ApplicationData.Current.LocalFolderPath, "SavedPages", "Saved one.html");
			Assert.True(Host.Pump(() => File.Exists(file)), "no saved page");
			Assert.Contains("<title>Page one</title>", File.ReadAllText(file));
			Assert.Contains("hi", File.ReadAllText(file));
		});

		[Fact]
		public void OptionsCloseTabGestureRowOpensItsChoicesAndAppearanceRowShowsTheTheme() => OnServedPage(url =>
		{
			Main.Commands.ShowOptionsCommand.Execute(null);
			Host.Pump();
			// The dump puts the Appearance row's label, a newline, 14 spaces and then the current
			// theme's TextView one after another.
			Assert.Contains(AppResources.OptionCategories_Appearance + "\"\n" + new string(' ', 14) + "TextView \"" + AppSettings.Instance.Theme.ThemeType + "\"", Dump());

			var spinner = Find<Calcium.UI.Elements.BindableSpinner>((View)ViewHost.FindText(Root(), AppResources.Options_CloseTabGesture_Title).Parent);
			// The closed spinner shows one visible child; open, it shows one child per
			// CloseTabGesture value.
			int Shown() => Enumerable.Range(0, spinner.ChildCount).Count(i => spinner.GetChildAt(i).Visibility == ViewStates.Visible);
			Assert.Equal(1, Shown());
			ViewHost.Tap(ActivityThread.Current, spinner);
			Host.Pump();
			Assert.Equal(Enum.GetValues<CloseTabGesture>().Length, Shown());
			ViewHost.Tap(ActivityThread.Current, Find<TextView>(spinner, t => t.Text == nameof(CloseTabGesture.None)));
			Host.Pump();
			try
			{
				Assert.Equal(CloseTabGesture.None, AppSettings.Instance.CloseTabGesture);
				Assert.Equal(1, Shown());
			}
			finally
			{
				// CloseTabGesture is set back to DoubleTap whether or not the asserts pass, so
				// later launches start from that setting.
				Dependency.Resolve<Calcium.Services.ISettingsService>().SetSetting("CloseTabGesture", CloseTabGesture.DoubleTap);
			}
		});


		[Fact]
		public void VoiceCommandOpensTheBookmarkItsPhraseNames() => OnServedPage(url =>
		{
			string spoken = url.Replace("/one", "/spoken");
			// The bookmark's speech phrase is what the voice command below has to match.
			Lanrabex.Browser.Favourites.FavouritesSingleton.Instance.AddFavourite(new Lanrabex.Browser.Favourites.Favourite("Spoken", spoken) { SpeechPhrase = "my page" });
			Host.Pump();
			// The page name arrives URL-encoded, with %20 for the space, and must still find the
			// "my page" bookmark.
			Main.ProcessQueryString(new System.Collections.Generic.Dictionary<string, string> { ["voiceCommandName"] = "OpenPage", ["pageName"] = "my%20page" });
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == spoken)), "the spoken page is not open");
		});
	
		[Fact]
		public void MenuCustomizationScreenHidesHistoryFromTheMenu() => OnServedPage(url =>
		{
			// History has to be in the menu to begin with, or the check at the end would prove
			// nothing.
			Assert.Contains(Main.Commands.ShowHistoryCommand, Main.Commands.MenuCommands);
			// As the Options screen's Menu customization row does.
			_ = AppSettings.Instance.MenuCustomizationSettings.ShowSettings(null);
			Host.Pump();
			// The menu's row is tapped by the text of its MenuId name.
			Tap(nameof(Lanrabex.Browser.MenuCustomization.MenuId.MainApplicationBarMenu));
			ViewHost.Tap(ActivityThread.Current, Find<CheckBox>((View)ViewHost.FindText(Root(), AppResources.History_Title).Parent));
			Host.Pump();
			Host.Command("back");
			// The menu changes only after leaving the screen, so the test pumps until History is
			// gone.
			Assert.True(Host.Pump(() => !Main.Commands.MenuCommands.Contains(Main.Commands.ShowHistoryCommand)), "History still in the menu");
		});

		[Fact]
		public void ScriptItemTypedIntoARemoteApplicationsEditorIsSavedAndListed() => OnServedPage(url =>
		{
			// As the launchpad opens a new remote application's editor.
			AppSettings.Instance.EnterpriseSettings.RemoteApplicationBeingEdited = new Lanrabex.Browser.Enterprise.RemoteWebApplication { Name = "Scripted", StartUrl = url };
			// The editor works on the application set above.
			Dependency.Resolve<Calcium.Services.INavigationService>().Navigate(Routes.RemoteApplication);
			Host.Pump();
			Tap("RemoteApplication_ViewJavaScriptItems_Button");
			((JavaScriptItemsViewModel)((ActivityBase)ActivityThread.Current).ViewModel).AddNewCommand.Execute(null);
			Host.Pump();
			Tap(AppResources.JavaScriptTemplate_Blank);
			Type("JavaScriptEditor_Name_EditText", "Greeter");
			Type("JavaScriptEditor_Content_EditText", "document.title = 'Greeted';");
			// Going back from the script editor stores the item and shows it in the list.
			Host.Command("back");
			Assert.Contains("#JavaScriptItem_Name_TextView \"Greeter\"", Dump());
			Host.Command("back");
			Tap("Dialog ok");
			// Reads every JavaScriptItem row from the pooled SQLite connection to confirm the item
			// was saved.
			var saved = Lanrabex.Browser.Data.SqlLiteConnectionPool.Instance.GetConnection().Table<Lanrabex.Browser.Enterprise.JavaScriptItem>().ToList();
			Assert.Contains(saved, i => i.Name == "Greeter" && i.Content == "document.title = 'Greeted';");
		});
	}
}
