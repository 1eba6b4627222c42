/*
 * Adds the Android-specific parts of the favourites view model. It sets IncrementalLoadReady once
 * on a qualifying loading message and exposes import and export commands. It also finishes the
 * sort flow started by SortBy: when the sort-field list page reports a click,
 * HandleSortFieldSelected closes that page and passes the chosen field to SortByCore, which
 * reloads the displayed groups.
 */
#region Using Directives

using Calcium;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Resources;
using Lanrabex.Browser.Views.Favourites;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Threading.Tasks;
using StyleableCommand = Lanrabex.UI.Xaml.StyleableCommand;

#endregion

namespace Lanrabex.Browser.Views
{
	public partial class FavouritesViewModel : IMessageSubscriber<IncrementalLoadingMessage>
	{
		readonly StyleableCommand importCommand;
		readonly StyleableCommand exportCommand;

		Task IMessageSubscriber<IncrementalLoadingMessage>.ReceiveMessageAsync(IncrementalLoadingMessage message)
		{
			// The flag only moves from false to true here. A message whose
			// LoadIfPriorityLessThanValue is 18 or less leaves it unchanged, and this handler
			// never resets it.
			if (!IncrementalLoadReady && message.LoadIfPriorityLessThanValue > 18)
			{
				IncrementalLoadReady = true;
			}

			return Task.CompletedTask;
		}

		public IStyleableCommand ImportCommand => importCommand;

		/// <summary>
		/// Because this method is async void, an exception escaping it could not be caught by the
		/// command's caller, so any failure during import is caught and only written to debug
		/// output.
		/// </summary>
		private async void Import(object arg)
		{
			try
			{
				FavouritesImporter importer = new FavouritesImporter();

				await importer.Import(FavouritesImporter.sample);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
			}
		}

		public IStyleableCommand ExportCommand => exportCommand;

		private void Export(object arg)
		{
		}

		void HandleSortFieldSelected(object itemSelectArg)
		{
			// Going back happens before the argument is checked, so the selection page closes even
			// when the argument is not a SelectableItem and no sort is applied.
			if (NavigationService.CanGoBack)
			{
				NavigationService.GoBack();
			}

			SelectableItem item = itemSelectArg as SelectableItem;
			
			if (item == null)
				return;
			
			SortByCore((SortableBookmarkField) item.Item);
		}
	}
}
