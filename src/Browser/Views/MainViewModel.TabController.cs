/*
 * Manages browser tabs for the main view model: it opens URLs or the homepage in the selected tab
 * or a new one, and it closes tabs. Closing the last remaining tab is routed by
 * CloseLastTabBehavior and the enterprise PreventAppExit setting. Closing any other tab passes
 * through cancellable and uncancellable messenger notifications, removes the tab from
 * vm.browserViewModels, selects a neighbouring tab and records its URL in RecentlyClosedTabs.
 * State is persisted through vm.PersistStateSafely after a tab closes or a URL opens in the
 * existing tab.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Views
{
    public partial class MainViewModel
    {
        private partial class TabControllerInternal :
            IMessageSubscriber<NavigateCommandArgs>,
            IMessageSubscriber<BrowserTabHeaderDoubleTapEvent>,
            IMessageSubscriber<OpenPagesRequest>,
            IMessageSubscriber<BrowserSearchRequest>
        {
            private readonly MainViewModel vm;

            internal TabControllerInternal(MainViewModel vm, IMessenger messenger)
            {
                this.vm = vm;

                messenger.Subscribe(this);
            }

            /// <summary>
            /// Returns true for any tab, so the guard in CloseTab does not stop a close.
            /// </summary>
            internal bool CanCloseTab(ITabContent tabContent)
            {
                return true;
            }

            /// <summary>
            /// Returns void, so callers cannot await or observe the close.
            /// </summary>
            internal async void CloseTab(ITabContent tabViewModel)
            {
                if(CanCloseTab(tabViewModel) == false) return;
                    
                // With zero or one tab left, the tab is not removed. Under PreventAppExit or the
                // OpenHomepage behaviour, the given tab (or the selected one) loses its back
                // history and loads the homepage. Otherwise state is saved first, and then the app
                // exits for ExitApp or the selected tab loads the homepage.
                if (vm.browserViewModels.Count < 2)
                {
                    if (vm.AppSettings.EnterpriseSettings.PreventAppExit ||
                        vm.AppSettings.CloseLastTabBehavior == CloseLastTabBehavior.OpenHomepage)
                    {
                        var bvm = tabViewModel as BrowserViewModel ?? vm.selectedBrowserViewModel;
                        if (bvm != null)
                        {
                            bvm.NavigationStack.ClearNavigationStack();
                            bvm.Commands.NavigateCommand.Execute(new NavigateCommandArgs(vm.browserController.GetHomepageUrl(), TabMode.Existing));
                        }
                        return;
                    }

                    vm.PersistStateSafely();

                    if (vm.AppSettings.CloseLastTabBehavior == CloseLastTabBehavior.ExitApp)
                        vm.ExitApp();
                    else
                        vm.selectedBrowserViewModel?.Commands.NavigateCommand.Execute(new NavigateCommandArgs(vm.browserController.GetHomepageUrl(), TabMode.Existing));
                    return;
                }

                var browserViewModel = tabViewModel as BrowserViewModel ?? vm.selectedBrowserViewModel;

                if (browserViewModel == null)
                    return;

                // The URL is captured before the close messages and the removal, because it is
                // recorded in the recently closed list afterwards.
                var uri = browserViewModel.Uri;
                var url = uri != null ? uri.ToString() : null;

                // Any subscriber can set Cancel to keep the tab. Once the tab has been prepared to
                // close, the uncancellable message announces that the removal will follow.
                var closingMessage = new TabClosingMessage(this, browserViewModel);
                await vm.Messenger.PublishAsync(closingMessage);
                if (closingMessage.Cancel) return;

                await browserViewModel.PrepareToCloseAcync();

                // The index is taken before removal so a neighbour can be selected. Example with
                // three tabs: closing index 1 leaves two, and 2 > 1 selects the tab that moved
                // into index 1. Closing index 2 leaves two, so 2 > 2 fails and 2 > 1 holds, and
                // index 1 is selected.
                var tabViewModelIndex = vm.browserViewModels.IndexOf(browserViewModel);

                await vm.Messenger.PublishAsync(new TabClosingUncancellableMessage(this, browserViewModel));
                vm.browserViewModels.Remove(browserViewModel);
                await vm.Messenger.PublishAsync(new TabClosedMessage(this, browserViewModel));

                // Yields once so the selection change runs in a later continuation, not in the
                // same step as the removal and its messages.
                await Task.Yield();

                var browsers = vm.browserViewModels.Count;
                if (browsers > tabViewModelIndex)
                    vm.SelectedBrowserViewModel = vm.browserViewModels[tabViewModelIndex];
                else if (browsers > (tabViewModelIndex - 1))
                    vm.SelectedBrowserViewModel = vm.browserViewModels[tabViewModelIndex - 1];

                if (!string.IsNullOrWhiteSpace(url))
                {
                    var closedTab = new ClosedTabInfo
                    {
                        Url = url
                    };

                    // Assigning a new list, rather than only adding to the returned one, makes the
                    // RecentlyClosedTabs setter run with the updated contents. The close time is
                    // stored in UTC.
                    var recentlyClosedTabs = vm.AppSettings.RecentlyClosedTabs;
                    recentlyClosedTabs.Add(closedTab);
                    vm.AppSettings.RecentlyClosedTabs = new List<ClosedTabInfo>(recentlyClosedTabs);
                    vm.AppSettings.TabClosedTime = DateTime.UtcNow;
                }

                vm.Commands.UpdateCommandsUnsafe();
                vm.PersistStateSafely();
            }


            /// <summary>
            /// Both homepage helpers build their args from IHomepageResolver, and they differ only
            /// in the TabMode they set and the open method they call.
            /// </summary>
            internal async Task OpenNewTabAndDefaultToRemoteWebApplication()
            {
                var cleanNavigateArgs = await Dependency.Resolve<IHomepageResolver>().CreateHomepageArgsAsync();
                cleanNavigateArgs.TabMode = TabMode.New;
                await OpenNewTabSafe(cleanNavigateArgs);
            }

            
            internal async Task OpenHomepageInExistingTabAndDefaultToRemoteWebApplication()
            {
                var cleanNavigateArgs = await Dependency.Resolve<IHomepageResolver>().CreateHomepageArgsAsync();
                cleanNavigateArgs.TabMode = TabMode.Existing;
                await OpenInExistingSafe(cleanNavigateArgs);
            }
            
            /// <summary>
            /// Hides tab context menus and then opens. Any exception is logged and swallowed, so
            /// the returned task does not fault.
            /// </summary>
            internal async Task OpenInExistingSafe(NavigateCommandArgs navigateCommandArgs)
            {
                try
                {
                    vm.BrowserTabs.HideContextMenus();
                    await OpenInExistingUnsafe(navigateCommandArgs);
                }
                catch (Exception e)
                {
                    vm.Log.Error("MainViewModel: Error raised calling OpenNewTabUnsafe.", e);
                }
            }

            private async Task OpenInExistingUnsafe(NavigateCommandArgs navigateCommandArgs)
            {
                string url = null;
                BrowserExtensionBase browserExtension = null;
                if (navigateCommandArgs != null)
                {
                    url = navigateCommandArgs.Url;
                    browserExtension = navigateCommandArgs.BrowserExtension;
                }
                var browserViewModel = vm.SelectedBrowserViewModel;

                // A search request skips URL validation. Otherwise the URL must parse as an
                // absolute URI, or the homepage URL must when the URL is blank or the args are
                // null. Text such as example.com without a scheme is logged and dropped.
                var isSearch = navigateCommandArgs != null && (navigateCommandArgs.Options & NavigationOptions.Search) == NavigationOptions.Search;
                var urlToValidate = string.IsNullOrWhiteSpace(url) ? vm.browserController.GetHomepageUrl() : url;
                if (!isSearch && !Uri.TryCreate(urlToValidate, UriKind.Absolute, out _))
                {
                    vm.Log.Debug("Attempt to open in an existing tab with an invalid URL " + (url ?? vm.browserController.GetHomepageUrl()));
                    return;
                }

                // When no tab is selected, a hidden BrowserViewModel carrying the args' extension
                // is added and used.
                if (browserViewModel == null)
                {
                    browserViewModel = new BrowserViewModel
                    {
                        Visible = false,
                        BrowserExtension = browserExtension
                    };
                    vm.browserViewModels.Add(browserViewModel);
                }

                // EntranceArgs is stored after the navigate command has been given the args. Null
                // args still reach the command but leave EntranceArgs unchanged.
                browserViewModel.Commands.NavigateCommand.Execute(navigateCommandArgs);

                if (navigateCommandArgs != null)
                {
                    browserViewModel.EntranceArgs = navigateCommandArgs;
                }

                vm.PersistStateSafely();
            }

            /// <summary>
            /// Same wrapper as OpenInExistingSafe, but for opening in a new tab: context menus are
            /// hidden and any exception is logged instead of thrown.
            /// </summary>
            internal async Task OpenNewTabSafe(NavigateCommandArgs navigateCommandArgs)
            {
                try
                {
                    vm.BrowserTabs.HideContextMenus();
                    await OpenNewTabUnsafe(navigateCommandArgs);
                }
                catch (Exception e)
                {
                    vm.Log.Error("MainViewModel: Error raised calling OpenNewTabUnsafe.", e);
                }
            }
        }
    }
}
