/*
 * Drives the menu-customization screens. In industrial deployments the user first picks a user
 * role from a list; otherwise the administrator role is used. Once a role is chosen, a list of
 * menu ids opens. Picking an id opens a customization view bound to that role's cached menu items.
 * Closing that view saves the menus with renumbered list indexes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Calcium;
using Calcium.Reflection;
using Calcium.Services;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Settings
{
	partial class
	MenuCustomizationSettings
	{
		/// <summary>
		/// Resolved on each access rather than stored.
		/// </summary>
		private INavigationService NavigationService
		{
			get
			{
				return Dependency.Resolve<INavigationService>();
			}
		}

		internal async Task
		ShowSettings(
			object arg)
		{
			if(DeploymentConfiguration.Industrial)
			{
				// Built with the same call that fills userRoles, so every offered role has default
				// menus.
				IList<UserRole> roles = EnumToListConverter.CreateEnumValueList<UserRole>(new[] { default(UserRole) });
				var items = new List<SelectableItem>();
				foreach(UserRole role in roles)
				{
					items.Add(new SelectableItem(role.ToString(), role));
				}
				var viewModel = new ListViewModel(
					() => AppResources.Option_SelectUserRole_Title, items);
				viewModel.ItemClicked += (_, args) =>
				{
					this.completeArg(args.Value);
				};
				this.NavigationService.Navigate(Routes.SelectFromList, viewModel);
			}
			else
			{
				// Passes the same SelectableItem shape that completeArg unwraps, skipping the role
				// list.
				this.completeArg(new SelectableItem(UserRole.Administrator.ToString(), UserRole.Administrator));
			}
		}

		private async void
		completeArg(object obj)
		{
			// Leaves the role chooser (shown only in industrial deployments) before the menu
			// chooser opens. It also runs when the user cancels.
			if(DeploymentConfiguration.Industrial && this.NavigationService.CanGoBack)
			{
				this.NavigationService.GoBack();
			}

			// Any argument that is not a SelectableItem, including null, ends the flow here.
			var selectedUserRole = obj as SelectableItem;
			if(selectedUserRole == null)
			{
				// user cancelled.
				return;
			}
			var role = (UserRole) selectedUserRole.Item;

			IList<MenuId> menuIds = EnumToListConverter.CreateEnumValueList<MenuId>();
			menuIds.Remove(MenuId.Unknown);
			var viewModel = new ListViewModel(
				() => AppResources.MenuCustomization_SelectMenu_Title, menuIds);
			viewModel.ItemClicked += async (_, args) =>
			{
				// This list holds raw MenuId values, unlike the role list, so the value is cast
				// directly.
				var menuId = (MenuId) args.Value;

				string viewTitle = string.Empty;
				var menus = await this.GetItems();
				ObservableCollection<CustomizedMenuItem> items = null;
				CustomizedMenu mn = null;
				foreach(CustomizedMenu menu in menus)
				{
					if(menu.KnownMenuId == menuId
					&& menu.UserRole == role)
					{
						mn = menu;
						items = menu.Items;
						viewTitle = mn.Title;
						break;
					}
				}
				// Reached when the cache has no menu for this id and role.
				if(mn == null)
				{
					throw new System.NotImplementedException(
						string.Format("MenuCustomization not implemented for menuId: {0} and role: {1}", menuId, role));
				}
				if(items == null)
				{
					throw new System.Exception(
						string.Format("Customization items should not be null for menuId: {0} and role: {1}", menuId, role));
				}
				// The view receives the cached menu's live Items collection, so its edits change
				// the cache directly. onViewClose then saves them.
				this.NavigationService.Navigate(
					Routes.MenuCustomization,
					new MenuCustomizationViewModel(
						items,
						() => viewTitle,
						this.onViewClose));
			};
			this.NavigationService.Navigate(Routes.MenuIdChooser, viewModel);
		}

		/// <summary>
		/// Saves with setListIndexes true, so each item's position in the edited collection becomes
		/// its stored ListIndex.
		/// </summary>
		private async void
		onViewClose()
		{
			await this.SaveAsync(true);
		}
	}
}
