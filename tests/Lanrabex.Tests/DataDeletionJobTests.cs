/*
 * Drives the app's menus through Host commands against a local HttpListener to check that deleting
 * data removes the ticked targets, both on demand and on exit. The exit case spans two launches
 * over one data folder: the first saves a login form, ticks cookies and saved passwords and turns
 * on deletion on exit, and the second, started fresh on that folder, must find no cookie, saved
 * form or recent history.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Webkit;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel.HtmlFormModel;
using Lanrabex.Browser.Data;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Deleting browsing data (history, cookies, saved forms) now and on exit, with the targets chosen in the delete-data list.</summary>
	[Collection("Device")]
	public class DataDeletionJobTests
	{
		/// <summary>Serves a page that sets a cookie (but at /done); the login page submits its form (a name and a password) once the app watches it.</summary>
		static HttpListener Serve(out string url)
		{
			var server = new HttpListener();
			// The port is drawn from 20000 to 59999, since Next's upper bound is exclusive, so
			// leftover listeners from other runs are unlikely to clash.
			int port = new Random().Next(20000, 60000);
			server.Prefixes.Add(url = "http://localhost:" + port + "/");
			server.Start();
			// Requests are answered on a background task while the listener runs; the catch
			// absorbs the exception GetContext throws once Stop is called, ending the loop
			// quietly.
			Task.Run(() =>
			{
				while (server.IsListening)
					try
					{
						var c = server.GetContext();
						// The script polls every 100 ms and submits the form only on /login once
						// HTMLFormElement.prototype.surfy_backup_submit exists, so the app sees
						// the posted name and password.
						var body = Encoding.UTF8.GetBytes("<html><head><title>Login</title></head><body><form method='post' action='/done'><input name='user' value='bob'>"
							+ "<input type='password' name='pw' value='secret'></form><script>var t = setInterval(function () { if (location.pathname == '/login' "
							+ "&& HTMLFormElement.prototype.surfy_backup_submit) { clearInterval(t); document.forms[0].submit(); } }, 100);</script></body></html>");
						if (c.Request.Url.AbsolutePath != "/done") // the page a relaunch restores sets none
							c.Response.AddHeader("Set-Cookie", "sid=abc; Max-Age=86400; Path=/");
						c.Response.OutputStream.Write(body);
						c.Response.Close();
					}
					catch (Exception) { }
			});
			return server;
		}

		static void Launch(string url, string data = null)
		{
			Host.Launch(url, data);
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
		}

		/// <summary>Taps as the user would, passing the unlicensed app's nag screen first where it came up.</summary>
		static void Tap(string what)
		{
			if (ViewHost.Find(ViewHost.TopWindow(ActivityThread.Current), "nagMessage") != null)
				Host.Command("tap continueButton");
			// The tap command is expected to answer with an empty string; any other answer fails
			// the test with the host's message.
			Assert.Equal("", Host.Command("tap " + what));
		}

		/// <summary>
		/// Pumps the host until the task completes rather than blocking on it, then returns the
		/// result; a timeout fails with "timed out".
		/// </summary>
		static T Wait<T>(Task<T> task)
		{
			Assert.True(Host.Pump(() => task.IsCompleted), "timed out");
			return task.Result;
		}

		/// <summary>
		/// Resolved on every access, so each launch's own database is the one queried.
		/// </summary>
		static IBrowserDatabase Database => Dependency.Resolve<IBrowserDatabase>();

		/// <summary>Options, then the gear beside "Delete data on exit": the delete-data list, where cookies and saved passwords are chosen.</summary>
		static void ChooseCookiesAndPasswords()
		{
			Host.Command("key Menu");
			Tap("\"Options\"");
			Tap("\"" + Lanrabex.Browser.Resources.MaterialIconCharacters.Options + "\"");
			Tap("\"Cookies\"");
			Tap("\"Saved passwords\"");
			// The dump marks ticked check boxes with [x], confirming both taps took effect before
			// going back.
			Assert.Contains("CheckBox \"Cookies\" [x]", Host.Command("dump"));
			Assert.Contains("CheckBox \"Saved passwords\" [x]", Host.Command("dump"));
			Host.Command("back");
		}

		[Fact]
		public void DeleteDataNowDeletesTheTargetsTickedInTheDeleteDataList()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = Serve(out string url);
			Launch(url + "one");
			try
			{
				// Loading "one" sets the cookie, so it must exist before anything is deleted.
				Assert.NotNull(CookieManager.Instance.GetCookie(url));
				ChooseCookiesAndPasswords();
				Tap("\"" + AppResources.Option_DeleteDataNow_Title + "\"");
				Assert.True(Host.Pump(() => CookieManager.Instance.GetCookie(url) == null), "cookie kept");
				// History for the page visited in the last five minutes must be empty as well.
				Assert.Empty(Wait(Database.SelectHistoryItemsAsync(url + "one", DateTime.UtcNow.AddMinutes(-5))));
			}
			finally { Host.Command("quit"); }
		}

		[Fact]
		public void DeleteDataOnExitLeavesTheNextLaunchNoHistoryCookieOrSavedForm()
		{
			using var server = Serve(out string url);
			string data = Path.Combine(Path.GetTempPath(), "android-host", "deletion-" + Guid.NewGuid().ToString("N"));
			// Both steps receive the same url and data folder, so the second launch opens the data
			// the first one left behind.
			Fresh.Run(GetType(), nameof(SaveLoginAndExit), url, data);
			Fresh.Run(GetType(), nameof(NothingIsLeft), url, data);
		}

		static void SaveLoginAndExit(string url, string data)
		{
			Launch(url + "one", data);
			try
			{
				Host.Command("key Menu");
				// Typing /login into the address bar loads the form page, whose script submits it
				// and leads to the offer to save the password.
				Host.Command("text AddressBar_EditText " + url + "login");
				Host.Command("key Enter");
				Assert.True(Host.Pump(() => Host.Command("dump").Contains(AppResources.BrowserViewModel_SavePasswordForPage_Caption)), "no offer to save the password");
				Tap("\"Dialog ok\"");
				Assert.NotEmpty(Wait(Database.SelectAsync<HtmlForm>()));
				ChooseCookiesAndPasswords();
				// Delete-on-exit is switched on only after the targets are ticked; the checks that
				// follow confirm the cookie and history still exist before the quit in finally.
				Tap("\"" + AppResources.Options_DeleteDataOnExit_Title + "\" Switch");
				Host.Command("back");
				Assert.True(AppSettings.Instance.DeleteDataOnExit);
				Assert.NotNull(CookieManager.Instance.GetCookie(url));
				Assert.NotEmpty(Wait(Database.SelectHistoryItemsAsync(url + "one", DateTime.UtcNow.AddMinutes(-5))));
			}
			finally { Host.Command("quit"); }
		}

		static void NothingIsLeft(string url, string data)
		{
			// No URL is given, so any cookie found would have survived the exit rather than come
			// from a new load; a restored /done page sets none.
			Launch(null, data);
			try
			{
				Assert.Null(CookieManager.Instance.GetCookie(url));
				Assert.Empty(Wait(Database.SelectAsync<HtmlForm>()));
				Assert.Empty(Wait(Database.SelectHistoryItemsAsync(url + "one", DateTime.UtcNow.AddMinutes(-5))));
			}
			finally { Host.Command("quit"); }
		}
	}
}
