/*
 * Checks through Host commands that taps and dumps act only on what a user sees. After two more
 * tabs are opened, the selected tab's menu closes that tab alone, and the app bar's Options row
 * shows only while the menu is open.
 */
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Taps and dump reach only what a user sees: the selected tab's menu button, not a hidden one; no rows of the collapsed app bar.</summary>
	[Collection("Device")]
	public class VisibleTapJobTests
	{
		[Fact]
		public void TheMenuButtonOfTheSelectedTabOpensThatTabsMenu()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			Host.Launch("http://localhost:" + port + "/one");
			try
			{
				foreach (var page in new[] { "two", "three" })
				{
					// Each pass opens a new tab and loads the next page in it, leaving tabs on
					// pages one, two and three.
					Host.Command("tap \"New tab\"");
					Host.Command("key Menu");
					Host.Command("text AddressBar_EditText http://localhost:" + port + "/" + page);
					Host.Command("key Enter");
				}
				// Page two is selected first, so header_menu_view taps its button and Close tab
				// must remove Page two while Page three stays.
				Host.Command("tap \"Page two\"");
				Host.Command("tap header_menu_view");
				Host.Command("tap \"Close tab\"");
				var screen = Host.Command("dump");
				Assert.DoesNotContain("\"Page two\"", screen);
				Assert.Contains("\"Page three\"", screen);
			}
			finally { Host.Command("quit"); server.Stop(); }
		}

		[Fact]
		public void TheCollapsedAppBarShowsNoMenuRowsUntilItOpens()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				Assert.DoesNotContain("\"Options\"", Host.Command("dump"));
				Host.Command("key Menu");
				Assert.Contains("\"Options\"", Host.Command("dump"));
				Host.Command("back");
				Assert.DoesNotContain("\"Options\"", Host.Command("dump"));
			}
			finally { Host.Command("quit"); }
		}
	}
}
