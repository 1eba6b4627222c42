/*
 * Builds the main menu, tab drop-down menu and toolbar command collections from the menu
 * customization settings for the current user role. It rebuilds them whenever the menu
 * customization, the licensed state or the user role changes. EnsureInitializedAsync runs the
 * first build only once, and later builds come through RepopulateMenus from the message handlers.
 * The class also keeps a dictionary of commands by id and can refresh a fixed set of command
 * states followed by the behaviors, either directly or through SafeExecutor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UI.Data;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.MenuCustomization;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Commanding;
using Lanrabex.UI.Xaml;
using Calcium.SettingsModel;
using Lanrabex.Logging;
using Lanrabex.Browser.Enterprise;
using System.Runtime.CompilerServices;
using Uri = System.Uri;
using Lanrabex.ApplicationModel;
using Lanrabex.Browser.Views.Messages;

namespace Lanrabex.Browser.Views
{    
    public partial class MainViewModel
    {
        public partial class MainViewModelCommands
            :
            IMessageSubscriber<SettingChangeEventArgs>,
            IMessageSubscriber<UserRoleChangedEvent>
        {
            internal async Task EnsureInitializedAsync()
            {
                // The flag is set before the await, so a second call made while the first build is
                // still running returns at once instead of building twice.
                if (initialized)
                {
                    return;
                }

                initialized = true;

                await SetCustomizedCommands();
            }

            #region Commands collections

            private async Task RepopulateMenus()
            {
                await SetCustomizedCommands();
            }

            private async Task SetCustomizedCommands()
            {
                try
                {
                    // Central command service. Use this to advertise commands to Lanrabex Browser, as well as custom menus.
                    var commandService = Dependency.Resolve<ICommandService>();

                    UserRole role;
                    // Having the Administrator flag is enough for the administrator menus,
                    // whatever other flags are set; for example, Administrator combined with User
                    // gives Administrator. Any value without that flag falls back to User.
                    if ((AppSettings.Instance.UserRoles & UserRoles.Administrator) == UserRoles.Administrator)
                    {
                        role = UserRole.Administrator;
                    }
                    else
                    {
                        role = UserRole.User;
                    }

                    var menuCustomizationSettings = AppSettings.Instance.MenuCustomizationSettings;
                    await menuCustomizationSettings.EnsureInitializedAsync();
                    
                    // Main app menu
                    var customizedMenu = (await menuCustomizationSettings.GetMenu(MenuId.MainApplicationBarMenu, role)).Items;
                    var filteredMenuCommands = new List<IUICommand>();
                    // Only items marked PresentInMenu are kept; items that exist in the
                    // customization but are switched off are dropped, and the rest keep the order
                    // in which Items enumerates them.
                    foreach (var customizedMenuItem in customizedMenu)
                    {
                        if (customizedMenuItem.PresentInMenu)
                        {
                            filteredMenuCommands.Add(customizedMenuItem.Command);
                        }
                    }                    

                    // Tab header menu
                    var customizedTabDropDownMenu = (await menuCustomizationSettings.GetMenu(MenuId.TabDropDownMenu, role)).Items;
                    var filteredTabCommands = new List<IUICommand>();
                    foreach (var customizedMenuItem in customizedTabDropDownMenu)
                    {
                        if (customizedMenuItem.PresentInMenu)
                        {
                            filteredTabCommands.Add(customizedMenuItem.Command);
                        }
                    }

                    // Toolbar menu
                    var customizedToolbarItems = (await menuCustomizationSettings.GetMenu(MenuId.MainApplicationBarToolbar, role)).Items;
                    var toolbarCommands = new List<IUICommand>();
                    foreach (var customizedMenuItem in customizedToolbarItems)
                    {
                        if (customizedMenuItem.PresentInMenu)
                        {
                            toolbarCommands.Add(customizedMenuItem.Command);
                        }
                    }

                    // Each collection is filled in place if it already exists, or created on the
                    // first build.
                    InitializeProperty(filteredMenuCommands, () => MenuCommands, c => MenuCommands = c);
                    InitializeProperty(toolbarCommands, () => ToolbarCommands, c => ToolbarCommands = c);
                    InitializeProperty(filteredTabCommands, () => TabDropDownMenuCommands, c => TabDropDownMenuCommands = c);
                    // The address bar command is advertised to the command service under "Address
                    // Bar" on every build, including rebuilds.
                    commandService.AddCommands("Address Bar", AddressBarRefreshStopGoCommand);
                }
                catch (Exception ex)
                {
                    // Failures are logged and not rethrown, so EnsureInitializedAsync and
                    // RepopulateMenus still complete normally.
                    vm.Log.Error("Unable to populate commands.", ex);
                }
            }

            private void InitializeProperty<T>(IEnumerable<T> commands, Func<ObservableCollection<T>> getValue, Action<ObservableCollection<T>> setValue)
            {
                var collection = getValue();
                // A null property gets a new collection. An existing one is cleared and refilled
                // rather than replaced, so anything bound to that instance sees the new items.
                if (collection == null)
                {
                    setValue(new ObservableCollection<T>(commands));
                    return;
                }
                
                collection.Clear();
                collection.AddRange(commands);
            }

            public async Task ReceiveMessageAsync(SettingChangeEventArgs message)
            {
                var settingName = message.SettingName;

                // Only menu customization or licensed-state changes trigger a rebuild, and other
                // setting names are ignored. Both labels are nameof values, which yield only the
                // last member name, so the second case matches the setting name "Licensed".
                switch (settingName)
                {
                    case nameof(AppSettings.MenuCustomizationSettings):
                    case nameof(AppSettings.EnterpriseSettings.Licensed):
                        await SafeExecutor.InvokeIfRequiredAsync(RepopulateMenus);
                        break;
                }
            }

            /// <summary>
            /// A role change rebuilds every menu, because SetCustomizedCommands uses the role to
            /// choose which customized menus to read.
            /// </summary>
            async Task IMessageSubscriber<UserRoleChangedEvent>.ReceiveMessageAsync(UserRoleChangedEvent message)
            {
                await SafeExecutor.InvokeIfRequiredAsync(RepopulateMenus);
            }
            
            #endregion
                        
            #region Command command infrastructure

            private void AddCommandToDictionary(StyleableCommand styleableCommand)
            {
                // Indexer assignment means a later command with the same Id replaces the earlier
                // one instead of throwing.
                allCommandsDictionary[styleableCommand.Id] = styleableCommand;
            }

            private void AddCommandsToDictionary(params IStyleableCommand[] commands)
            {
                foreach (var command in commands)
                {
                    allCommandsDictionary[command.Id] = command;
                }
            }

            internal async Task UpdateCommandsUnsafe()
            {
                // Raising CanExecuteChanged makes bound controls query each command's CanExecute
                // again.
                AboutCommand.RaiseCanExecuteChanged();
                NavigateBackCommand.RaiseCanExecuteChanged();
                NavigateForwardCommand.RaiseCanExecuteChanged();
                RefreshCommand.RaiseCanExecuteChanged();                
                NewTabCommand.RaiseCanExecuteChanged();
                CloseTabCommand.RaiseCanExecuteChanged();
                PinToStartCommand.RaiseCanExecuteChanged();                
                ListenToPageCommand.RaiseCanExecuteChanged();
                DownloadYTVideoCommand.RaiseCanExecuteChanged();
                // The undo and toggle commands are refreshed by awaiting RefreshAsync rather than
                // by raising an event, and the behaviors are refreshed last.
                await UndoCloseTabCommand.RefreshAsync();
                await ToggleDesktopModeCommand.RefreshAsync();
                await ToggleDesktopModeCommand.RefreshAsync();
                await ToggleMobilizationCommand.RefreshAsync();

                await vm.Behaviors.RefreshBehaviorsAsync();
            }

            internal async Task UpdateCommandsSafe([CallerMemberName] string callerMemberName = null)
            {
                // The caller's member name is appended to the invocation name; for example, a call
                // from OnLoaded is named "UpdateCommandsSafeOnLoaded".
                await SafeExecutor.BeginSafeInvokeAsync(
                    UpdateCommandsUnsafe,
                    name: "UpdateCommandsSafe" + callerMemberName);
            }

            private bool IsMobilizerModeActive(object arg)
            {
                var selectedBrowserViewModel = vm.SelectedBrowserViewModel;
                // With no selected browser the mobilizer counts as active and true is returned;
                // otherwise any mode other than Disabled counts as active.
                if (selectedBrowserViewModel == null)
                {
                    return true;
                }

                return selectedBrowserViewModel.MobilizerMode != MobilizerMode.Disabled;
            }

            #endregion
        }
    }
}
