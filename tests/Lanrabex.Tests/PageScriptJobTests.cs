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
			Host.Launch();
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
		}

		/// <summary>Opens the served page as a remote application in a tab, as its launchpad tile does, and waits for its scripts.</summary>
		static WebView OpenRemoteApplication(string url, Func<WebView, bool> until = null)
		{
			var app = new RemoteWebApplication { Name = "Scripted", StartUrl = url };
			var saving = Dependency.Resolve<IEnterpriseService>().SaveRemoteApplicationAsync(app);
			Assert.True(Host.Pump(() => saving.IsCompleted));
			Dependency.Resolve<IMessenger>().PublishAsync(new NavigateCommandArgs(url, TabMode.NewIfAvailable, browserExtension: new EnterpriseExtension(app)));
			Assert.True(Host.Pump(() => Host.WebViews().Any(w => w.Url == url && (until?.Invoke(w) ?? true))), "the page's script did not finish");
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

				Assert.Equal("Version " + BuildInfo.ApplicationVersionName, page.Title);
				Assert.Contains("Version " + BuildInfo.ApplicationVersionName, Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
