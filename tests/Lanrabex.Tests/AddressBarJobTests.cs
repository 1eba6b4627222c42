/*
 * Checks the address bar's refresh and stop buttons and the fingerprint switch by driving the
 * launched app through Host text commands and reading its screen dump. Each test returns at once
 * when Fresh.Elsewhere says so, launches the app, works the screen and always sends quit in a
 * finally block. The refresh test counts hits on a local HttpListener. The stop test uses a
 * TcpListener that accepts connections but never answers, so the load stays pending until it is
 * stopped.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using Lanrabex.Browser.Resources;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The address bar's refresh/stop button and the fingerprint switch, through the started app's screen.</summary>
	[Collection("Device")]
	public class AddressBarJobTests
	{
		/// <summary>
		/// The stop button's glyph text. Taps find the button by this text, and dump lookups expect
		/// a TextView with it while a page is loading.
		/// </summary>
		const string Stop = "\ue047";

		[Fact]
		public void RefreshButtonRequestsTheServedPageAgain()
		{
			if (Fresh.Elsewhere(this)) return;
			// requests is shared with the listener task, so it is only bumped through
			// Interlocked.Increment. The port is picked at random from 20000 to 59999.
			int requests = 0, port = new Random().Next(20000, 60000);
			using var server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// Serves a tiny titled page to every request and counts each one. Exceptions are
			// swallowed so one failed context does not end the loop, and the loop ends once the
			// listener stops listening.
			Task.Run(() =>
			{
				while (server.IsListening)
					try { var c = server.GetContext(); Interlocked.Increment(ref requests); c.Response.OutputStream.Write("<html><title>Counted</title></html>"u8); c.Response.Close(); }
					catch (Exception) { }
			});
			Host.Launch("http://127.0.0.1:" + port + "/");
			try
			{
				// The baseline is taken after launch, so the first page load is not counted and
				// the assert expects exactly one new request.
				int before = requests;
				Host.Command("tap ApplicationBar_ExpandButton");
				Host.Command("tap \"" + MaterialIconCharacters.Refresh + "\"");
				Assert.Equal(before + 1, requests);
			}
			finally { Host.Command("quit"); }
		}

		[Fact]
		public void StopButtonShowsWhileLoadingAndEndsALoadThatNeverAnswers()
		{
			if (Fresh.Elsewhere(this)) return;
			// Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
			// the address is typed.
			var hang = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0); // accepts and never answers
			hang.Start();
			Host.Launch();
			try
			{
				Host.Command("tap ApplicationBar_ExpandButton");
				Host.Command("text AddressBar_EditText http://127.0.0.1:" + ((IPEndPoint)hang.LocalEndpoint).Port + "/");
				Host.Command("key Enter");
				Host.Command("tap ApplicationBar_ExpandButton");
				// The bar is expanded again so that the dump lists the button, which must show the
				// stop glyph while the load hangs.
				Assert.Contains("TextView \"" + Stop + "\"", Host.Command("dump"));
				Host.Command("tap \"" + Stop + "\"");
				// After the stop tap, no WebView may still report IsLoading, and the button must
				// show the refresh glyph again.
				Assert.DoesNotContain(Host.WebViews(), w => w.IsLoading);
				Host.Command("tap ApplicationBar_ExpandButton");
				Assert.Contains("TextView \"" + MaterialIconCharacters.Refresh + "\"", Host.Command("dump"));
			}
			finally { Host.Command("quit"); hang.Stop(); }
		}

		[Fact]
		public void FingerprintSwitchDoesNotMoveWhileNoPasscodeIsSet()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				Host.Command("key Menu");
				Host.Command("tap \"Options\"");
				Host.Command("tap \"Require fingerprint authorization at launch\" Switch");
				// The regex expects the switch row to read [x] and (disabled) after the tap.
				Assert.Matches("fingerprint authorization at launch\"\\s+Switch \\[x\\] \\(disabled\\)", Host.Command("dump"));
			}
			finally { Host.Command("quit"); }
		}
	}
}
