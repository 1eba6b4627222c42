// Stands in for the Calcium commands: ActionCommand, AsyncActionCommand, UICommand (a command with text, icon,
// visibility and checked state for menus and toolbars) and UICompositeCommand.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Calcium.UIModel.Input
{
	public interface ICommandBase : ICommand
	{
		void RaiseCanExecuteChanged();
		/// <summary>Re-evaluates the command's state for the parameter.</summary>
		void Refresh(object commandParameter = null);
	}

	public interface IUICommand : ICommandBase, INotifyPropertyChanged
	{
		string Id { get; set; }
		string Text { get; set; }
		string IconCharacter { get; set; }
		string IconFont { get; set; }
		bool Visible { get; }
		bool Enabled { get; }
		bool IsChecked { get; }
		Task RefreshAsync(object commandParameter = null);
	}

	public class ActionCommand<TParameter> : ICommandBase, INotifyPropertyChanged
	{
		readonly Action<TParameter> executeAction;
		readonly Func<TParameter, bool> canExecuteFunc;

		public ActionCommand(Action<TParameter> executeAction, Func<TParameter, bool> canExecuteFunc = null)
		{
			this.executeAction = executeAction;
			this.canExecuteFunc = canExecuteFunc;
		}

		public event EventHandler CanExecuteChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return;
			field = value;
			OnPropertyChanged(propertyName);
		}

		public virtual bool CanExecute(TParameter parameter) => canExecuteFunc == null || canExecuteFunc(parameter);

		public virtual void Execute(TParameter parameter = default) => executeAction?.Invoke(parameter);

		bool ICommand.CanExecute(object parameter) => CanExecute(Coerce(parameter));
		void ICommand.Execute(object parameter) => Execute(Coerce(parameter));

		protected static TParameter Coerce(object parameter)
		{
			if (parameter is TParameter typed) return typed;
			if (parameter == null) return default;
			Type target = Nullable.GetUnderlyingType(typeof(TParameter)) ?? typeof(TParameter);
			return (TParameter)(target.IsEnum ? Enum.Parse(target, parameter.ToString()) : Convert.ChangeType(parameter, target, System.Globalization.CultureInfo.InvariantCulture));
		}

		public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

		public virtual void Refresh(object commandParameter = null) => RaiseCanExecuteChanged();
	}

	public class ActionCommand : ActionCommand<object>
	{
		public ActionCommand(Action<object> executeAction, Func<object, bool> canExecuteFunc = null)
			: base(executeAction, canExecuteFunc) { }

		public ActionCommand(Action executeAction, Func<bool> canExecuteFunc = null)
			: base(_ => executeAction(), canExecuteFunc == null ? null : (Func<object, bool>)(_ => canExecuteFunc())) { }
	}

	/// <summary>A command with what a menu item or button shows: text, icon, visibility, checked state.</summary>
	public class UICommand<TParameter> : ActionCommand<TParameter>, IUICommand
	{
		string id, text, iconCharacter, iconFont, iconUrl;
		bool visible = true, enabled = true, isChecked;
		object lastParameter;

		public UICommand(Action<TParameter> executeAction, Func<TParameter, bool> canExecuteFunc = null)
			: base(executeAction, canExecuteFunc) { }

		public string Id { get => id; set => Set(ref id, value); }
		public virtual string Text { get => TextFunc != null ? TextFunc(lastParameter) : text; set => Set(ref text, value); }
		public virtual string IconCharacter { get => IconCharacterFunc != null ? IconCharacterFunc(lastParameter) : iconCharacter; set => Set(ref iconCharacter, value); }
		public string IconFont { get => iconFont; set => Set(ref iconFont, value); }
		public string IconUrl { get => iconUrl; set => Set(ref iconUrl, value); }
		public virtual bool Visible { get => visible; set => Set(ref visible, value); }
		public virtual bool Enabled { get => enabled; protected set => Set(ref enabled, value); }
		public virtual bool IsChecked { get => isChecked; set => Set(ref isChecked, value); }

		public Func<object, string> TextFunc { get; set; }
		public Func<object, string> IconCharacterFunc { get; set; }
		public Func<object, bool> IsVisibleFunc { get; set; }
		public Func<object, bool> IsCheckedFunc { get; set; }

		/// <summary>Evaluates the functions again and raises the changes.</summary>
		public virtual Task RefreshAsync(object commandParameter = null)
		{
			lastParameter = commandParameter;
			if (IsVisibleFunc != null) Visible = IsVisibleFunc(commandParameter);
			if (IsCheckedFunc != null) IsChecked = IsCheckedFunc(commandParameter);
			Enabled = CanExecute(Coerce(commandParameter));
			if (TextFunc != null) OnPropertyChanged(nameof(Text));
			if (IconCharacterFunc != null) OnPropertyChanged(nameof(IconCharacter));
			RaiseCanExecuteChanged();
			return Task.CompletedTask;
		}

		public override void Refresh(object commandParameter = null) => RefreshAsync(commandParameter);
	}

	public class UICommand : UICommand<object>
	{
		public UICommand(Action<object> executeAction, Func<object, bool> canExecuteFunc = null)
			: base(executeAction, canExecuteFunc) { }
	}

	/// <summary>Runs an asynchronous action; execution is awaited by ExecuteAsync.</summary>
	public class AsyncActionCommand : UICommand<object>
	{
		readonly Func<object, Task> executeFunc;

		public AsyncActionCommand(Func<object, Task> executeFunc, Func<object, bool> canExecuteFunc = null)
			: base(null, canExecuteFunc) => this.executeFunc = executeFunc;

		readonly Func<object, Task<bool>> canExecuteAsyncFunc;

		/// <summary>The predicate is asynchronous: it is evaluated by RefreshAsync, CanExecute answers its last result.</summary>
		public AsyncActionCommand(Func<object, Task> executeFunc, Func<object, Task<bool>> canExecuteAsyncFunc)
			: this(executeFunc) => this.canExecuteAsyncFunc = canExecuteAsyncFunc;

		public override bool CanExecute(object parameter) => canExecuteAsyncFunc == null ? base.CanExecute(parameter) : Enabled;

		public override async Task RefreshAsync(object commandParameter = null)
		{
			if (canExecuteAsyncFunc != null) Enabled = await canExecuteAsyncFunc(commandParameter);
			await base.RefreshAsync(commandParameter);
		}

		public Task ExecuteAsync(object parameter = null) => executeFunc(parameter);

		public override async void Execute(object parameter = null) => await ExecuteAsync(parameter);
	}

	/// <summary>
	/// Shows and runs one of several commands, the selected one (e.g. refresh, stop or go).
	/// </summary>
	public class UICompositeCommand : UICommand<object>
	{
		readonly List<IUICommand> commands;
		int selectedCommandIndex;

		public UICompositeCommand(params IUICommand[] commands) : base(null)
		{
			this.commands = commands.ToList();
			foreach (var command in this.commands)
				command.PropertyChanged += (sender, e) =>
				{
					if (sender == SelectedCommand) OnPropertyChanged(e.PropertyName);
				};
		}

		public IReadOnlyList<IUICommand> Commands => commands;

		public int SelectedCommandIndex
		{
			get => selectedCommandIndex;
			set
			{
				if (selectedCommandIndex == value) return;
				selectedCommandIndex = value;
				OnPropertyChanged();
				OnPropertyChanged(nameof(SelectedCommand));
				OnPropertyChanged(string.Empty);
				RaiseCanExecuteChanged();
			}
		}

		public IUICommand SelectedCommand => selectedCommandIndex >= 0 && selectedCommandIndex < commands.Count ? commands[selectedCommandIndex] : null;

		public override string Text { get => SelectedCommand?.Text; }
		public override string IconCharacter { get => SelectedCommand?.IconCharacter; }
		public override bool Visible { get => SelectedCommand?.Visible ?? false; }
		public override bool Enabled { get => SelectedCommand?.Enabled ?? false; }
		public override bool IsChecked { get => SelectedCommand?.IsChecked ?? false; }

		public override bool CanExecute(object parameter) => SelectedCommand?.CanExecute(parameter) ?? false;

		public override void Execute(object parameter = null) => SelectedCommand?.Execute(parameter);

		public override async Task RefreshAsync(object commandParameter = null)
		{
			foreach (var command in commands)
				await command.RefreshAsync(commandParameter);
			await base.RefreshAsync(commandParameter);
		}
	}
}
