/*
 * Drives the started app end to end: each test serves a page over loopback whose script waits for
 * the injected airlock API, opens it in a remote web application's tab and checks what the script
 * did through the page's title, the WebView or state recorded by Android classes such as
 * AudioTrack.Played, TextToSpeech.Spoken and Dialog.Showing. A test begins with Fresh.Elsewhere,
 * so the launch runs in a load context of its own. Launch starts the app past the welcome screen,
 * OpenRemoteApplication saves the application and publishes a navigate command, and Host.Pump runs
 * the app's loop until a condition holds. Finally blocks quit the app and stop the server; OnPage
 * bundles this sequence for tests of a single page.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.Webkit;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.ComponentModel;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Page scripts through the started app: served pages opened in a remote web application's tab call the page
	/// JavaScript API (airlock) from their own scripts, and get the app's answers and events back.
	/// </summary>
	[Collection("Device")]
	public class PageScriptJobTests
	{
		/// <summary>A page whose script waits for the app's injected airlock script, then runs <paramref name="script"/>.</summary>
		static string Page(string script, string body = "") =>
			"<html><head><title>Start</title><script>function whenReady(f) { if (window.airlock && airlock.app && window.pageHost) f(); else setTimeout(function () { whenReady(f); }, 50); }\n" +
			"whenReady(function () {\n" + script + "\n});</script></head><body>" + body + "</body></html>";

		static void Launch()
		{
			// The welcome screen, when shown, is skipped so later taps and dumps reach the
			// browser.
			Host.Launch();
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
		}

		/// <summary>Opens the served page as a remote application in a tab, as its launchpad tile does, and waits for its scripts.</summary>
		static WebView OpenRemoteApplication(string url, Func<WebView, bool> until = null)
		{
			var app = new RemoteWebApplication { Name = "Scripted", StartUrl = url };
			// The save runs on the app's side; Pump drives the loop until its task completes.
			var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
			Assert.True(Host.Pump(() => saving.IsCompleted));
			// The EnterpriseExtension ties the new tab to the saved application.
			Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
			// The page's script signals by setting its title, so until waits for that title; on
			// failure the message lists each WebView's URL and title.
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && (until?.Invoke(w) ?? true))), "the page's script did not finish: " + string.Join(", ", Host.WebViews().Select(w => w.Url + " " + w.Title)));
			return Host.WebViews().First(w => w.Url == url);
		}

		[Fact]
		public void PageShowsTheAppVersionFromItsScript()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page("document.title = 'Version ' + airlock.app.getVersion().name;"));
			Launch();
			try
			{
				var page = OpenRemoteApplication("http://127.0.0.1:" + port + "/version", w => w.Title.StartsWith("Version "));

				// The title carries the version name the script got from airlock.app.getVersion.
				Assert.Equal("Version " + BuildInfo.ApplicationVersionName, page.Title);
				// The view dump shows the same title.
				Assert.Contains("Version " + BuildInfo.ApplicationVersionName, Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void ScanGoesIntoThePagesFocusedFieldWithThePostfixItsScriptSet()
		{
			if (Fresh.Elsewhere(this)) return;
			// Setting the title to 'Ready' comes last, so the test waits until the postfix, the
			// listener and the focus are in place.
			using var server = EnterpriseAppTests.Serve(out int port, Page(
				"airlock.scanning.setScannedTextPostfix('-S');" +
				"airlock.scanning.onScan.addListener(function (args) { document.title = 'Scanned ' + args.barcodeText; });" +
				"document.getElementById('code').focus(); document.title = 'Ready';", "<input type='text' id='code'>"));
			Launch();
			try
			{
				var page = OpenRemoteApplication("http://127.0.0.1:" + port + "/scan", w => w.Title == "Ready");

				// An empty answer from the host command means the scan was delivered.
				Assert.Equal("", Host.Command("scan 12345 EAN13"));

				Assert.True(Host.Pump(() => page.Title == "Scanned 12345"), page.Title);
				// Evaluate answers JSON, hence the quotes: the scanned text and the postfix '-S'
				// go into the focused field as "12345-S".
				Assert.Equal("\"12345-S\"", Evaluate(page, "document.getElementById('code').value"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void BrowsingScriptPreventsNavigationToALinkThatAnswers404()
		{
			if (Fresh.Elsewhere(this)) return;
			int gonePort = new Random().Next(20000, 60000);
			using var gone = new HttpListener(); // answers every request with 404
			gone.Prefixes.Add("http://127.0.0.1:" + gonePort + "/");
			gone.Start();
			// Answers 404 to any request until the listener stops; exceptions from GetContext are
			// swallowed so the loop can end.
			Task.Run(() => { while (gone.IsListening) try { var c = gone.GetContext(); c.Response.StatusCode = 404; c.Response.Close(); } catch (Exception) { } });
			// The page's only link points at the 404 server.
			using var server = EnterpriseAppTests.Serve(out int port, Page(
				"airlock.browsing.setNavigationErrorAction(airlock.browsing.NavigationErrorAction.PREVENT_NAVIGATION); document.title = 'Set';",
				"<a href='http://127.0.0.1:" + gonePort + "/gone'>Gone</a>"));
			Launch();
			try
			{
				var page = OpenRemoteApplication("http://127.0.0.1:" + port + "/links", w => w.Title == "Set");

				Host.Command("tap \"Gone\"");

				// With PREVENT_NAVIGATION set, the tab stays on the page that held the link.
				Assert.Equal("http://127.0.0.1:" + port + "/links", page.Url);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		/// <summary>Serves a page running <paramref name="script"/> once airlock is ready, opens it in a remote application's tab, waits for the
		/// page's title to start with <paramref name="title"/> and hands the page to <paramref name="test"/>.</summary>
		static void OnPage(string script, string title, Action<WebView> test, string body = "", [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			// name is the calling [Fact]'s name, so in the default context Elsewhere runs that
			// fact again in a new context, where it calls OnPage again and this check answers
			// false.
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page(script, body));
			Launch();
			try
			{
				// StartsWith lets the error titles that scripts set, such as 'Read error ...', end
				// the wait too, so the assertion shows the error.
				var page = OpenRemoteApplication("http://127.0.0.1:" + port + "/page", w => w.Title.StartsWith(title));
				test(page);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void BrowsingScriptSetsTheTabsTextZoom() => OnPage(
			"airlock.browsing.setTextZoomLevel(1.5); document.title = 'Zoom ' + airlock.browsing.getTextZoomLevel();", "Zoom", page =>
		{
			Assert.Equal("Zoom 1.5", page.Title);
			// A text zoom of 1.5 appears in the WebView's settings as the percentage 150.
			Assert.Equal(150, page.Settings.TextZoom);
		});

		[Fact]
		public void DeviceScriptSetsTheScreenBrightness() => OnPage(
			"airlock.device.setBrightness(0.5); document.title = 'Bright';", "Bright", page =>
		{
			// The brightness reaches the window's attributes after the script has set its title,
			// so the test pumps until it does.
			Assert.True(Host.Pump(() => Android.App.ActivityThread.Current.Window.Attributes.ScreenBrightness == 0.5f));
		});

		[Fact]
		public void DeviceScriptSoundsAToneFollowedBySilence() => OnPage(
			"airlock.device.soundToneFollowedBySilence(1000, 0, 1, 1200); document.title = 'Toned';", "Toned", page =>
		{
			// Exactly one track was played, and its data has this length.
			Assert.Equal(88200, Assert.Single(Android.Media.AudioTrack.Played).Data.Length);
		});

		[Fact]
		public void IoScriptWritesAFileAndReadsItBack() => OnPage(
			"var path = airlock.io.getAppFilesDirectory() + '/note.txt'; document.title = 'Path ' + path;" +
			"airlock.io.openFile(path, airlock.io.FileMode.OPEN_OR_CREATE).then(function (h) {" +
			"  return airlock.io.writeText(h, 'kept by the page').then(function () { return airlock.io.closeFile(h); }); })" +
			".then(function () { return airlock.io.readAllText(path); })" +
			".then(function (text) { document.title = 'Read ' + text; }, function (e) { document.title = 'Read error ' + e; });", "Read", page =>
		{
			Assert.Equal("Read kept by the page", page.Title);
		});

		/// <summary>A page script that writes <paramref name="content"/> (JavaScript string syntax) to a new file, opens it again, hands its
		/// handle to <paramref name="read"/> (a function returning a promise of text) and shows that text in its title after "Read ".</summary>
		static string ReadingAFile(string content, string read) =>
			"var path = airlock.io.getAppFilesDirectory() + '/read.txt';" +
			"airlock.io.openFile(path, airlock.io.FileMode.CREATE).then(function (h) {" +
			"  return airlock.io.writeText(h, '" + content + "').then(function () { return airlock.io.closeFile(h); }); })" +
			".then(function () { return airlock.io.openFile(path, airlock.io.FileMode.OPEN); }).then(" + read + ")" +
			".then(function (text) { document.title = 'Read ' + text; }, function (e) { document.title = 'Read error ' + e; });";

		[Fact]
		public void IoScriptReadsAFileLineByLine() => OnPage(ReadingAFile("one\\ntwo\\r\\nthree",
			"function (h) { var lines = []; function next() { return airlock.io.readLine(h).then(function (line) {" +
			" if (line === null) return lines.join('|'); lines.push(line); return next(); }); } return next(); }"), "Read", page =>
		{
			Assert.Equal("Read one|two|three", page.Title);
		});

		[Fact]
		public void IoScriptReadsTextInPiecesAndJustWhatIsLeft() => OnPage(ReadingAFile("abcdef",
			"function (h) { return airlock.io.readText(h, 2, 0).then(function (a) { return airlock.io.readText(h, 2).then(function (b) {" +
			" return airlock.io.readText(h, 10, 4).then(function (c) { return JSON.stringify([a, b, c]); }); }); }); }"), "Read", page =>
		{
			Assert.Equal("Read [\"ab\",\"cd\",\"ef\"]", page.Title);
		});

		[Fact]
		public void IoScriptReadsJustTheBytesLeftAsBase64() => OnPage(ReadingAFile("abcdef",
			"function (h) { return airlock.io.readBase64(h, 10, 4); }"), "Read", page =>
		{
			Assert.Equal("Read " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("ef")), page.Title);
		});

		[Fact]
		public void IoScriptListsFilesAndDirectoriesRecursivelyWithNoPattern() => OnPage(
			"var dir = airlock.io.getAppFilesDirectory() + '/tree'; function names(paths) { return paths.map(function (p) { return p.split('/').pop(); }).sort().join(','); }" +
			"airlock.io.createDirectory(dir + '/sub/deeper').then(function () { return airlock.io.openFile(dir + '/sub/leaf.txt', airlock.io.FileMode.CREATE); })" +
			".then(function (h) { return airlock.io.closeFile(h); })" +
			".then(function () { return Promise.all([airlock.io.getFiles(dir, '', true), airlock.io.getDirectories(dir, '', true)]); })" +
			".then(function (found) { document.title = 'Found ' + names(found[0]) + ' ' + names(found[1]); }, function (e) { document.title = 'Found error ' + e; });", "Found", page =>
		{
			Assert.Equal("Found leaf.txt deeper,sub", page.Title);
		});

		[Fact]
		public void IoScriptCopiesAReadOnlyFile()
		{
			// In the default context the whole method, file setup included, runs again in a new
			// context and returns here.
			if (Fresh.Elsewhere(this)) return;
			// The source lies in the data folder, outside the app's files folder the copy goes to.
			var source = System.IO.Path.Combine(Android.App.HostSettings.DataFolder, "read-only.txt");
			System.IO.File.WriteAllText(source, "kept");
			// The tests run as root, which writes through a file's mode bits: the immutable attribute makes the file read-only for it too.
			void Attribute(string flag) => System.Diagnostics.Process.Start("chattr", flag + " " + source).WaitForExit();
			Attribute("+i");
			try
			{
				// Already inside the launch's context, so OnPage's own Elsewhere answers false and
				// the page runs here.
				OnPage("var copy = airlock.io.getAppFilesDirectory() + '/copy.txt';" +
					"airlock.io.copyFile('" + source + "', copy, true).then(function () { return airlock.io.readAllText(copy); })" +
					".then(function (text) { document.title = 'Copied ' + text; }, function (e) { document.title = 'Copied error ' + e; });", "Copied", page =>
				{
					Assert.Equal("Copied kept", page.Title);
				});
			}
			finally
			{
				// Clears the attribute even after a failure, so a later run can write the file
				// again.
				Attribute("-i");
			}
		}

		[Fact]
		public void LogScriptWritesAnEntryThePageReadsBack() => OnPage(
			"airlock.log.info('noted by the page');" +
			"airlock.log.getEntries().then(function (entries) { document.title = 'Entries ' + entries.filter(function (e) { return e.message === 'noted by the page'; }).length; }," +
			" function (e) { document.title = 'Entries error ' + e; });", "Entries", page =>
		{
			Assert.Equal("Entries 1", page.Title);
		});

		[Fact]
		public void NetworkingScriptTurnsWifiOff() => OnPage(
			"airlock.networking.setWifiEnabled(false); document.title = 'Wifi ' + airlock.networking.isWifiEnabled() + ' ' + airlock.networking.getNetworkInfo().wifiEnabled;", "Wifi", page =>
		{
			try
			{
				// Both isWifiEnabled and getNetworkInfo().wifiEnabled report the change.
				Assert.Equal("Wifi false false", page.Title);
			}
			finally
			{
				// Wifi is turned back on whether or not the assertion held.
				Dependency.Resolve<Calcium.Services.INetworkConnectionService>().WifiEnabled = true;
			}
		});

		[Fact]
		public void PrintingScriptPrintsThePage()
		{
			if (Fresh.Elsewhere(this)) return;
			// Counted before the launch, so any new job counts as the page's print.
			int before = Android.Print.PrintManager.Instance.PrintJobs.Count;
			// The prefix "Print" matches both 'Printed' and 'Print error ...'.
			OnPage("airlock.printing.printPage().then(function () { document.title = 'Printed'; }, function (e) { document.title = 'Print error ' + e; });", "Print", page =>
			{
				Assert.Equal("Printed", page.Title);
				Assert.True(Android.Print.PrintManager.Instance.PrintJobs.Count > before);
			});
		}

		[Fact]
		public void SpeechScriptSpeaksItsText() => OnPage(
			"airlock.speech.speakText('Spoken by the page.'); document.title = 'Spoke';", "Spoke", page =>
		{
			// Spoken is read under a lock on itself.
			Assert.True(Host.Pump(() => { lock (Android.Speech.Tts.TextToSpeech.Spoken) return Android.Speech.Tts.TextToSpeech.Spoken.Contains("Spoken by the page."); }));
		});

		[Fact]
		public void UiScriptMakesTheAppFullScreen() => OnPage(
			"airlock.ui.setFullScreen(true); document.title = 'Full';", "Full", page =>
		{
			// The concrete view model exposes TabHeadersVisible and the commands.
			var main = (Lanrabex.Browser.Views.MainViewModel)Dependency.Resolve<Lanrabex.Browser.IMainViewModel>();
			try
			{
				Assert.True(Host.Pump(() => !main.TabHeadersVisible));
				// Full screen sets the ImmersiveSticky flag on the decor view.
				Assert.NotEqual(0, (int)Android.App.ActivityThread.Current.Window.DecorView.SystemUiVisibility & (int)Android.Views.SystemUiFlags.ImmersiveSticky);
			}
			finally
			{
				// Leaves full screen again, whether or not the assertions held.
				main.Commands.GoPartialScreenCommand.Execute(null);
				Host.Pump();
			}
		});

		[Fact]
		public void PagePromptIsAnsweredWithTheTypedText() => OnPage(
			"document.title = 'Asked'; setTimeout(function () { document.title = 'Hello ' + prompt('Your name?', 'bob'); }, 0);", "Asked", page =>
		{
			Android.App.AlertDialog dialog = null;
			// The last AlertDialog still showing is the prompt.
			Assert.True(Host.Pump(() => { lock (Android.App.Dialog.Showing) return (dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.IsShowing)) != null; }));
			// Single requires exactly one text field in the dialog's view tree.
			var field = Views(dialog.Window.DecorView).OfType<Android.Widget.EditText>().Single();
			Assert.Equal("bob", field.Text);
			Android.Views.ViewHost.Type(field, "Ann");
			// The positive button confirms, so prompt returns the typed "Ann".
			dialog.GetButton((int)Android.Content.DialogButtonType.Positive).PerformClick();

			Assert.True(Host.Pump(() => page.Title == "Hello Ann"), page.Title);
		});

		/// <summary>
		/// Walks a view tree depth first: the view itself, then each child's subtree in order; a
		/// view that is no group yields only itself.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Android.Views.View> Views(Android.Views.View v) =>
			new[] { v }.Concat(v is Android.Views.ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => Views(g.GetChildAt(i))) : new Android.Views.View[0]);

		[Fact]
		public void PageHearsOfTheNetworkWhenTheAppReturns() => OnPage(
			"airlock.networking.onConnectionChanged.addListener(function (args) { document.title = 'Network ' + args.connected; }); document.title = 'Listening';", "Listening", page =>
		{
			// Sending the app home and opening it again makes the page's listener fire; only the
			// prefix is checked, not the connected value.
			Host.Command("home");
			Host.Command("open");

			Assert.True(Host.Pump(() => page.Title.StartsWith("Network ")), page.Title);
		});

		[Fact]
		public void ScannerTriggerReachesThePageAsAButtonPress() => OnPage(
			"airlock.device.onButtonPress.addListener(function (args) { document.title += ' ' + args.buttonId + ':' + args.state; }); document.title = 'Buttons';", "Buttons", page =>
		{
			// A scan with no symbology given; the page hears the trigger as two presses, appended
			// to its title as Trigger:0 and then Trigger:1.
			Assert.Equal("", Host.Command("scan 12345"));

			Assert.True(Host.Pump(() => page.Title == "Buttons Trigger:0 Trigger:1"), page.Title);
		});

		[Fact]
		public void NfcTagReachesThePage()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page(
				"airlock.nfc.onTagReceived.addListener(function (args) { document.title = 'Tag ' + args.records[0].payload; }); document.title = 'Waiting';"));
			Launch();
			try
			{
				var url = "http://127.0.0.1:" + port + "/nfc";
				// NfcReceiveEnabled is why this test saves and opens the application itself
				// instead of through OpenRemoteApplication.
				var app = new RemoteWebApplication { Name = "Tags", StartUrl = url, NfcReceiveEnabled = true };
				var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
				Assert.True(Host.Pump(() => saving.IsCompleted));
				Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title == "Waiting")));

				// The tag's text becomes the payload of the page's first record.
				Assert.Equal("", Host.Command("nfc Pallet 42"));

				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title == "Tag Pallet 42")), Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void RemoteApplicationsStylesheetOfSeveralLinesIsInjected()
		{
			if (Fresh.Elsewhere(this)) return;
			// No page is passed, so the title 'Page styled' awaited below comes from
			// EnterpriseAppTests.Serve's own content.
			using var server = EnterpriseAppTests.Serve(out int port);
			Launch();
			try
			{
				var url = "http://127.0.0.1:" + port + "/styled";
				var app = new RemoteWebApplication { Name = "Styled", StartUrl = url };
				// The stylesheet spans several lines; the check below finds its middle line among
				// the page's style elements.
				app.CssItem.Content = "body {\n  color: red;\n}";
				var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
				Assert.True(Host.Pump(() => saving.IsCompleted));
				Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title == "Page styled")));

				var page = Host.WebViews().First(w => w.Url == url);
				Assert.Contains("color: red;", Evaluate(page, "Array.prototype.map.call(document.getElementsByTagName('style'), function (s) { return s.innerHTML; }).join()"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void ReadAloudSpeaksTheServedPagesText()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Story</title></head><body><p>The page is read aloud. It has a second sentence.</p></body></html>");
			var url = "http://127.0.0.1:" + port + "/story";
			Launch();
			try
			{
				// Opened by URL as a plain tab, not as a remote application.
				Assert.Equal("", Host.Command("open " + url));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && w.Title == "Story")));
				var main = (Lanrabex.Browser.Views.MainViewModel)Dependency.Resolve<IMainViewModel>();

				main.Commands.ListenToPageCommand.Execute(null);
				Host.Pump();
				Android.App.AlertDialog question;
				lock (Android.App.Dialog.Showing)
					question = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.IsShowing);
				// When a question about downloading a speech engine shows, its negative button is
				// tapped by its text.
				if (question != null) // no speech engine download
					Host.Command("tap \"" + ((Android.Widget.Button)question.GetButton((int)Android.Content.DialogButtonType.Negative)).Text + "\"");

				// The first sentence of the page's text reaches the speech engine.
				Assert.True(Host.Pump(() => { lock (Android.Speech.Tts.TextToSpeech.Spoken) return Android.Speech.Tts.TextToSpeech.Spoken.Any(t => t.Contains("The page is read aloud.")); }));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void PageScriptOpensAWindowAndFollowsALink()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page(
				"if (location.pathname === '/page') { window.open(location.protocol + '//' + location.host + '/popup'); document.getElementById('next').click(); }", "<a id='next' href='/next'>next</a>"));
			string root = "http://127.0.0.1:" + port;
			Launch();
			try
			{
				var app = new RemoteWebApplication { Name = "Links", StartUrl = root + "/page" };
				var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
				Assert.True(Host.Pump(() => saving.IsCompleted));
				// No wait on a title here: the assertions below wait for the pop-up's tab and the
				// followed link.
				Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(app.StartUrl, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));

				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == root + "/popup")), "no pop-up tab: " + string.Join(", ", Host.WebViews().Select(w => w.Url)));
				Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == root + "/next")), "the link was not followed");
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		/// <summary>What the page's script gives for an expression, as JSON (EvaluateJavascript's answer).</summary>
		static string Evaluate(WebView page, string script)
		{
			// Stays null until the callback answers, which Pump waits for.
			string json = null;
			page.EvaluateJavascript(script, new ValueCallback(v => json = v?.ToString()));
			Assert.True(Host.Pump(() => json != null));
			return json;
		}
	}
}
