using System;
using System.Linq;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>Browsing jobs through the started app: the user's commands on a served page.</summary>
	[Collection("Device")]
	public class BrowsingJobTests
	{
		static void OnServedPage(Action<MainViewModel, string> test)
		{
			using var server = EnterpriseAppTests.Serve(out int port);
			string root = "http://localhost:" + port + "/";
			Host.Launch(root + "one");
			try
			{
				test((MainViewModel)Dependency.Resolve<IMainViewModel>(), root);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		static string Url(MainViewModel main) => main.SelectedBrowserViewModel?.Uri?.ToString();

		[Fact]
		public void BackForwardAndHomeMoveTheSelectedTab() => OnServedPage((main, root) =>
		{
			Host.Command("text AddressBar_EditText " + root + "two");
			Host.Command("key Enter");
			Assert.Equal(root + "two", Url(main));

			main.Commands.NavigateBackCommand.Execute(null);
			Host.Pump();
			Assert.Equal(root + "one", Url(main));
			main.Commands.NavigateForwardCommand.Execute(null);
			Host.Pump();
			Assert.Equal(root + "two", Url(main));

			AppSettings.Instance.HomePageUrl = root + "home";
			main.Commands.NavigateHomeCommand.Execute(null);
			Host.Pump();
			Assert.Equal(root + "home", Url(main));
		});

		[Fact]
		public void SettingsUrlTypedInTheAddressBarSetsTheSetting() => OnServedPage((main, root) =>
		{
			Assert.False(AppSettings.Instance.YTBackgroundEnabled);
			Host.Command("text AddressBar_EditText browser://settings?ytbackground=true");
			Host.Command("key Enter");
			Assert.True(AppSettings.Instance.YTBackgroundEnabled);
			Assert.Equal(root + "one", Url(main));
		});
	}
}
