/*
 * Drives the started app through Host text commands and checks saved HTML forms. One test types a
 * login, submits it, accepts the save prompt, reopens the same URL and reads the filled fields
 * back through JavaScript. The other writes two forms for one page straight into the resolved
 * browser database and deletes one of them. Each test returns at once when Fresh.Elsewhere returns
 * true, and each sends quit in a finally block.
 */
using System.Linq;
using Android.Webkit;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.BrowserModel.HtmlFormModel;
using Lanrabex.Browser.Data;
using Lanrabex.ComponentModel;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Saved forms through the started app: a login the user typed, submitted and chose to save fills the form on the next visit.</summary>
	[Collection("Device")]
	public class SavedFormsJobTests
	{
		[Fact]
		public void SavedLoginIsFilledIntoTheFormOnTheNextVisit()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Login</title></head><body><form action='/signed-in' method='post'>" +
				"<label>User <input type='text' name='user'></label><label>Password <input type='password' name='pass'></label><button type='submit'>Sign in</button></form></body></html>");
			string url = "http://localhost:" + port + "/login";
			Host.Launch(url);
			try
			{
				Host.Command("text \"User\" alice");
				Host.Command("text \"Password\" s3cret");
				Host.Command("tap \"Sign in\"");
				// The save prompt must be in the screen dump right after the submit, and tapping
				// its OK button is what stores the typed values.
				Assert.Contains(AppResources.BrowserViewModel_SavePasswordForPage_Body, Host.Command("dump"));
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");

				// Menu, typing the URL into AddressBar_EditText, then Enter loads the login page
				// again, which is the next visit the saved form should fill.
				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText " + url);
				Host.Command("key Enter");

				// Single throws unless exactly one WebView shows the login URL.
				var page = Host.WebViews().Single(w => w.Url == url);
				string filled = null;
				// EvaluateJavascript hands the result back as a JSON value through an asynchronous
				// callback. A string therefore keeps its quotes, as the expected value does, and
				// Host.Pump waits until the callback has set filled.
				page.EvaluateJavascript("document.forms[0].user.value + ' ' + document.forms[0].pass.value", new ValueCallback(v => filled = v?.ToString()));
				Assert.True(Host.Pump(() => filled != null));
				Assert.Equal("\"alice s3cret\"", filled);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void DeletingOneSavedFormOfAPageKeepsItsOtherForms()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch(null);
			try
			{
				var database = Dependency.Resolve<IBrowserDatabase>();
				const string url = "http://localhost/forms";
				foreach (var id in new[] { "login", "search" })
				{
					var form = new HtmlForm { FormOnPageId = id, PageWithFormUrl = url, PageWithFormHost = "localhost" };
					form.Fields.Add(new HtmlFormField { FieldName = id, FieldValue = "x" });
					database.SaveHtmlForm(form).Wait();
				}
				// A result of 1 means exactly one form row matched the page URL and the "login"
				// id.
				Assert.Equal(1, database.DeleteHtmlForm(url, "login").Result);
				Assert.Equal("search", database.GetHtmlForms(url).Result.Single().FormOnPageId);
				// Each form's only field is named after its form id, so an empty result shows the
				// deleted form's fields went with it.
				Assert.Empty(database.QueryAsync<HtmlFormField>("SELECT * FROM HtmlFormField WHERE FieldName = ?", "login").Result);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
