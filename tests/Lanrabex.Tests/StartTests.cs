/*
 * Launches the app on a page from a local test server and checks that exactly one web view shows
 * it and that the dump carries its title. It then types a second address into the address bar and
 * checks that a web view reaches that page and that the browser database holds a recent history
 * row for it.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Lanrabex.Browser.Data;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class StartTests
	{
		[Fact]
		public void HostStartsTheAppOnAServedPageAndTheAddressBarLoadsAnotherWithAHistoryRow()
		{
			if (Fresh.Elsewhere(this)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string root = "http://localhost:" + port + "/"; // 127.0.0.1 is the address of the app's own local app server

			var activity = Host.Launch(root + "one");
			try
			{
				var page = Assert.Single(Host.WebViews(), w => w.Url == root + "one");
				Assert.Equal(root + "one", page.Url);
				Assert.Contains("title=\"Page one\"", Host.Command("dump"));

				Host.Command("key Menu");
				Host.Command("text AddressBar_EditText " + root + "two");
				Host.Command("key Enter");

				Assert.Contains(Host.WebViews(), w => w.Url == root + "two" && w.Title == "Page two");
				// The query is bounded by a time five minutes before now, so history rows from
				// earlier runs on the same address are not asked for.
				var rows = Dependency.Resolve<IBrowserDatabase>().SelectHistoryItemsAsync(root + "two", DateTime.UtcNow.AddMinutes(-5)).Result;
				Assert.NotEmpty(rows);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}
	}
}
