/*
 * Tests the started app's enterprise jobs: configuration export and import, administrator sign-in,
 * the remote application editor, scans wedged into a page, URL deny rules and the page script
 * bridge. Run moves service calls onto the thread pool while the host pumps. Serve gives a test a
 * local HTTP server. OpenRemoteApplication saves an app and then publishes the navigation its tile
 * would. Each test quits the app in finally and, where it serves pages, stops its server there
 * too.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Webkit;
using AndroidHost;
using Calcium;
using Calcium.DialogModel;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// The enterprise jobs through the started app: configuration export and import, URL rules and the page
	/// script API of a remote application.
	/// </summary>
	[Collection("Device")]
	public class EnterpriseAppTests
	{
		/// <summary>
		/// The work runs on the thread pool while the host pumps this thread, so continuations that
		/// need the pumped thread can finish. A false result from Pump fails with "timed out".
		/// Result rethrows a failed task's error wrapped in AggregateException.
		/// </summary>
		static T Run<T>(Func<Task<T>> action)
		{
			var task = Task.Run(action);
			Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
			return task.Result;
		}

		/// <summary>
		/// The optional URL goes to the host at launch. The welcome screen is skipped only when its
		/// button is in the dump.
		/// </summary>
		static void Launch(string url = null)
		{
			Host.Launch(url);
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
		}

		/// <summary>Serves the given page, or a page titled after its path, for every path, at 127.0.0.1 and localhost.</summary>
		internal static HttpListener Serve(out int port, string page = null)
		{
			var server = new HttpListener();
			// The port is random in [20000, 60000). Starting throws if it is already taken.
			port = new Random().Next(20000, 60000);
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			// Both prefixes point at the same server, so the tests get two different hosts to tell
			// apart for URL rules.
			server.Prefixes.Add("http://localhost:" + port + "/");
			server.Start();
			Task.Run(() =>
			{
				// Requests are served one at a time. When Stop is called, GetContext throws, the
				// catch swallows it, and IsListening going false ends the loop.
				while (server.IsListening)
				{
					try
					{
						var c = server.GetContext();
						// Without a page, the path names the title. For example, "/wedge" trims to
						// "wedge" and serves "Page wedge".
						var body = Encoding.UTF8.GetBytes(page ?? "<html><head><title>Page " + c.Request.Url.AbsolutePath.Trim('/') + "</title></head><body>hi</body></html>");
						c.Response.ContentType = "text/html";
						c.Response.OutputStream.Write(body);
						c.Response.Close();
					}
					catch (Exception) { }
				}
			});
			return server;
		}

		/// <summary>Opens the remote application in a tab, as its launchpad tile does.</summary>
		static void OpenRemoteApplication(RemoteWebApplication app)
		{
			// The app is saved before navigating, then opened with its EnterpriseExtension. The
			// pump's result is not checked, so callers that look up the view with First throw if
			// it never opened.
			Run(async () => { await Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app); return 0; });
			Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(app.StartUrl, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
			Host.Pump(() => Host.WebViews().Any(w => w.Url == app.StartUrl));
		}

		[Fact]
		public void ExportedConfigurationRestoresItsValuesWhenImported()
		{
			if (Fresh.Elsewhere(this)) return;
			Launch();
			try
			{
				var settings = AppSettings.Instance;
				var service = Dependency.Resolve<IEnterpriseService>();
				settings.LaunchPasscodeRequired = true;
				settings.LaunchPasscode = "2468";
				// The export is taken while both values are set. Both are then cleared, so only
				// the import can bring them back.
				var xml = Run(() => service.GetConfigurationXmlAsync());
				settings.LaunchPasscodeRequired = false;
				settings.LaunchPasscode = null;

				Run(async () => { await service.ImportConfigurationAsync(xml); return 0; });

				Assert.True(settings.LaunchPasscodeRequired);
				Assert.Equal("2468", settings.LaunchPasscode);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>Answers the sign-in question with the password and returns whether signing in succeeded.</summary>
		static bool SignIn(IEnterpriseService service, string password)
		{
			// The cast exposes OpenDialogs. Sign-in runs on the thread pool because it waits for
			// the answer given here.
			var dialogs = (DialogService)Dependency.Resolve<IDialogService>();
			var signingIn = Task.Run(() => service.SignInAsAdministrator(dialogs));
			// The nag screen (its timer runs on from earlier launches in the test process) may be open too.
			Assert.True(Host.Pump(() => dialogs.OpenDialogs.Any(d => d.Caption != AppResources.Dialogs_EvaluationVersion_Caption)));
			// The first dialog whose caption isn't the evaluation nag is taken as the password
			// question. Its text is set and button 0 is pressed.
			var question = dialogs.OpenDialogs.First(d => d.Caption != AppResources.Dialogs_EvaluationVersion_Caption);
			question.Text = password;
			question.Respond(0);
			Assert.True(Host.Pump(() => signingIn.IsCompleted));
			return signingIn.Result;
		}

		[Fact]
		public void AdministratorSignsInOnlyWithThePasswordSetForTheConfiguration()
		{
			if (Fresh.Elsewhere(this)) return;
			Launch();
			try
			{
				var service = Dependency.Resolve<IEnterpriseService>();
				var enterprise = AppSettings.Instance.EnterpriseSettings;
				// Stored as the administration screen stores a new password.
				enterprise.ConfigurationPasswordHash = service.GeneratePasswordHash("s3cret");
				enterprise.ConfigurationPasswordRequired = true;
				enterprise.UserAuthenticatedWithConfigurationPassword = false;

				Assert.False(SignIn(service, "wrong"));
				Assert.False(enterprise.UserAuthenticatedWithConfigurationPassword);
				Assert.True(SignIn(service, "s3cret"));
				Assert.True(enterprise.UserAuthenticatedWithConfigurationPassword);

				// Signing out must clear the authenticated flag that the correct password set.
				Run(async () => { await service.SignOutAsAdministratorAsync(this); return 0; });
				Assert.False(enterprise.UserAuthenticatedWithConfigurationPassword);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void RemoteApplicationEditorShowsAndSavesTheScanSettings()
		{
			if (Fresh.Elsewhere(this)) return;
			Launch();
			try
			{
				// As the launchpad opens a remote application's editor.
				var app = new RemoteWebApplication { Name = "Scanner", StartUrl = "http://127.0.0.1/scanner", ScannedTextPrefix = "old" };
				// The editor opens the application placed in RemoteApplicationBeingEdited. Pump
				// lets it draw before the dump.
				AppSettings.Instance.EnterpriseSettings.RemoteApplicationBeingEdited = app;
				Dependency.Resolve<INavigationService>().Navigate(Routes.RemoteApplication);
				Host.Pump();
				var editor = Host.Command("dump");
				Assert.Contains("#RemoteApplication_ScannedTextPrefix_EditText \"old\"", editor);
				// "[x]" marks a ticked checkbox in the dump. The brackets are escaped for the
				// regex.
				Assert.Matches("\"Keyboard wedge\" \\[x\\]", editor);

				Host.Command("text RemoteApplication_ScannedTextPrefix_EditText >>");
				Host.Command("text RemoteApplication_PostScanKeys_EditText {Enter}");
				Host.Command("tap \"Keyboard wedge\"");
				// Confirming the editor is what saves the new prefix, post-scan keys and unticked
				// wedge.
				Host.Command("tap \"Dialog ok\"");

				// Single fails unless the editor stored exactly one application.
				var saved = (RemoteWebApplication)Run(() => Dependency.Resolve<IEnterpriseService>().GetRemoteApplicationsAsync()).Single();
				Assert.Equal(">>", saved.ScannedTextPrefix);
				Assert.Equal("{Enter}", saved.PostScanKeys);
				Assert.False(saved.KeyboardWedgeEnabled);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void ScannedBarcodeIsWedgedIntoTheRemoteApplicationsPage()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = Serve(out int port);
			string app = "http://127.0.0.1:" + port + "/wedge";
			Launch();
			try
			{
				OpenRemoteApplication(new RemoteWebApplication { Name = "Wedge", StartUrl = app });
				var page = Host.WebViews().First(w => w.Url == app);
				// Clearing first leaves only the scripts run after the scan for the search below.
				page.Scripts.Clear();

				// As the make's scanning service publishes a scan (DeviceScanTests show each make's does).
				Dependency.Resolve<IMessenger>().PublishAsync(new BarcodeScannerDataReceivedEvent(Dependency.Resolve<IBarcodeScanningService>(),
					"4006381333931", null, 0, "EAN_13", null, DateTime.Now, null));
				Host.Pump();

				// The extension hands the scan to the page's wedge script, Base64-encoded.
				var decoded = page.Scripts.SelectMany(script => Regex.Matches(script, "\"([A-Za-z0-9+/=]{16,})\"")
					.Select(m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value))));
				Assert.Contains(decoded, d => d.Contains("receiveScanDataForKeyboardWedge") && d.Contains("\"barcodeText\":\"4006381333931\""));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void DenyRuleKeepsARemoteApplicationFromAnotherHost()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = Serve(out int port);
			string app = "http://127.0.0.1:" + port + "/app", other = "http://localhost:" + port + "/";
			Launch();
			// The rule is added to the live list and removed in finally, so later tests don't
			// inherit it.
			var rules = Run(() => AppSettings.Instance.UrlRulesSetting.GetItems());
			var rule = new UrlRule { Url = other + "*", MatchAction = UrlRuleAction.Deny };
			rules.Add(rule);
			try
			{
				OpenRemoteApplication(new RemoteWebApplication { Name = "Rules", StartUrl = app });
				var page = Host.WebViews().First(w => w.Url == app);

				// The denied URL is on localhost, which the rule matches, while the app runs on
				// 127.0.0.1.
				page.LoadUrl(other + "denied");
				Host.Pump();

				Assert.DoesNotContain(Host.WebViews(), w => w.Url == other + "denied");
			}
			finally
			{
				rules.Remove(rule);
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void PageScriptGetsTheAppVersionThroughTheEnterpriseExtension()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = Serve(out int port);
			string app = "http://127.0.0.1:" + port + "/scripted";
			Launch();
			try
			{
				OpenRemoteApplication(new RemoteWebApplication { Name = "Scripted", StartUrl = app });
				var page = Host.WebViews().First(w => w.Url == app);
				// The bridge is the interface whose value is the browser's internal JavaScript
				// interface. Its key is the name the page calls it by.
				var bridge = page.JavascriptInterfaces.First(i => i.Value is BrowserViewModel.JavaScriptInterfaceInternal);

				// Calls the bridge's GetResult with the JSON a page script sends for
				// app.getVersion, and parses the JSON reply for its name and code.
				var response = Run(() => Task.FromResult((string)page.CallJavascriptInterface(bridge.Key, "GetResult", "{\"MethodName\":\"app.getVersion\"}")));

				var version = Newtonsoft.Json.Linq.JObject.Parse(response);
				Assert.Equal(BuildInfo.ApplicationVersionName, (string)version["name"]);
				Assert.Equal(BuildInfo.VersionCode, (int)version["code"]);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
