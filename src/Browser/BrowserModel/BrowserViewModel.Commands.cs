/*
 * Builds and holds one tab's commands, all of which call back into the owning BrowserViewModel.
 * Navigation commands wrap the view model's handler methods in ErrorHandlingCommand. The three
 * menu toggles are StyleableCommands made by a CommandFactory with the Material Icons font, each
 * with a glyph, a caption and a checked state read from the view model. The toggles are gathered
 * into browserMenuCommands. UpdateCommands re-raises the back and forward can-execute events on
 * the UI thread after navigation state changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Networking;
using Calcium.ComponentModel;
using Calcium.IO;

using Calcium.UI.Data;
using Android.Webkit;
using Android.Graphics;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.UI;
using Calcium.Concurrency;
using static System.Threading.Tasks.Task;
using Lanrabex.Browser.Commanding;
using Lanrabex.UI.Xaml;
using Calcium.UIModel.Input;
using Java.Util;
using Lanrabex.UI;
using System.Windows.Input;

namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		/// <summary>
		/// Builds the tab's navigation commands and the styled menu toggles.
		/// </summary>
		public class BrowserViewModelCommands
		{
			/// <summary>
			/// The handlers and checked-state lambdas read this reference each time they run, so
			/// they report the view model's current state, not its state at construction.
			/// </summary>
			private readonly BrowserViewModel vm;
			private CommandFactory commandFactory;
			private string materialIconsFontName;

			internal BrowserViewModelCommands(BrowserViewModel vm)
			{
				this.vm = vm;
				// The font name must be read before the factory is created, because the factory is
				// constructed with it.
				materialIconsFontName = GlobalResources.FontsInternal.MaterialIconsName;
				commandFactory = new CommandFactory(materialIconsFontName);

				this.navigateToStringCommand = new ErrorHandlingCommand("Browser Navigate to String", obj =>
				{
					return;
				});
				// Only this command takes a typed NavigateCommandArgs parameter. The others take
				// object.
				this.navigateCommand = new ErrorHandlingCommand<NavigateCommandArgs>("Browser Navigate", vm.HandleNavigateComandExecute);
				// Only forward and back get a can-execute delegate, and these are the two commands
				// UpdateCommands re-raises.
				this.navigateForwardCommand = new ErrorHandlingCommand("Browser Navigate Forward", vm.HandleNavigateForwardCommandExecute, vm.HandleNavigateForwardCommandCanExecute);
				this.navigateBackCommand = new ErrorHandlingCommand("Browser Navigate Back", vm.HandleNavigateBackCommandExecute, vm.HandleNavigateBackCommandCanExecute);
				this.refreshCommand = new ErrorHandlingCommand("Browser Refresh", vm.HandleRefreshCommandExecute);
				this.closeCommand = new ErrorHandlingCommand("Browser Close", vm.HandleCloseCommandExecute);

				// The browser id is appended to the command name so each tab gets its own toggle.
				// The mobilization toggle below uses a fixed name.
				toggleShowImagesOnWebPagesCommand = commandFactory.CreateCommand("Show Images" + vm.BrowserId.ToString(), arg => '\U0000E3F4', arg => AppResources.TabMenu_ShowImages, vm.ToggleShowImagesOnWebPages, isToggleFunc: arg => vm.ShowImagesOnWebPages);
				toggleDesktopModeCommand = commandFactory.CreateCommand("Toggle Desktop Mode" + vm.BrowserId.ToString(), arg => '\U0000E30A', arg => AppResources.TabMenu_DesktopMode, vm.ToggleDesktopMode, isToggleFunc: _  => vm.DesktopModeEnabled);
				// Sets the same checked state that was already passed to CreateCommand.
				toggleDesktopModeCommand.IsCheckedFunc = (a) => vm.DesktopModeEnabled;
				// The lambda ignores its argument. No isToggleFunc is passed here, so the checked
				// state comes only from the IsCheckedFunc set next.
				toggleMobilizationCommand = commandFactory.CreateCommand("Toggle Speed Mode", arg => '\U0000E3DD', arg => AppResources.TabMenu_SpeedMode, arg => vm.ToggleMobilization());
				// The toggle shows as checked whenever the mode is not its zero value.
				toggleMobilizationCommand.IsCheckedFunc = arg => ((int)vm.MobilizerMode) != 0;
				
				// The menu order is fixed here: speed mode first, then show images, then desktop
				// mode.
				browserMenuCommands = new List<Calcium.UIModel.Input.IUICommand>
				{
					this.toggleMobilizationCommand,
					this.toggleShowImagesOnWebPagesCommand,
					this.toggleDesktopModeCommand
				};
			}


			/// <summary>
			/// Each field is readonly and set only in the constructor. Most properties expose the
			/// command as ICommand, which keeps RaiseCanExecuteChanged inside this class, while
			/// NavigateCommand keeps its concrete type.
			/// </summary>
			private readonly ActionCommand<object> navigateToStringCommand;
			public ICommand NavigateToStringCommand => this.navigateToStringCommand;

			private readonly ActionCommand<NavigateCommandArgs> navigateCommand;
			public ActionCommand<NavigateCommandArgs> NavigateCommand => this.navigateCommand;

			private readonly ActionCommand<object> navigateBackCommand;
			public ICommand NavigateBackCommand => this.navigateBackCommand;

			private readonly ActionCommand<object> navigateForwardCommand;
			public ICommand NavigateForwardCommand => this.navigateForwardCommand;

			private readonly ActionCommand<object> refreshCommand;
			public ICommand RefreshCommand => this.refreshCommand;
			
			private readonly ActionCommand<object> closeCommand;
			public ICommand CloseCommand => this.closeCommand;

			private readonly StyleableCommand toggleShowImagesOnWebPagesCommand;
			public StyleableCommand ToggleShowImagesOnWebPagesCommand => this.toggleShowImagesOnWebPagesCommand;

			private readonly StyleableCommand toggleDesktopModeCommand;
			public StyleableCommand ToggleDesktopModeCommand => this.toggleDesktopModeCommand;

			private readonly StyleableCommand toggleMobilizationCommand;
			public StyleableCommand ToggleMobilizationCommand => this.toggleMobilizationCommand;

			/// <summary>
			/// The list reference is readonly, but its contents can still be changed by any code in
			/// the assembly.
			/// </summary>
			internal readonly List<Calcium.UIModel.Input.IUICommand> browserMenuCommands;

			internal void UponClosing()
			{
			}

			/// <summary>
			/// Raises CanExecuteChanged through BeginInvoke, so it is safe to call off the UI
			/// thread.
			/// </summary>
			internal void UpdateCommands()
			{
				this.vm.BeginInvoke(() =>
				{
					this.navigateForwardCommand.RaiseCanExecuteChanged();
					this.navigateBackCommand.RaiseCanExecuteChanged();
				});
			}

			/// <summary>
			/// Raises the same two events as UpdateCommands but on the calling thread without
			/// marshalling, so callers off the UI thread should use UpdateCommands instead.
			/// </summary>
			private void RaiseNavigationCommandsCanExecuteChanged()
			{
				this.navigateForwardCommand.RaiseCanExecuteChanged();
				this.navigateBackCommand.RaiseCanExecuteChanged();
			}
		}
	}
}
