/*
 * Taps links on a served page and checks from screen dumps how many tab headers exist and which
 * tab is selected. Both are worked out by splitting the dump on "BrowserTabHeader".
 */
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>A page's target=_blank link, tapped, opens through the app's OnCreateWindow in a new, selected tab; a plain link in its own tab.</summary>
	[Collection("Device")]
	public class NewWindowLinkJobTests
	{
		/// <summary>
		/// Splitting yields one more part than there are headers. For example, "x BrowserTabHeader
		/// a BrowserTabHeader b" splits into 3 parts, which means 2 tabs.
		/// </summary>
		static int Tabs(string screen) => screen.Split("BrowserTabHeader").Length - 1;
		/// <summary>The selected tab's title: its header shows the tab menu button.</summary>
		static string Selected(string screen) => Regex.Match(screen.Split("BrowserTabHeader").Single(h => h.Contains("#header_menu_view")), "#header_text_view \"([^\"]*)\"").Groups[1].Value;

		[Fact]
		public void TargetBlankLinksOpenNewSelectedTabsAndAPlainLinkItsOwnTab()
		{
			if (Fresh.Elsewhere(this)) return;
			// The link targets b, c and d come from a second server, so they sit on a different
			// port from the links page.
			using var pages = EnterpriseAppTests.Serve(out int to);
			var at = "http://localhost:" + to + "/";
			using var server = EnterpriseAppTests.Serve(out int port, "<html><head><title>Links</title></head><body><a href='" + at + "b' target='_blank'>to b</a> " +
				"<a href='" + at + "c' target='_blank'>to c</a> <a href='" + at + "d'>to d</a></body></html>");
			Host.Launch("http://localhost:" + port + "/links");
			try
			{
				int tabs = Tabs(Host.Command("dump"));
				// Each target=_blank link adds one tab: b brings the count to tabs + 1, and c to
				// tabs + 2.
				foreach (var (page, n) in new[] { ("b", 1), ("c", 2) })
				{
					Host.Command("tap \"to " + page + "\"");
					var screen = Host.Command("dump");
					Assert.Equal(tabs + n, Tabs(screen));
					Assert.Equal("Page " + page, Selected(screen));
					Assert.Contains("url=" + at + page + " title=\"Page " + page + "\"", screen);
					// Tapping "Links" selects the links tab again before the next link.
					Host.Command("tap \"Links\"");
				}
				Host.Command("tap \"to d\"");
				var last = Host.Command("dump");
				Assert.Equal(tabs + 2, Tabs(last));
				Assert.Equal("Page d", Selected(last));
				// The plain link loads in the links tab, so no tab is added and the Links title
				// leaves the screen.
				Assert.DoesNotContain("title=\"Links\"", last);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
				pages.Stop();
			}
		}
	}
}
