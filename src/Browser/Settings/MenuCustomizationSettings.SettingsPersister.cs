/*
 * Imports and exports menu customizations as XML. Export writes a root element with a ClassVersion
 * child and, when any menus exist, one element per menu from GetItems. Import matches the given
 * menus to the current ones by menu id and user role, and their items by command id. It copies
 * imported values onto the matches, hides current items the import leaves out, and saves without
 * renumbering list indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;

namespace Lanrabex.Browser.Settings
{
	partial class
	MenuCustomizationSettings
	{
		public async Task
		FromXElementAsync(
			XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			// Accepts either a parent element that contains the root or the root itself.
			XElement root = element.Element(MenuCustomizationSettings.XmlNames.Root) ?? element;
			XElement menus = root.Element(MenuCustomizationSettings.XmlNames.MenuCustomizations);
			if(menus != null)
			{
				IEnumerable<CustomizedMenu> importedMenus = CustomizedMenu.CreateChildren(menus);
				IList<CustomizedMenu> currentMenus = await this.GetItems();

				// Tuple keys compare by value, so a new Tuple built from an imported menu finds
				// the current menu with the same id and role.
				var menuMap = new Dictionary<Tuple<MenuId, UserRole>, CustomizedMenu>();
				foreach(CustomizedMenu menu in currentMenus)
				{
					menuMap[new Tuple<MenuId, UserRole>(menu.KnownMenuId, menu.UserRole)] = menu;
				}

				var itemMap = new Dictionary<string, CustomizedMenuItem>();
				foreach(CustomizedMenu importedMenu in importedMenus)
				{
					if(!menuMap.TryGetValue(
						new Tuple<MenuId, UserRole>(importedMenu.KnownMenuId, importedMenu.UserRole),
						out CustomizedMenu currentMenu))
					{
						this.Log.Debug(
							"No such menu with menu ID: " + importedMenu.KnownMenuId + " for role: " + importedMenu.UserRoleIdInt);
						continue;
					}

					// Cleared for each menu so that command ids match only items of this menu.
					itemMap.Clear();
					foreach(CustomizedMenuItem currentMenuItem in currentMenu.Items)
					{
						itemMap[currentMenuItem.CommandId] = currentMenuItem;
						// Every current item is hidden first, so items the imported menu does not
						// list stay hidden. For example, if an import lists 3 of 29 items, the
						// other 26 keep PresentInMenu false.
						currentMenuItem.PresentInMenu = false;
					}

					foreach(CustomizedMenuItem importedMenuItem in importedMenu.Items)
					{
						if(!itemMap.TryGetValue(importedMenuItem.CommandId, out CustomizedMenuItem currentMenuItem))
						{
							this.Log.Debug(
								"Unable to located custom menu item with command ID: " + importedMenuItem.CommandId);

							// Stops in the debugger only when one is attached; otherwise the item
							// is just skipped.
							if(System.Diagnostics.Debugger.IsAttached)
							{
								System.Diagnostics.Debugger.Break();
							}

							continue;
						}

						currentMenuItem.CopyImportedValues(importedMenuItem);
					}
				}

				// Passing false keeps the ListIndex values rather than renumbering them from
				// collection positions. When the XML has no menus element, nothing is changed or
				// saved.
				await this.SaveAsync(false);
			}
		}

		public async Task<XElement>
		ToXElementAsync()
		{
			IList<CustomizedMenu> menus = await this.GetItems();
			var frame = new XElement(
				XmlNames.Root,
				new XElement("ClassVersion", MenuCustomizationSettings.formatVersion));

			// With no menus, the result holds only the ClassVersion element.
			if(menus.Any())
			{
				var menuContainer = new XElement(
					XmlNames.MenuCustomizations);

				foreach(CustomizedMenu menu in menus)
				{
					XElement menuElement = menu.ToXElement();
					menuContainer.Add(menuElement);
				}

				frame.Add(menuContainer);
			}

			return frame;
		}

		/// <summary>
		/// Element names shared by import and export.
		/// </summary>
		internal static class XmlNames
		{
			internal const string
			Root = "MenuCustomizationSetting",
			VersionElement = "ClassVersion",
			MenuCustomizations = "MenuCustomizations";
		}

		// Format versions:
		private const int formatVersion = 1;
	}
}
