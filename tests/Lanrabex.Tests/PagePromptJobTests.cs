/*
 * Serves pages whose buttons run a script that calls alert, confirm, prompt or geolocation, or
 * that hold a file input. The test taps them through Host commands, answers the app's dialog or
 * picker, and reads the outcome from the page's title, which every script sets last. Each fact
 * returns when Fresh.Elsewhere is true, and otherwise quits the app and stops the server in
 * finally.
 */
using System.IO;
using System.Linq;
using AndroidHost;
using Lanrabex.Browser;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Page prompts through the started app: a served page's alert, confirm and prompt show the app's dialogs, whose answers reach the page;
	/// its geolocation asks the app, and its file input the app's file picker.</summary>
	[Collection("Device")]
	public class PagePromptJobTests
	{
		/// <summary>A served page with a button per script, and the body given; each script ends by setting the page's title.</summary>
		static string Page((string Button, string Script)[] buttons, string body = "", string script = "") => "<html><head><title>Start</title></head><body>" + body +
			string.Concat(buttons.Select((b, i) => "<button id='b" + i + "'>" + b.Button + "</button>")) + "<script>" + script +
			string.Concat(buttons.Select((b, i) => "document.getElementById('b" + i + "').addEventListener('click', function () { " + b.Script + " });")) + "</script></body></html>";

		/// <summary>
		/// Picks the single WebView on a localhost address. Single fails if there is none or more
		/// than one.
		/// </summary>
		static string PageTitle() => Host.WebViews().Single(w => w.Url?.StartsWith("http://localhost") == true).Title;

		[Fact]
		public void AlertConfirmAndPromptShowTheAppsDialogAndTheAnswersReachThePage()
		{
			if (Fresh.Elsewhere(this)) return;
			// Button i gets the id "b" + i, and its click listener runs its script. The alert
			// script sets the title only after alert returns, so "Went on" shows that the dialog
			// was dismissed.
			using var server = EnterpriseAppTests.Serve(out int port, Page(new[] { ("Alert", "alert('Hello there'); document.title = 'Went on';"),
				("Confirm", "document.title = 'Answered ' + confirm('Sure?');"), ("Prompt", "document.title = 'Typed ' + prompt('Your name?', '');") }));
			Host.Launch("http://localhost:" + port + "/dialogs");
			try
			{
				Host.Command("tap \"Alert\"");
				Assert.Contains("\"Hello there\"", Host.Command("dump"));
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.Equal("Went on", PageTitle());

				Host.Command("tap \"Confirm\"");
				// confirm returns true for OK and false for Cancel, and the title shows that value
				// as text.
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.Equal("Answered true", PageTitle());
				Host.Command("tap \"Confirm\"");
				Host.Command("tap \"" + AppResources.Dialog_Cancel + "\"");
				Assert.Equal("Answered false", PageTitle());

				Host.Command("tap \"Prompt\"");
				// Types into the EditText of the dialog headed by the prompt's question. prompt
				// then returns the typed text once OK is tapped.
				Host.Command("text \"Your name?\" EditText Bob");
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.Equal("Typed Bob", PageTitle());
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void GeolocationGivesTheDevicesPositionWhenAllowedAndTheErrorOnceOptionsRefuseIt()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page(new[] { ("Locate", "navigator.geolocation.getCurrentPosition(function (p) { document.title = 'Position ' + " +
				"p.coords.latitude + ',' + p.coords.longitude; }, function (e) { document.title = 'Refused ' + e.code; });") }));
			Host.Launch("http://localhost:" + port + "/geolocation");
			try
			{
				// Sets the position the page will receive. The coordinates come back unchanged in
				// the title.
				Host.Command("location 51.5 -0.125");
				Host.Command("tap \"Locate\"");
				Assert.Equal("Position 51.5,-0.125", PageTitle());

				// Turns the geolocation option off through the switch on the options screen, then
				// returns to the page.
				foreach (var line in new[] { "key Menu", "tap \"Options\"", "tap \"" + AppResources.Options_AllowPagesToKnowGeolocation_Title + "\" Switch", "back" })
					Host.Command(line);
				Host.Command("tap \"Locate\"");
				// Code 1 is the geolocation API's permission-denied error.
				Assert.Equal("Refused 1", PageTitle());
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void FileInputGetsTheFilePickedInTheAppsPickerAndNoneWhenItIsCancelled()
		{
			if (Fresh.Elsewhere(this)) return;
			// A fresh temporary directory holds the file, so its name is exactly report.txt.
			var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "report.txt");
			File.WriteAllText(file, "hello");
			// There are no buttons. The label wraps the input, so tapping "Upload" opens the
			// picker. The change handler puts the first file's name in the title, and the cancel
			// handler puts the file count.
			using var server = EnterpriseAppTests.Serve(out int port, Page(new (string, string)[0], "<label>Upload <input type='file' id='f'></label>",
				"var f = document.getElementById('f'); f.addEventListener('change', function () { document.title = 'Picked ' + f.files[0].name; });" +
				"f.addEventListener('cancel', function () { document.title = 'Picked ' + f.files.length; });"));
			Host.Launch("http://localhost:" + port + "/upload");
			try
			{
				Host.Command("tap \"Upload\"");
				// Back cancels the picker, which leaves 0 files.
				Host.Command("back");
				Assert.Equal("Picked 0", PageTitle());

				Host.Command("tap \"Upload\"");
				// "pick" hands the file's path to the open picker.
				Host.Command("pick " + file);
				Assert.Equal("Picked report.txt", PageTitle());
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
