/*
 * Builds the default customizable menus, saves the current menus and their items to the browser
 * database, resets them, and looks up one menu by id and role. GetDefaultItems makes per-role
 * copies of three menus and keeps them in defaultItems_UseMethod. It also registers each menu's
 * commands with the command service. GetItems merges these defaults with database rows into
 * cachedItems. SaveAsync and ResetAsync take the same semaphore that GetItems uses, so SaveAsync
 * calls GetItems before entering it, and it publishes a setting-change message after the save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UIModel.Input;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Commanding;

namespace Lanrabex.Browser.Settings
{
	partial class
	MenuCustomizationSettings
	{
		/// <summary>
		/// Built once and then kept in defaultItems_UseMethod. Each menu starts with its own
		/// visible items, followed by hidden copies of the other two menus' items, so a user can
		/// move any command into any menu. For example, the toolbar has 5 visible items plus 10 + 14
		/// hidden ones, giving 29.
		/// </summary>
		private IList<CustomizedMenu>
		GetDefaultItems()
		{
			// Later calls return this same list instance. GetItems can put these menu objects into
			// its cache, so changes made there show up here as well.
			if(this.defaultItems_UseMethod != null)
				return this.defaultItems_UseMethod;

			// Every item below wraps a command from this resolved object. The same command object
			// is reused in the hidden copies, so each command appears in all three menus.
			var mainViewModelCommands = Dependency.Resolve<MainViewModel.MainViewModelCommands>();
			MenuId webBrowserMenuId = MenuId.MainApplicationBarToolbar;
			MenuId mainApplicationBarMenu = MenuId.MainApplicationBarMenu;
			MenuId tabDropDownMenu = MenuId.TabDropDownMenu;

			bool hidePrivateBrowsing = false;

			// These calls bind to the bool overload of CreateItem, whose fourth parameter is
			// canBeHidden. Only the expand toggle passes false, which sets Required on it.
			var webBrowserItems = new List<CustomizedMenuItem>
			{
				this.CreateItem(
					mainViewModelCommands.ToggleLaunchPadCommand,
					webBrowserMenuId,
					true, true),
				this.CreateItem(
					mainViewModelCommands.NavigateBackCommand,
					webBrowserMenuId,
					true, true),
				this.CreateItem(
					mainViewModelCommands.NavigateForwardCommand,
					webBrowserMenuId,
					true, true),
				this.CreateItem(
					mainViewModelCommands.NewTabCommand,
					webBrowserMenuId,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ToggleApplicationBarExpandedCommand,
					webBrowserMenuId,
					true, false),
			};
			var mainApplicationBarMenuItems = new List<CustomizedMenuItem>
			{
				this.CreateItem(
					mainViewModelCommands.ShowHistoryCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ShowFavouritesCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ShowOptionsCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ListenToPageCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.TogglePrivateBrowsingCommand,
					mainApplicationBarMenu,
					!hidePrivateBrowsing, true),
				this.CreateItem(
					mainViewModelCommands.ToggleDimCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.GoFullScreenCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.UndoCloseTabCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ShowEnterpriseAdministrationCommand,
					mainApplicationBarMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ToggleOrientationLockCommand,
					mainApplicationBarMenu,
					true, true),
			};
			var tabDropDownItems = new List<CustomizedMenuItem>
			{
				this.CreateItem(
					mainViewModelCommands.NavigateHomeCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.SharePageCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.AddToFavouritesCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ToggleMobilizationCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.FindOnPageCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ToggleShowImagesOnWebPagesCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.ToggleDesktopModeCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.DuplicateTabCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.PrintPageCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.SavePageCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.OpenInExternalBrowserCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.DownloadYTVideoCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.CloseAllButSelectedTabCommand,
					tabDropDownMenu,
					true, true),
				this.CreateItem(
					mainViewModelCommands.CloseTabCommand,
					tabDropDownMenu,
					true, true),
			};

			// TabDropDownMenu

			var TabDropDownMenu = new List<CustomizedMenuItem>(tabDropDownItems);
			// Hidden copies get presentInMenu false and the target menu's id. The dropdown
			// therefore holds its 14 visible items followed by 5 + 10 hidden ones, 29 in that
			// order.
			foreach(var item in webBrowserItems)
			{
				TabDropDownMenu.Add(
					this.CreateItem(
						item.Command,
						tabDropDownMenu,
						false, true));
			}
			foreach(var item in mainApplicationBarMenuItems)
			{
				TabDropDownMenu.Add(
					this.CreateItem(
						item.Command,
						tabDropDownMenu,
						false, true));
			}

			// MainApplicationBarMenu

			var mainApplicationBarMenuXyz = new List<CustomizedMenuItem>(mainApplicationBarMenuItems);
			// The main menu has the same layout: its own 10 visible items, then the toolbar's 5
			// and the dropdown's 14 as hidden copies.
			foreach(var item in webBrowserItems)
			{
				mainApplicationBarMenuXyz.Add(
					this.CreateItem(
						item.Command,
						mainApplicationBarMenu,
						false, true));
			}
			foreach(var item in tabDropDownItems)
			{
				mainApplicationBarMenuXyz.Add(
					this.CreateItem(
						item.Command,
						mainApplicationBarMenu,
						false, true));
			}

			// MainApplicationBarToolbar

			var webBrowserXyz = new List<CustomizedMenuItem>(webBrowserItems);
			foreach(var item in mainApplicationBarMenuItems)
			{
				webBrowserXyz.Add(
					this.CreateItem(
						item.Command,
						webBrowserMenuId,
						false, true));
			}
			foreach(var item in tabDropDownItems)
			{
				webBrowserXyz.Add(
					this.CreateItem(
						item.Command,
						webBrowserMenuId,
						false, true));
			}

			// The field is assigned before it is filled. Menus are added in toolbar, main menu,
			// dropdown order.
			this.defaultItems_UseMethod = new List<CustomizedMenu>();

			var items = new List<Tuple<MenuId, IList<CustomizedMenuItem>>>();
			items.Add(new Tuple<MenuId, IList<CustomizedMenuItem>>(MenuId.MainApplicationBarToolbar, webBrowserXyz));
			items.Add(new Tuple<MenuId, IList<CustomizedMenuItem>>(MenuId.MainApplicationBarMenu, mainApplicationBarMenuXyz));
			items.Add(new Tuple<MenuId, IList<CustomizedMenuItem>>(MenuId.TabDropDownMenu, TabDropDownMenu));

			foreach(var tuple in items)
			{
				// One menu is made per entry in userRoles for each of the three ids, so there are
				// 3 × userRoles.Count menus. Each menu takes its items from CloneItems rather than
				// sharing the list built above.
				foreach(var role in userRoles)
				{
					var menu = new CustomizedMenu()
					{
						UserRole = role,
						KnownMenuId = tuple.Item1,
					};
					menu.Items.AddRange(this.CloneItems(tuple.Item2));
					this.defaultItems_UseMethod.Add(menu);
				}
			}

			// Commands are wrapped, must re-add them:
			var commandService = Dependency.Resolve<ICommandService>();
			foreach(CustomizedMenu menu in this.defaultItems_UseMethod)
			{
				MenuId menuId = menu.KnownMenuId;
				int i = 0;
				var selectableCommands = new List<IUICommand>();
				foreach(CustomizedMenuItem customizableItem in menu.Items)
				{
					// ListIndex numbers the items 0 to 28 in build order. For example, the
					// toolbar's first hidden copy, ShowHistoryCommand, gets 5.
					customizableItem.ListIndex = i++;
					selectableCommands.Add(customizableItem.Command);
				}
				// commandGroupMappings has a key for each of the three ids used here, so this
				// lookup succeeds; any other id would throw KeyNotFoundException. The same set
				// name is passed once per role.
				string commandSetName = commandGroupMappings[menuId];
				commandService.AddCommands(commandSetName, selectableCommands);
			}

			return this.defaultItems_UseMethod;
		}

		/// <summary>
		/// Returns a new list holding item.Clone() for each input item, in input order.
		/// </summary>
		private IList<CustomizedMenuItem>
		CloneItems(
			IEnumerable<CustomizedMenuItem> items)
		{
			// AClone the items:
			var clones = new List<CustomizedMenuItem>();
			foreach(CustomizedMenuItem item in items)
				clones.Add(item.Clone());
			return clones;
		}

		internal async Task
		SaveAsync(
			bool setListIndexes)
		{
			IBrowserDatabase db = this.Database;
			// This call comes before the wait. GetItems takes the same SemaphoreSlim(1) when the
			// cache is empty, and SemaphoreSlim is not reentrant, so calling it inside the lock
			// would wait forever.
			IList<CustomizedMenu> menus = await this.GetItems();

			await this.semaphore.WaitAsync();
			try
			{
				// This is true when the customization view closes, so the order the user arranged
				// becomes the stored ListIndex. For example, an item moved to the top gets 0.
				if(setListIndexes)
				{
					// Set the ListIndex value on each item to their index in the collection:
					foreach(CustomizedMenu menu in menus)
					{
						Collection<CustomizedMenuItem> items = menu.Items;
						foreach(CustomizedMenuItem item in items)
						{
							item.ListIndex = items.IndexOf(item);
						}
					}
				}

				// Menus are saved before items. Each item's MenuId is then set from its menu's
				// DatabaseId, which links the item rows to their menu.
				await db.SaveAndDeleteExistingAsync(menus);
				var allItems = new List<CustomizedMenuItem>();
				foreach(CustomizedMenu menu in menus)
				{
					foreach(CustomizedMenuItem item in menu.Items)
					{
						item.MenuId = menu.DatabaseId;
						allItems.Add(item);
					}
				}
				await db.SaveAndDeleteExistingAsync(allItems);
			}
			finally
			{
				this.semaphore.Release();
			}

			// The message is published after the semaphore is released, so handlers that call
			// GetItems or SaveAsync can take the semaphore.
			await Dependency.Resolve<IMessenger>()
				.PublishAsync(
					new SettingChangeEventArgs(
						nameof(MenuCustomizationSettings), this))
				.ConfigureAwait(false);
		}

		/// <summary>
		/// Stores an empty menu list and clears cachedItems, so the next GetItems merges the
		/// default menus with whatever the database then returns.
		/// </summary>
		public async Task
		ResetAsync()
		{
			IBrowserDatabase db = this.Database;
			await this.semaphore.WaitAsync();
			try
			{
				await db.SaveAndDeleteExistingAsync(
					new List<CustomizedMenu>());
				this.cachedItems = null;
			}
			finally
			{
				this.semaphore.Release();
			}
		}

		/// <summary>
		/// This overload takes Func&lt;bool&gt; delegates instead of flags. Calls that pass bool
		/// literals, such as those in GetDefaultItems, bind to the bool overload.
		/// </summary>
		private CustomizedMenuItem
		CreateItem(
			IUICommand command,
			MenuId menuId,
			Func<bool> presentInMenuFunc,
			Func<bool> requiredFunc)
		=> new CustomizedMenuItem(command)
		{
			// Whether to show it in the UI or not
			PresentInMenuFunc = presentInMenuFunc,

			// Whether the user can toggle the visible state of the menu item ad-hoc, without using the
			// Menu Customization UI.
			RequiredFunc = requiredFunc,
		};

		/// <summary>
		/// Makes sure the cache is built, then returns the first menu matching both id and role. If
		/// none matches, it throws KeyNotFoundException naming both values.
		/// </summary>
		public async Task<CustomizedMenu>
		GetMenu(
			MenuId menuId,
			UserRole role)
		{
			await this.EnsureInitializedAsync();

			IList<CustomizedMenu> availableMenus = await this.GetItems();
			foreach(CustomizedMenu menu in availableMenus)
			{
				if(menu.KnownMenuId == menuId
				&& menu.UserRole == role)
					return menu;
			}
			throw new KeyNotFoundException(
				"No such menu defined with menu ID: " + menuId + " and role: " + role);
		}

		/// <summary>
		/// Built on first use by GetDefaultItems and never cleared in this class. Read it through
		/// that method so that it is populated.
		/// </summary>
		private IList<CustomizedMenu> defaultItems_UseMethod;

		/// <summary>
		/// Holds the merged default and database menus built by GetItems. Null means the next
		/// GetItems rebuilds it, which is what ResetAsync forces.
		/// </summary>
		private IList<CustomizedMenu> cachedItems;
	}
}
