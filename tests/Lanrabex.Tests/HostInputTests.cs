/*
 * Drives the running app with text commands sent through Host (key presses, typed text, taps and
 * holds on labels) and then reads the screen back with the "dump" command to check what it shows.
 * Each fact returns at once when Fresh.Elsewhere is true. Otherwise it launches the app, runs its
 * steps and, in finally, sends "quit" and stops the server it started, so every path ends the same
 * way. The certificate test gets its page from a TLS listener built here, and the other facts use
 * EnterpriseAppTests.Serve.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using AndroidHost;
using Lanrabex.Browser;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The host's typed input reaches the top window (dialogs, menus), list rows and page links, as a user of the device would.</summary>
	[Collection("Device")]
	public class HostInputTests
	{
		/// <summary>Serves a page titled "Secure page" over https with a self-signed certificate, at 127.0.0.1.</summary>
		static TcpListener ServeHttps(out int port)
		{
			// A new key and certificate are made on every call. The validity runs from a day ago
			// to a day ahead, so the dates pass any check, but the certificate is still
			// self-signed and names localhost while the test dials 127.0.0.1.
			using var key = RSA.Create(2048);
			var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			// The certificate is exported to PFX and loaded back with no password, so it carries
			// its private key in a form SslStream can use in AuthenticateAsServerAsync.
			var cert = X509CertificateLoader.LoadPkcs12(request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)).Export(X509ContentType.Pfx), null);
			// Port 0 lets the system choose a free port. Reading LocalEndpoint after Start gives
			// the caller the actual number.
			var server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			port = ((IPEndPoint)server.LocalEndpoint).Port;
			// The accept loop runs in the background. It returns only when AcceptTcpClientAsync
			// throws, which happens once the caller stops the listener.
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient c;
					try { c = await server.AcceptTcpClientAsync(); } catch (Exception) { return; }
					// Each connection gets its own task, so a client stuck in the handshake does
					// not hold up later accepts.
					_ = Task.Run(async () =>
					{
						using (c)
						using (var ssl = new SslStream(c.GetStream()))
							try
							{
								// This throws when the client aborts the handshake over the
								// certificate. The catch below then drops that connection.
								await ssl.AuthenticateAsServerAsync(cert);
								var buffer = new byte[8192];
								// Reads until the blank line that ends the request headers and
								// ignores any body. For example, a request ending in "Host:
								// x\r\n\r\n" stops the loop once those last four bytes have
								// arrived.
								for (int n = 0; !Encoding.ASCII.GetString(buffer, 0, n).Contains("\r\n\r\n");) n += await ssl.ReadAsync(buffer, n, buffer.Length - n);
								var body = Encoding.UTF8.GetBytes("<html><head><title>Secure page</title></head><body>hi</body></html>");
								// Content-Length is the byte count of the UTF-8 body. Connection:
								// close tells the client that the socket ends after this one
								// response.
								await ssl.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nConnection: close\r\nContent-Length: " + body.Length + "\r\n\r\n"));
								await ssl.WriteAsync(body);
							}
							catch (Exception) { } // the client refused the certificate
					});
				}
			});
			// The caller owns the listener and must Stop it, which also ends the accept loop.
			return server;
		}

		/// <summary>
		/// The whole dump goes into the failure message, so a failed check shows what the screen
		/// held.
		/// </summary>
		static void Shows(string dump, string text) => Assert.True(dump.Contains(text), "not in the dump: " + text + "\n" + dump);

		/// <summary>
		/// Opens the address bar with the Menu key, fills the view whose id name is
		/// AddressBar_EditText and submits with Enter.
		/// </summary>
		static void Type(string address)
		{
			Host.Command("key Menu");
			Host.Command("text AddressBar_EditText " + address);
			Host.Command("key Enter");
		}

		[Fact]
		public void UntrustedCertificateAsksInADialogWhoseButtonLoadsThePage()
		{
			if (Fresh.Elsewhere(this)) return;
			// The server starts first, so its port is known when the URL is built.
			var server = ServeHttps(out int port);
			Host.Launch();
			try
			{
				string url = "https://127.0.0.1:" + port + "/";
				Type(url);
				var dump = Host.Command("dump");
				// The dialog's title, body and button come from AppResources, so these checks
				// follow the app's own strings.
				Shows(dump, "#Title \"" + AppResources.Dialog_CertificateInvalid_Title + "\"");
				Shows(dump, "#Message \"" + AppResources.Dialog_CertificateInvalid_Body + "\"");
				Shows(dump, "Button \"" + AppResources.Dialog_Ok + "\"");
				// With no WebView in the dump, the dump covers only the dialog's window and not
				// the page behind it.
				Assert.DoesNotContain("WebView", dump); // the dialog is the top window

				// Tapping OK accepts the certificate. The page then loads, and its title from the
				// served HTML shows beside the URL.
				Host.Command("tap \"" + AppResources.Dialog_Ok + "\"");
				Shows(Host.Command("dump"), "url=" + url + " title=\"Secure page\"");
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void TypedTitleListsTheVisitedPageAsARowThatATapOpens()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string root = "http://localhost:" + port + "/";
			Host.Launch(root + "start");
			try
			{
				// The served page's title follows its path, which is why the later checks look for
				// "Page visited".
				Type(root + "visited");
				Type(root + "other");
				Host.Command("key Menu");
				Host.Command("tap AddressBar_EditText");
				// The typed text includes "Page ", which the address lacks, so a row can match
				// only by the page's title.
				Host.Command("text AddressBar_EditText Page visi");
				// Suggestions appear after typing, so the test pumps until the row shows before
				// matching.
				Host.Pump(() => Host.Command("dump").Contains("TextView \"Page visited\""));
				// The regex needs the row's TextView right after the tileGrid line with one token
				// in between, which places it inside the suggestions grid.
				Assert.Matches("SearchSuggestionsView #tileGrid\\s+\\S+\\s+TextView \"Page visited\"", Host.Command("dump"));

				Host.Command("tap \"Page visited\"");
				// "(focused)" marks the tab the row opened as the selected one.
				Shows(Host.Command("dump"), "url=" + root + "visited title=\"Page visited\" (focused)");
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void TapOnTheSwitchBesideAnOptionsLabelChangesTheOption()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// Navigates through the navigation service instead of the menu, then pumps until
				// the options activity is current so the tap can find its views.
				Calcium.Dependency.Resolve<Calcium.Services.INavigationService>().Navigate(Routes.Options);
				Host.Pump(() => Android.App.ActivityThread.Current is Lanrabex.Browser.Views.OptionsTabsActivity);
				bool before = AppSettings.Instance.RestoreTabsAtStartup;
				// The tap targets the Switch beside the label, not the label itself.
				Host.Command("tap \"" + AppResources.Options_RestoreTabsAtStartup + "\" Switch");
				Assert.Equal(!before, AppSettings.Instance.RestoreTabsAtStartup);
				// The dump puts the Switch on the line after its label at a fixed indent. "[x]"
				// means on and "[ ]" means off, so a setting that started false must now show
				// "[x]".
				Shows(Host.Command("dump"), AppResources.Options_RestoreTabsAtStartup + "\"\n              Switch " + (before ? "[ ]" : "[x]"));
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void HoldOnAPageLinkShowsTheLinkMenuWhoseItemOpensItInANewTab()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Links</title></head><body><p>See <a href=\"/next\">the next page</a>.</p></body></html>");
			string root = "http://localhost:" + port + "/";
			Host.Launch(root + "links");
			try
			{
				// A hold is a long press on the link's text, which opens the link menu.
				Host.Command("hold \"the next page\"");
				var menu = Host.Command("dump");
				Shows(menu, "TextView \"" + AppResources.WebBrowser_ContextMenu_OpenLinkInNewForegroundTab + "\"");
				Shows(menu, "TextView \"" + AppResources.WebBrowser_ContextMenu_CopyLink + "\"");
				// Only the menu closes here. The page stays loaded and focused.
				Host.Command("back"); // closes the menu
				Shows(Host.Command("dump"), "url=" + root + "links title=\"Links\" (focused)");

				Host.Command("hold \"the next page\"");
				Host.Command("tap \"" + AppResources.WebBrowser_ContextMenu_OpenLinkInNewForegroundTab + "\"");
				var dump = Host.Command("dump");
				Shows(dump, "url=" + root + "next title=\"Links\" (focused)"); // the server serves one page at every path
				// The original tab still exists at its own address.
				Shows(dump, "url=" + root + "links title=\"Links\"");
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
