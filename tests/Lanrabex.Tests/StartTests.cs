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
			using var server = new HttpListener();
			int port = new Random().Next(20000, 60000);
			string root = "http://localhost:" + port + "/"; // 127.0.0.1 is the address of the app's own local app server
			server.Prefixes.Add(root);
			server.Start();
			Task.Run(() =>
			{
				while (server.IsListening)
				{
					try
					{
						var c = server.GetContext();
						var body = Encoding.UTF8.GetBytes("<html><head><title>Page " + c.Request.Url.AbsolutePath.Trim('/') + "</title></head><body>hi</body></html>");
						c.Response.ContentType = "text/html";
						c.Response.OutputStream.Write(body);
						c.Response.Close();
					}
					catch (Exception) { }
				}
			});

			var activity = Host.Launch(root + "one");
			try
			{
				var page = Assert.Single(Host.WebViews(), w => w.Url == root + "one");
				Assert.Equal(root + "one", page.Url);
				Assert.Contains("title=\"Page one\"", Host.Command("dump"));

				Host.Command("text AddressBar_EditText " + root + "two");
				Host.Command("key Enter");

				Assert.Contains(Host.WebViews(), w => w.Url == root + "two" && w.Title == "Page two");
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
