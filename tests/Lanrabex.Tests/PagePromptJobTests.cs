using System.Linq;
using AndroidHost;
using Lanrabex.Browser;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Page prompts through the started app: a served page's alert, confirm and prompt show the app's dialogs, whose answers reach the page.</summary>
	[Collection("Device")]
	public class PagePromptJobTests
	{
		/// <summary>A served page with a button per script; each script ends by setting the page's title.</summary>
		static string Page(params (string Button, string Script)[] buttons) => "<html><head><title>Start</title></head><body>" +
			string.Concat(buttons.Select((b, i) => "<button id='b" + i + "'>" + b.Button + "</button>")) + "<script>" +
			string.Concat(buttons.Select((b, i) => "document.getElementById('b" + i + "').addEventListener('click', function () { " + b.Script + " });")) + "</script></body></html>";

		static string PageTitle() => Host.WebViews().Single(w => w.Url?.StartsWith("http://localhost") == true).Title;

		[Fact]
		public void AlertConfirmAndPromptShowTheAppsDialogAndTheAnswersReachThePage()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, Page(("Alert", "alert('Hello there'); document.title = 'Went on';"),
				("Confirm", "document.title = 'Answered ' + confirm('Sure?');"), ("Prompt", "document.title = 'Typed ' + prompt('Your name?', '');")));
			Host.Launch("http://localhost:" + port + "/dialogs");
			try
			{
				Host.Command("tap \"Alert\"");
				Assert.Contains("\"Hello there\"", Host.Command("dump"));
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.Equal("Went on", PageTitle());

				Host.Command("tap \"Confirm\"");
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Assert.Equal("Answered true", PageTitle());
				Host.Command("tap \"Confirm\"");
				Host.Command("tap \"" + AppResources.Dialog_Cancel + "\"");
				Assert.Equal("Answered false", PageTitle());

				Host.Command("tap \"Prompt\"");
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
	}
}
