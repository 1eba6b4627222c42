/*
 * Covers the core browser services: readable text extracted from HTML and spoken with pause and
 * resume, a loaded tab read aloud through the messenger, a mailto link handed to an external send
 * intent, the homepage rule when the search provider changes, free save names, password-based
 * string encryption and tag expansion in localized strings. Tests that launch the app drive it
 * through Host and always send "quit" in a finally block, so a failed assertion still leaves the
 * app stopped. The service tests build their objects directly and need no running app.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AndroidHost;
using Calcium;
using Calcium.UserOptionsModel;
using Looper = Android.OS.Looper;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Speech;
using Lanrabex.Cryptography;
using Lanrabex.IO;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Sharing the "Device" collection makes xUnit run these tests one after another with the other
	/// device test classes, never in parallel with them.
	/// </summary>
	[Collection("Device")]
	public class CoreTests
	{
		[Fact]
		public void PageTextIsReadAloudWithoutItsScriptsAndPauseHoldsThePlace()
		{
			// Title, style and script contents are dropped, each block element becomes one line
			// joined by Environment.NewLine, and the &amp; entity is decoded to &.
			var text = new HtmlParser().GetReadingText(
				"<html><head><title>T</title><style>p{}</style></head><body><script>var x = 1;</script>" +
				"<p>The first paragraph of the page, long enough to be read on its own.</p>" +
				"<div>The second paragraph follows &amp; ends the page here.</div></body></html>");
			Assert.True(text.Successful);
			Assert.Equal("The first paragraph of the page, long enough to be read on its own." + Environment.NewLine +
				"The second paragraph follows & ends the page here.", text.Text);

			var reader = new SpeechReader();
			int finished = 0;
			reader.FinishedReading += (s, e) => finished++;
			reader.Speak(new SpeakArgs(text.Text, "en", this, 1.0));
			// Pausing right after Speak, before the looper is pumped, leaves the utterance queued:
			// nothing has finished, the reader can resume and it still records this object as its
			// owner.
			reader.PauseSpeaking();
			Looper.Pump();
			Assert.Equal(0, finished);
			Assert.True(reader.SpeechQueued && reader.CanResumeSpeaking && reader.Owner == this);

			reader.ResumeSpeaking();
			// After resuming, the host is pumped until FinishedReading has fired once, after which
			// nothing is left queued.
			Assert.True(Host.Pump(() => finished == 1));
			Assert.False(reader.SpeechQueued);
		}

		/// <summary>
		/// Records which of the two reading messages arrived, so the test can wait for the stop and
		/// then check that the start was seen too.
		/// </summary>
		class ReadingMessages : Calcium.Messaging.IMessageSubscriber<StartedReadingMessage>, Calcium.Messaging.IMessageSubscriber<StoppedReadingMessage>
		{
			public bool Started, Stopped;
			public Task ReceiveMessageAsync(StartedReadingMessage message) { Started = true; return Task.CompletedTask; }
			public Task ReceiveMessageAsync(StoppedReadingMessage message) { Stopped = true; return Task.CompletedTask; }
		}

		[Fact]
		public void ReadingThePageAloudSpeaksTheTabsSourceToTheEnd()
		{
			if (Fresh.Elsewhere(this)) return;
			const string page = "<html><head><title>Story</title></head><body><p>A page that is read aloud from its first sentence to its last one.</p></body></html>";
			using var server = EnterpriseAppTests.Serve(out int port, page);
			string url = "http://localhost:" + port + "/story";

			Host.Launch(url);
			// A first launch may show the welcome screen; tapping its skip button reaches the
			// browser itself.
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
			try
			{
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url)));
				var webView = Host.WebViews().First(w => w.Url == url);
				// The page's injected script hands its source to the app, as it does on load.
				var pageInterface = webView.JavascriptInterfaces.Values.First(o => o.GetType().GetMethod("ProcessSource") != null);
				pageInterface.GetType().GetMethod("ProcessSource").Invoke(pageInterface, new object[] { url, page });

				var tab = Dependency.Resolve<IMainViewModel>().SelectedBrowserViewModel;
				var messages = new ReadingMessages();
				var messenger = Dependency.Resolve<IMessenger>();
				messenger.Subscribe(messages);
				// The ReadPageMessage names the selected tab; pumping until StoppedReadingMessage
				// arrives means the whole page was spoken.
				messenger.PublishAsync(new ReadPageMessage(tab), true);
				Assert.True(Host.Pump(() => messages.Stopped), "not read to the end");

				var reader = Dependency.Resolve<ISpeechReader>();
				Assert.True(messages.Started);
				// After reading ends, the speech reader is still owned by the tab that was read
				// and has nothing queued.
				Assert.Same(tab, reader.Owner);
				Assert.False(reader.SpeechQueued);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void MailtoLinkOpensTheEmailComposerWithItsFields()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
			try
			{
				// ExternalIntents is cleared first so Assert.Single sees only the intent this link
				// produces.
				Android.App.ActivityThread.ExternalIntents.Clear();
				// FollowLink must return false for the mailto link; the recipient before ? and the
				// subject, cc and body from the query become the intent's extras, with %20 decoded
				// to a space.
				Assert.False(Host.WebViews().First().FollowLink("mailto:ann@example.org?subject=Hi&cc=bob@example.org&body=See%20this"));
				Host.Pump();

				var intent = Assert.Single(Android.App.ActivityThread.ExternalIntents, i => i.Action == Android.Content.Intent.ActionSendto);
				Assert.Equal(new[] { "ann@example.org" }, intent.GetStringArrayExtra(Android.Content.Intent.ExtraEmail));
				Assert.Equal(new[] { "bob@example.org" }, intent.GetStringArrayExtra(Android.Content.Intent.ExtraCc));
				Assert.Equal("Hi", intent.GetStringExtra(Android.Content.Intent.ExtraSubject));
				Assert.Equal("See this", intent.GetStringExtra(Android.Content.Intent.ExtraText));
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void ChangingTheSearchProviderMovesAProviderHomepageButKeepsAChosenOne()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
			try
			{
				var settings = AppSettings.Instance;
				var option = Dependency.Resolve<IUserOptionsService>().UserOptionGroupings.SelectMany(g => g)
					.First(o => o.UserOption.SettingKey == AppSettings.SearchProviderKey);
				// Choose sets the option and runs its Save on a worker task while this thread
				// keeps pumping the host until the task completes or the pump gives up.
				void Choose(SearchProvider provider)
				{
					option.Setting = provider;
					var task = Task.Run(option.Save);
					Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
				}

				// A homepage equal to the old provider's start page follows the provider: the Bing
				// homepage becomes the DuckDuckGo one.
				settings.HomePageUrl = "https://www.bing.com/";
				Choose(SearchProvider.DuckDuckGo);
				Assert.Equal("https://duckduckgo.com/", settings.HomePageUrl);

				// A homepage the user set themselves is kept when the provider changes, though the
				// new provider itself is saved.
				settings.HomePageUrl = "https://example.org/start";
				Choose(SearchProvider.Bing);
				Assert.Equal(SearchProvider.Bing, settings.SearchProvider);
				Assert.Equal("https://example.org/start", settings.HomePageUrl);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void SavedFileGetsAFreeNameBesideAnExistingOne()
		{
			// CreateTempSubdirectory gives an empty folder, so the first call returns the path
			// unchanged.
			var folder = Directory.CreateTempSubdirectory().FullName;
			var path = Path.Combine(folder, "page.html");
			Assert.Equal(path, FileNameGenerator.GenerateUniqueFileName(path));
			File.WriteAllText(path, "");
			File.WriteAllText(Path.Combine(folder, "page (1).html"), "");
			// With page.html and "page (1).html" both present, the next free name is "page
			// (2).html": the counter goes in parentheses before the extension and passes over
			// names already taken.
			Assert.Equal(Path.Combine(folder, "page (2).html"), FileNameGenerator.GenerateUniqueFileName(path));
		}

		[Fact]
		public void SavedPasswordDecryptsOnlyWithItsPasswordAndSalt()
		{
			var service = new CryptographyService();
			var cipherText = service.EncryptString("secret", "pw", "salt");
			Assert.NotEqual("secret", cipherText);
			Assert.Equal("secret", service.DecryptString(cipherText, "pw", "salt"));
			// Assert.Equal sits inside ThrowsAny, so this passes whether decrypting with the wrong
			// password throws or returns text other than "secret", whose mismatch makes
			// Assert.Equal throw.
			Assert.ThrowsAny<Exception>(() => Assert.Equal("secret", service.DecryptString(cipherText, "other", "salt")));
		}

		[Fact]
		public void TextTagsTakeTheLocalizedStringsAndAppValues()
		{
			var parser = new StringParserService();
			// Apply registers the app's tag handlers: ${l:...} takes a localized string from
			// AppResources and ${a:...} an app value, here AppName.
			new StringParserConfiguration().Apply(parser);
			Assert.Equal(AppResources.Options_ScreenModeAtLaunch + " / " + AppResources.AppName,
				parser.Parse("${l:Options_ScreenModeAtLaunch} / ${a:AppName}"));
		}
	}
}
