using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Logging;
using Calcium.Reflection;
using Calcium.Services;
using Calcium.UIModel.Input;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Commanding;

namespace Lanrabex.Browser.Settings
{
	[Serializable]
	public partial class
	MenuCustomizationSettings :
	SettingsBase
	{
		private ILog Log { get; }
			= Dependency.Resolve<ILog>();

		public
		MenuCustomizationSettings(
			ISettingsService settingsService)
		:
		base(settingsService)
		{ }

		public async Task
		EnsureInitializedAsync()
		{
			await this.GetItems();
		}

		/// <summary>
		/// Holds every UserRole value except the default one, which CreateEnumValueList is given as
		/// the value to leave out. Default menus are built once for each role in this list.
		/// </summary>
		private readonly static IList<UserRole> userRoles
			= EnumToListConverter.CreateEnumValueList<UserRole>(new[] { default(UserRole) });

		/// <summary>
		/// Builds the menu list on first use and caches it, so every later call returns the same
		/// instances, and edits made through them are what SaveAsync writes. ResetAsync sets the
		/// cache to null, which makes the next call build it again.
		/// </summary>
		public async Task<IList<CustomizedMenu>>
		GetItems()
		{
			if(this.cachedItems == null)
			{
				// A single-slot semaphore is used rather than lock because the body awaits a
				// database read, and a lock cannot be held across an await.
				await this.semaphore.WaitAsync();
				try
				{
					// Defensive programming: Another caller may have the populated the menus while we were
					// waiting for the semaphore.
					if(this.cachedItems == null)
					{
						IList<CustomizedMenu> defaultMenus = this.GetDefaultItems();
						IList<CustomizedMenu> databaseMenus = (await this.Database.SelectCustomizedMenusAsync()).ToList();
						// Since the application can be updated from a previous version, or the settings file could
						// have been copied, we need to account for some inconsistency between the standard
						// customizable menus and the ones in the database.


						// Merge standard menus and database menus.
						foreach(CustomizedMenu defaultMenu in defaultMenus)
						{
							// Check for the menu is defined in the database.
							CustomizedMenu databaseMenu = databaseMenus.SingleOrDefault(
								x => x.KnownMenuId == defaultMenu.KnownMenuId && x.UserRole == defaultMenu.UserRole);
							// A menu saved for one (KnownMenuId, UserRole) pair is the one used.
							// SingleOrDefault throws if the database holds two rows for the same
							// pair.
							if(databaseMenu == null)
							{
								// Simply add the missing menu:
								databaseMenus.Add(defaultMenu);
							}
							else
							{
								// Check for old items in database - items that are not present in the available items
								// by command id.
								IList<CustomizedMenuItem> availableMenuItems = defaultMenu.Items;
								// Keyed by CommandId, and a later item replaces an earlier one
								// that has the same id.
								var availableItemsMap = new Dictionary<string, CustomizedMenuItem>();
								foreach(CustomizedMenuItem availableItem in availableMenuItems)
								{
									availableItemsMap[availableItem.CommandId] = availableItem;
								}
								var menuItemMap = new Dictionary<string, CustomizedMenuItem>();
								foreach(CustomizedMenuItem item in databaseMenu.Items)
								{
									menuItemMap[item.CommandId] = item;
								}

								IList<CustomizedMenuItem> menuItems = databaseMenu.Items;
								// Iterates over a copy because items are removed from menuItems
								// inside the loop.
								foreach(CustomizedMenuItem cmi in new List<CustomizedMenuItem>(menuItems))
								{
									string commandId = cmi.CommandId;
									if(!availableItemsMap.TryGetValue(commandId, out CustomizedMenuItem availableCmi))
									{
										// Item is not available.
										// It must be removed from the menu.
										menuItems.Remove(cmi);
									}
									else
									{
										// Set command anyway as it can theoretically have changed.
										cmi.Command = availableCmi.Command;
									}
								}
								// Commands added to the defaults after a menu was saved are
								// appended at the end, after the user's saved order.
								foreach(CustomizedMenuItem item in availableMenuItems)
								{
									if(!menuItemMap.ContainsKey(item.CommandId))
									{
										// Item was not menu item in database, but in fact a new item
										menuItems.Add(item);
									}
								}
							}
						}

						var titleMap = new Dictionary<MenuId, string>()
						{
							{ MenuId.MainApplicationBarToolbar, "${l:Enum_MenuId_MainApplicationBarToolbar}" },
							{ MenuId.MainApplicationBarMenu, "${l:Enum_MenuId_MainApplicationBarMenu}" },
							{ MenuId.TabDropDownMenu, "${l:Enum_MenuId_TabDropDownMenu}" },
						};

						// Titles are set on every menu, whether it came from the database or from
						// the defaults. The indexer throws for a KnownMenuId that is missing from
						// titleMap, such as one read from the database.
						foreach(CustomizedMenu menu in databaseMenus)
						{
							menu.Title = titleMap[menu.KnownMenuId];
						}

						this.cachedItems = databaseMenus;
					}
				}
				finally
				{
					this.semaphore.Release();
				}
			}

			// Data may have been cleared, and even if it is not, we cannot return list as having been
			// modified.
			return this.cachedItems;
		}

		private CustomizedMenuItem
		CreateItem(
			IUICommand command,
			MenuId menuId,
			bool presentInMenu,
			bool canBeHidden = true)
		{
			var item = new CustomizedMenuItem(command);

			item.PresentInMenu = presentInMenu;

			if(!canBeHidden)
				item.Required = true;

			return item;
		}

		/// <summary>
		/// Reorders the collection in place, with Remove and Insert, instead of replacing it, so
		/// that observers of the collection see moves rather than a reset. Each pass either
		/// advances i or moves the item at i to its sorted index. IndexOf depends on Equals, so
		/// equal items must really be the same item.
		/// </summary>
		private static void Sort<T>(
			Collection<T> collection,
			IComparer<T> sortFunc)
		where T : IComparable<T>, IEquatable<T>
		{
			var sorted = collection.OrderBy(
				x => x,
				sortFunc).ToList();
			int i = 0;
			while(i < sorted.Count)
			{
				T item1 = collection[i];
				if(!item1.Equals(sorted[i]))
				{
					collection.RemoveAt(i);
					collection.Insert(sorted.IndexOf(item1), item1);
				}
				else
				{
					i++;
				}
			}
		}

		private readonly SemaphoreSlim semaphore
			= new SemaphoreSlim(1);

		/// <summary>
		/// Gives each menu the command set name that GetDefaultItems registers its commands under
		/// with ICommandService. Every MenuId used for a default menu needs an entry here, or the
		/// lookup throws.
		/// </summary>
		private static readonly Dictionary<MenuId, string>
		commandGroupMappings
			= new Dictionary<MenuId, string>
			{
				{ MenuId.TabDropDownMenu, "Browser Drop Down" },
				{ MenuId.MainApplicationBarMenu, "Browser Menu" },
				{ MenuId.MainApplicationBarToolbar, "Browser Toolbar" },
			};
	}
}
