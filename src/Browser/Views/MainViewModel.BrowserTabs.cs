/*
 * Tab-level commands for the main view model: duplicating the selected tab, closing every tab but
 * one, opening and closing the tab context menu, adding menu items to a drop-down event, and
 * navigating home. All state lives in the enclosing view model, reached through vm: its selected
 * browser view model, the browser view model collection, app settings, messenger and visual state.
 * Navigation goes out as NavigateCommandArgs published on the messenger instead of touching tabs
 * directly. The context menu is tracked by TabMenuOpen and the matching VisualState string, and
 * each handler below keeps both in step.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UI.Data;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views.Messages;
using Lanrabex.Services;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Lanrabex.Browser.Views
{
	public partial class MainViewModel
	{
		public partial class BrowserTabsInternal : ObservableBase, IMessageSubscriber<TabDropDownEvent>
		{
			/// <summary>
			/// Reopens the selected tab's URI through a published navigate request with
			/// TabMode.NewIfAvailableOrExistingThatIsntCurrent; returns silently when no tab is
			/// selected or it has no URI.
			/// </summary>
			internal async void DuplicateTab(object arg)
			{
				var currentDocumentViewModel = this.vm.selectedBrowserViewModel;
				if (currentDocumentViewModel == null) return;

				var currentUri = currentDocumentViewModel.Uri;
				if (currentUri == null) return;

				var commandArgs = new NavigateCommandArgs(
					url: currentUri.ToString(),
					tabMode: TabMode.NewIfAvailableOrExistingThatIsntCurrent,
					focusTab: true,
					navigationOptions: NavigationOptions.None,
					browserExtension: null,
					requestOrigin: NavigateRequestOrigin.Internal);

				await this.vm.Messenger
					.PublishAsync(commandArgs);
			}

			internal void CloseAllButSelectedTab(object arg)
			{
				// A non-null arg that is not a ViewModelBase makes this cast throw
				// InvalidCastException.
				var currentTabViewModel = (ViewModelBase)arg;
				if (currentTabViewModel == null)
					return;

				// With fewer than two tabs there is nothing besides the kept tab to close.
				if (this.vm.browserViewModels.Count < 2)
					return;

				// The tabs to close are collected first because removing from browserViewModels
				// while enumerating it would invalidate the enumerator.
				var tabViewModelsToClose = new List<ViewModelBase>();
				foreach (var browserViewModel in this.vm.browserViewModels)
				{
					if (browserViewModel != currentTabViewModel)
						tabViewModelsToClose.Add(browserViewModel);
				}

				var recentlyClosedUrls = this.vm.AppSettings.RecentlyClosedTabs;
				// For each tab, in this order: a closing notice, removal from the collection, then
				// a closed notice; neither publish is awaited.
				foreach (BrowserViewModel tabViewModel in tabViewModelsToClose)
				{
					this.vm.Messenger.PublishAsync(new TabClosingUncancellableMessage(this, tabViewModel));
					this.vm.browserViewModels.Remove(tabViewModel);
					this.vm.Messenger.PublishAsync(new TabClosedMessage(this, tabViewModel));

					string url = tabViewModel.Uri?.ToString();
					// Tabs with no URI, or a blank one, are still closed but are not added to the
					// recently-closed list.
					if (!string.IsNullOrWhiteSpace(url))
					{
						var tabInfo = new ClosedTabInfo { Url = url };
						recentlyClosedUrls.Add(tabInfo);
					}
				}

				// The settings list was already appended to in place; assigning a fresh copy also
				// runs the RecentlyClosedTabs setter.
				this.vm.AppSettings.RecentlyClosedTabs = new List<ClosedTabInfo>(recentlyClosedUrls);
				this.vm.AppSettings.TabClosedTime = DateTime.UtcNow;
				// Commands are refreshed and state persisted once, after all removals, not per
				// tab.
				this.vm.Commands.UpdateCommandsUnsafe();
				this.vm.PersistStateSafely();
			}

			internal void HideContextMenus()
			{
				this.TabMenuOpen = false;
				this.SetTabContextMenuVisualState(false);

				if (this.vm.selectedBrowserViewModel != null && this.vm.selectedBrowserViewModel.ContextMenuOpen)
					this.vm.selectedBrowserViewModel.ContextMenuOpen = false;
			}

			/// <summary>
			/// Toggles the menu; only opening also calls UpdateTabHeaderState(true).
			/// </summary>
			public void HandleContextMenuButtonTap()
			{
				var open = !this.TabMenuOpen;
				this.TabMenuOpen = open;
				this.SetTabContextMenuVisualState(open);
				if(open)
					this.vm.UpdateTabHeaderState(true);
			}

			public void HandleTabContextMenuTouchBackgroundTap()
			{
				this.TabMenuOpen = false;
				this.SetTabContextMenuVisualState(false);
			}

			public void HandleTabContextMenuItemTapped()
			{
				this.TabMenuOpen = false;
				this.SetTabContextMenuVisualState(false);
			}

			internal void SetTabContextMenuVisualState(bool open)
			{
				// The two state names must match the visual states defined for the view.
				this.vm.VisualState = open ? "TabMenuOpen" : "TabMenuClosed";
			}

			public Task ReceiveMessageAsync(TabDropDownEvent message)
			{
				// Adds TabMenuItems to the event's item list and completes synchronously.
				message.Items.AddRange(this.vm.BrowserTabs.TabMenuItems);
				return Task.CompletedTask;
			}

			internal async void NavigateHome(object arg)
			{
				// In industrial deployments the tab controller opens the homepage inside
				// SafeExecutor; otherwise the configured homepage URL is published for the
				// existing tab with history saved.
				if (DeploymentConfiguration.Industrial)
				{
					await SafeExecutor
						.ExecuteSafelyAsync(async () => {
							await this.vm.tabController.OpenHomepageInExistingTabAndDefaultToRemoteWebApplication();
						});
				}
				else
				{
					var homepageUrl = AppSettings.Instance.HomePageUrl;
					this.vm.Messenger.PublishAsync(new NavigateCommandArgs(
						url: homepageUrl,
						tabMode: TabMode.Existing,
						focusTab: true,
						navigationOptions: NavigationOptions.SaveHistory,
						browserExtension: null,
						requestOrigin: NavigateRequestOrigin.Internal));
				}
			}
		}
	}
}
