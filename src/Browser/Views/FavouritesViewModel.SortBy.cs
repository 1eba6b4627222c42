/*
 * Lets the user pick a sort field for the favourites list. SortBy lists every
 * SortableBookmarkField value as a SelectableItem labelled by its name and navigates to the
 * list-selection route. A click goes to HandleSortFieldSelected, which calls SortByCore to store
 * the field and rebuild the displayed groups through LoadContent.
 */
using Calcium;
using Calcium.Collections;
using Calcium.Reflection;
using Lanrabex.Browser.Commanding;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Resources;
using System;
using System.Collections.Generic;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
	public partial class FavouritesViewModel
	{
		private bool CanSortBy(object arg)
		{
			return modifiable;
		}

		private void SortBy(object arg)
		{
			var sortableFields = EnumToListConverter.CreateEnumValueList<SortableBookmarkField>();

			var values = new List<SelectableItem>();
			
			foreach (var field in sortableFields)
			{
				values.Add(new SelectableItem(field.ToString(), field));
			}
			
			ListViewModel vm = new ListViewModel(() => AppResources.Favourites_AppBar_SortBy, values);

			vm.ItemClicked += (_, args) =>
			{
                HandleSortFieldSelected(args.Value);
            };

			NavigationService.Navigate(Routes.SelectFromList, vm);
		}

		private StyleableCommand sortByCommand;

		SortableBookmarkField? sortByField;

		/// <summary>
		/// Created lazily on first read, which the constructor does when it adds it to the toolbar.
		/// This relies on commandFactory already being set by its field initializer.
		/// </summary>
		public StyleableCommand SortByCommand => sortByCommand ?? (sortByCommand = commandFactory.CreateCommand("Bookmarks_SortBy", _ => MaterialIconCharacters.Sort, _ => AppResources.Favourites_AppBar_SortBy, SortBy, CanSortBy));

		private void SortByCore(SortableBookmarkField field)
		{
			// None clears the sort, so LoadContent keeps the store's own order. Any other field is
			// kept and applied on every later reload, including reloads caused by filtering or
			// edits.
			if (field == SortableBookmarkField.None)
				sortByField = null;
			else
				sortByField = field;

			LoadContent();
		}
	}

}
