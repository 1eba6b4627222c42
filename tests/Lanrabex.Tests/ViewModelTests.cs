/*
 * Covers tab closing and reopening, the bookmark dialog, asynchronous command predicates and the
 * undo service. The first two tests launch the app on a served page through OnServedPage, act on
 * the resolved MainViewModel and pump the host after each command. The last two build
 * AsyncActionCommand and UndoService directly and start no app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AndroidHost;
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UndoModel;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class ViewModelTests
	{
		/// <summary>Launches the app on a served page and runs the test on its main view model and page address.</summary>
		static void OnServedPage(Action<MainViewModel, string> test, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			if (Fresh.Elsewhere(test, name)) return;
			using var server = EnterpriseAppTests.Serve(out int port);
			string url = "http://127.0.0.1:" + port + "/one";

			Host.Launch(url);
			try
			{
				test((MainViewModel)Dependency.Resolve<IMainViewModel>(), url);
			}
			finally
			{
				Host.Command("quit");
				server.Stop();
			}
		}

		[Fact]
		public void ClosedTabIsReopenedByUndoCloseTab() => OnServedPage((main, url) =>
		{
			int tabs = main.BrowserViewModels.Count;

			// The tab to close is picked by its address; Single fails unless exactly one tab shows
			// the served page.
			main.Commands.CloseTabCommand.Execute(main.BrowserViewModels.Single(b => b.Uri?.ToString() == url));
			Host.Pump();
			Assert.Equal(tabs - 1, main.BrowserViewModels.Count);
			Assert.DoesNotContain(Host.WebViews(), w => w.Url == url);

			main.Commands.UndoCloseTabCommand.Execute(null);
			Host.Pump();
			Assert.Equal(tabs, main.BrowserViewModels.Count);
			Assert.Contains(Host.WebViews(), w => w.Url == url);
		});

		[Fact]
		public void PageIsBookmarkedOnceTheBookmarkDialogIsConfirmed() => OnServedPage((main, url) =>
		{
			main.SelectedBrowserViewModel = main.BrowserViewModels.Single(b => b.Uri?.ToString() == url);
			main.Commands.AddToFavouritesCommand.Execute(null);
			Host.Pump();
			// Until the dialog is confirmed no favourite has the address, so the command alone
			// only opens the dialog.
			Assert.DoesNotContain(Lanrabex.Browser.Favourites.FavouritesSingleton.Instance.Favourites, f => f.Url == url);

			Android.App.AlertDialog dialog;
			lock (Android.App.Dialog.Showing)
				dialog = Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Last();
			// Clicking the positive button of the last AlertDialog shown is what adds the
			// favourite.
			dialog.GetButton((int)Android.Content.DialogButtonType.Positive).PerformClick();
			Host.Pump();
			Assert.Contains(Lanrabex.Browser.Favourites.FavouritesSingleton.Instance.Favourites, f => f.Url == url);
		});

		[Fact]
		public async Task CommandWithAnAsynchronousPredicateIsEnabledAsItsLastRefreshFound()
		{
			bool passwordRequired = false;
			var command = new AsyncActionCommand(_ => Task.CompletedTask, _ => Task.FromResult(passwordRequired));

			// With the predicate returning false, CanExecute is false once the awaited refresh
			// completes.
			await command.RefreshAsync();
			Assert.False(command.CanExecute(null));

			passwordRequired = true;
			// Refresh is not awaited; the test yields once and then expects Enabled and CanExecute
			// to follow the new predicate result.
			command.Refresh();
			await Task.Yield();
			Assert.True(command.Enabled);
			Assert.True(command.CanExecute(null));
		}

		[Fact]
		public void UndoRevertsTheLastUnitWithTheArgumentItWasMadeWith()
		{
			var done = new List<string>();
			var undoService = new UndoService();

			// PerformUnit runs the do action, and Undo runs the undo action with the same
			// argument, giving the two entries asserted below; afterwards the only unit is used
			// up.
			undoService.PerformUnit(new UndoableUnit<string>(e => done.Add("do " + e.Argument), e => done.Add("undo " + e.Argument), "Edit", "bookmark"));
			Assert.True(undoService.CanUndo());

			undoService.Undo();
			Assert.Equal(new[] { "do bookmark", "undo bookmark" }, done);
			Assert.False(undoService.CanUndo());
		}
	}
}
