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
		static MainViewModel Main => (MainViewModel)Dependency.Resolve<IMainViewModel>();

		static void OnServedPage(Action<string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			OnPage("http://localhost:" + port + "/one", null, test);
		}

		static void OnPage(string url, string dataFolder, Action<string> test)
		{
			Host.Launch(url, dataFolder);
			try
			{
				if (Host.Command("dump").Contains("#Welcome_SkipButton"))
					Host.Command("tap Welcome_SkipButton");
				test(url);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>The dialog shown last.</summary>
		static Dialog TopDialog()
		{
			Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(d => d.IsShowing); }, 5000);
			lock (Dialog.Showing) return Dialog.Showing.Last(d => d.IsShowing);
		}

		static T Find<T>(View root, Func<T, bool> match = null) where T : View
		{
			if (root is T t && (match?.Invoke(t) ?? true)) return t;
			return root is ViewGroup g ? Enumerable.Range(0, g.ChildCount).Select(i => Find(g.GetChildAt(i), match)).FirstOrDefault(x => x != null) : null;
		}

		/// <summary>The top window: a showing dialog, else the activity.</summary>
		static View Root()
		{
			Dialog top;
			lock (Dialog.Showing) top = Dialog.Showing.LastOrDefault(d => d.IsShowing && d.Context == ActivityThread.Current);
			// The nag screen of the unlicensed app may come up over any screen: the user goes on past it.
			if (top?.Title == AppResources.Dialogs_EvaluationVersion_Caption)
			{
				ViewHost.Tap(ActivityThread.Current, Find<Button>(top.Window.DecorView, b => b.Parent is LinearLayout l && l.Parent == top.Window.DecorView.FindViewById(Window.IdAndroidContent)));
				Host.Pump(() => !top.IsShowing, 5000);
				lock (Dialog.Showing) top = Dialog.Showing.LastOrDefault(d => d.IsShowing && d.Context == ActivityThread.Current);
			}
			return top?.Window.DecorView ?? ActivityThread.Current.Window.DecorView;
		}

		/// <summary>A view of the top window by id name or shown text.</summary>
		static View View(string idOrText)
		{
			int id = ViewHost.IdOf(idOrText);
			return Find<View>(Root(), v => v.Visibility == ViewStates.Visible && (id != 0 ? v.Id == id : v is TextView t && t.Text == idOrText))
				?? throw new ArgumentException("no view " + idOrText + " in\n" + Dump());
		}

		static string Dump() => ViewHost.Dump(Root());

		static void Tap(string idOrText) { ViewHost.Tap(ActivityThread.Current, View(idOrText)); Host.Pump(timeoutMs: 10000); }
		static void Hold(string idOrText) { ViewHost.LongPress(View(idOrText)); Host.Pump(timeoutMs: 10000); }
		static void Type(string id, string text) { ViewHost.Type(id == null ? Find<EditText>(Root()) : (TextView)View(id), text); Host.Pump(timeoutMs: 10000); }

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
			string url = "http://localhost:" + port + "/one", data = Path.Combine(Path.GetTempPath(), "android-host", "bookmarks-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(ManageBookmarks), url, data);
			Fresh.Run(GetType(), nameof(BookmarksAreListed), url, data);
		}

		static void ManageBookmarks(string url, string data) => OnPage(url, data, url =>
		{
			AddBookmark("First mark");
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

			var favourites = (FavouritesViewModel)((ActivityBase)ActivityThread.Current).ViewModel;
			favourites.AddFolderCommand.Execute(null);
			Host.Pump();
			Type(null, "Work");
			Tap("Dialog ok");
			Hold("Second mark");
			Tap(AppResources.Global_Phrase_Edit);
			Tap("FavouriteEditor_Folder_BindableSpinner");
			Tap("Work");
			Tap("Dialog ok");
			if (!Dump().Contains("\"Second mark\""))
				Tap("Work");
			Assert.InRange(Dump().IndexOf("\"Second mark\""), Dump().IndexOf("\"Work\""), int.MaxValue);

			favourites.EnterBookmarkSelectionModeCommand.Execute(null);
			Host.Pump();
			Find<CheckBox>((View)View("First edited").Parent.Parent).PerformClick();
			favourites.DeleteSelectedBookmarksCommand.Execute(null);
			Host.Pump();
			Assert.DoesNotContain("\"First edited\"", Dump());
			favourites.UndoCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"First edited\"", Dump());
		});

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
				Host.Command("text AddressBar_EditText " + url.Replace("/one", page));
				Host.Command("key Enter");
			}
			Main.Commands.ShowHistoryCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"Page two\"", Dump());
			Assert.Contains("\"Page three\"", Dump());

			Host.Command("text HistorySearchEditText three");
			Assert.Contains("\"Page three\"", Dump());
			Assert.DoesNotContain("\"Page two\"", Dump());
		});


		[Fact]
		public void AboutScreenShowsTheVersionAndItsLogViewerListsAndClearsTheLog() => OnServedPage(url =>
		{
			Dependency.Resolve<Calcium.Logging.ILog>().Fatal("Screen test entry");
			Main.Commands.AboutCommand.Execute(null);
			Host.Pump();
			Assert.Contains("\"" + ((AboutViewModel)Find<AboutView>(Root()).DataContext).Version + "\"", Dump());
			Assert.Contains("Version: ", Dump());

			Tap(AppResources.About_ViewLog);
			var now = DateTime.UtcNow;
			Type(null, new string(($"{now.Day}{now.Month}{now.Year % 100:00}").Reverse().ToArray()));
			Tap("Dialog ok");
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
				Host.Command("open " + url.Replace("/one", page));
				Host.Pump(() => Main.SelectedBrowserViewModel?.Uri?.AbsolutePath == page);
				Main.Commands.CloseTabCommand.Execute(Main.SelectedBrowserViewModel);
				Host.Pump();
			}
			Main.Commands.UndoCloseTabCommand.Execute(null);
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url.Replace("/one", "/three"))), "the last closed tab is not open");
			Assert.DoesNotContain(Host.WebViews(), w => w.Url == url.Replace("/one", "/two"));
		});

		[Fact]
		public void SavedPagesFileHoldsThePage() => OnServedPage(url =>
		{
			Main.Commands.SavePageCommand.Execute(null);
			Host.Pump();
			Type(null, "Saved one");
			Tap("Dialog ok");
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
			Assert.Contains(AppResources.OptionCategories_Appearance + "\"\n" + new string(' ', 14) + "TextView \"" + AppSettings.Instance.Theme.ThemeType + "\"", Dump());

			var spinner = Find<Calcium.UI.Elements.BindableSpinner>((View)View(AppResources.Options_CloseTabGesture_Title).Parent);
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
				Dependency.Resolve<Calcium.Services.ISettingsService>().SetSetting("CloseTabGesture", CloseTabGesture.DoubleTap);
			}
		});


		[Fact]
		public void VoiceCommandOpensTheBookmarkItsPhraseNames() => OnServedPage(url =>
		{
			string spoken = url.Replace("/one", "/spoken");
			Lanrabex.Browser.Favourites.FavouritesSingleton.Instance.AddFavourite(new Lanrabex.Browser.Favourites.Favourite("Spoken", spoken) { SpeechPhrase = "my page" });
			Host.Pump();
			Main.ProcessQueryString(new System.Collections.Generic.Dictionary<string, string> { ["voiceCommandName"] = "OpenPage", ["pageName"] = "my%20page" });
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == spoken)), "the spoken page is not open");
		});
	}
}
