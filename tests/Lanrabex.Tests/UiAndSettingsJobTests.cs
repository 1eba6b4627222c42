using System;
using System.Linq;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Lanrabex.Browser.Data;
using Lanrabex.Browser;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The UI and the settings and privacy jobs through the started app.</summary>
	[Collection("Device")]
	public class UiAndSettingsJobTests
	{
		static void OnServedPage(Action<MainViewModel, string> test)
		{
			using var server = EnterpriseAppTests.Serve(out int port);
			string url = "http://localhost:" + port + "/one";
			Host.Launch(url);
			try
			{
				if (Host.Command("dump").Contains("#Welcome_SkipButton"))
					Host.Command("tap Welcome_SkipButton");
				test((MainViewModel)Dependency.Resolve<IMainViewModel>(), url);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		static void ConfirmDialog()
		{
			Android.App.AlertDialog dialog;
			lock (Android.App.Dialog.Showing)
				dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Last();
			dialog.GetButton((int)Android.Content.DialogButtonType.Positive).PerformClick();
			Host.Pump();
		}

		[Fact]
		public void PageTileIsDeletedAndRestoredInPlaceByUndo() => OnServedPage((main, url) =>
		{
			var launchpad = main.LaunchpadViewModel;
			var tile = launchpad.PagesTileRegion.Tiles[1];

			launchpad.ActivePageTile = tile;
			launchpad.DeletePageTileCommand.Execute(null);
			Host.Pump();
			Assert.DoesNotContain(tile, launchpad.PagesTileRegion.Tiles);

			launchpad.UndoCommand.Execute(null);
			Host.Pump();
			Assert.Same(tile, launchpad.PagesTileRegion.Tiles[1]);
		});

		[Fact]
		public void DeleteDataNowOptionDeletesTheBrowsingHistory() => OnServedPage((main, url) =>
		{
			var history = Dependency.Resolve<IBrowserDatabase>();
			Assert.NotEmpty(history.SelectHistoryItemsAsync(url, DateTime.UtcNow.AddMinutes(-5)).Result);

			var option = Dependency.Resolve<IUserOptionsService>().UserOptionGroupings.SelectMany(g => g)
				.Select(o => o.UserOption).OfType<CommandOption>().Single(o => o.Title == AppResources.Option_DeleteDataNow_Title);
			option.Command.Execute(null);
			Assert.True(Host.Pump(() => history.SelectHistoryItemsAsync(url, DateTime.UtcNow.AddMinutes(-5)).Result.Count == 0), "history kept");
		});
	}
}
