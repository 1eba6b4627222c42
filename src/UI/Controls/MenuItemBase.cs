/*
 * A bindable menu item that mirrors an IUICommand: each display property returns a locally set
 * value if there is one, else the command's value, else a default. It listens to the command's
 * PropertyChanged and raises the matching change under its own property name, so bindings to the
 * item follow the command. The command can be swapped through the setter or through IAttachObject,
 * and the subscription moves with it. A click raises Click and then runs the command when it can
 * execute.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Android.Graphics;
using Calcium;
using Calcium.ComponentModel;
using Calcium.UI.Adapters;
using Calcium.UIModel.Input;
using Lanrabex.UI.Xaml;

namespace Lanrabex.UI.Controls
{
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public abstract class MenuItemBase : ObservableBase, IBindableListItem, IDisposable, IAttachObject<IUICommand>
  {
    private IUICommand command;
    private string title;
    private string iconCharacter;
    private string iconFont;
    /// <summary>
    /// Nullable so "not set" (defer to the command) differs from an explicit false.
    /// </summary>
    private bool? visible, enabled, isChecked;
    private string shortcut;
    private string iconColorHex;
    /// <summary>
    /// Zero means "not set", so an explicit IconStyle of 0 can never override the command's style.
    /// </summary>
    private int iconStyle;

    protected MenuItemBase(IUICommand command) : base(true)
    {
      this.command = command.IsNotNull(nameof(command));
      ConnectCommand(command);
    }

    protected MenuItemBase()
      : base(true)
    {
    }

    /// <summary>
    /// Removing the handler before adding it keeps a command connected twice from firing the
    /// handler twice.
    /// </summary>
    private void ConnectCommand(IUICommand newCommand)
    {
      if (newCommand is INotifyPropertyChanged)
      {
        ((INotifyPropertyChanged)newCommand).PropertyChanged -= HandleCommandPropertyChanged;
        ((INotifyPropertyChanged)newCommand).PropertyChanged += HandleCommandPropertyChanged;
      }
    }

    private void DisconnectCommand(IUICommand oldCommand)
    {
      if (oldCommand is INotifyPropertyChanged)
      {
        ((INotifyPropertyChanged)oldCommand).PropertyChanged -= HandleCommandPropertyChanged;
      }
    }

    public IUICommand Command
    {
      get { return command; }
      set
      {
        var oldCommand = command;
        // Handlers move only when Set reports Success; assigning the same command again leaves the
        // subscription as it is.
        if (Set(ref command, value) == AssignmentResult.Success)
        {
          DisconnectCommand(oldCommand);
          ConnectCommand(value);
        }
      }
    }

    public object CommandParameter { get; set; }

    /// <summary>
    /// Maps command property names to the item's names, e.g. a command Text change is raised as
    /// Title. A null or empty name means everything changed and is passed on as an empty name.
    /// </summary>
    void HandleCommandPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(IUICommand.Visible):
          OnPropertyChanged(nameof(Visible));
          break;
        case nameof(IUICommand.Enabled):
          OnPropertyChanged(nameof(Enabled));
          break;
        case nameof(IUICommand.IconCharacter):
          OnPropertyChanged(nameof(IconCharacter));
          break;
        case nameof(IStyleableCommand.IconColor):
          OnPropertyChanged(nameof(IconColor));
          break;
        case nameof(IUICommand.Text):
          OnPropertyChanged(nameof(Title));
          break;
        case nameof(IUICommand.IsChecked):
          OnPropertyChanged(nameof(IsChecked));
          break;
        case nameof(IStyleableCommand.Shortcut):
          OnPropertyChanged(nameof(Shortcut));
          break;
        case nameof(IStyleableCommand.IconStyle):
          OnPropertyChanged(nameof(IconStyle));
          break;
        default:
          if (string.IsNullOrEmpty(e.PropertyName))
          {
            OnPropertyChanged(string.Empty);
          }
          break;
      }
    }

    public string Title
    {
      get { return title ?? command?.Text; }
      set { Set(ref title, value); }
    }

    public string IconCharacter
    {
      get { return iconCharacter ?? command?.IconCharacter; }
      set { Set(ref iconCharacter, value); }
    }

    public string IconFont
    {
      get { return iconFont ?? command?.IconFont; }
      set { Set(ref iconFont, value); }
    }

    public bool Visible
    {
      // Without a local value or a command, Visible, Enabled and IsChecked all default to true.
      get { return visible ?? command?.Visible ?? true; }
      set { Set(ref visible, value); }
    }

    public bool Enabled
    {
      get { return enabled ?? command?.Enabled ?? true; }
      set { Set(ref enabled, value); }
    }

    public bool IsChecked
    {
      get { return isChecked ?? command?.IsChecked ?? true; }
      set { Set(ref isChecked, value); }
    }

    public string Shortcut
    {
      get { return shortcut ?? (command as IStyleableCommand)?.Shortcut; }
      set { Set(ref shortcut, value); }
    }

    public string IconColorHex
    {
      get { return iconColorHex ?? (command as IStyleableCommand)?.IconColor; }
      set { Set(ref iconColorHex, value); }
    }

    /// <summary>
    /// With no hex from the item or the command this is white; a string ParseColor cannot read
    /// throws here.
    /// </summary>
    public Color IconColor
    {
      get
      {
        var result = IconColorHex;
        if (result == null)
        {
          return Color.White;
        }

        return Color.ParseColor(result);
      }
    }

    public int IconStyle
    {
      get
      {
        if (iconStyle == 0)
        {
          return (command as IStyleableCommand)?.IconStyle ?? 0;
        }
        return iconStyle;
      }
      set { Set(ref iconStyle, value); }
    }

    #region IDisposable Members
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Unhooks from the command and clears it, so afterwards the getters return only local values
    /// or defaults.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing && command != null)
      {
        DisconnectCommand(command);
        command = null;
      }
    }
    #endregion

    public event EventHandler<EventArgs> Click;

    protected virtual void OnClick(EventArgs e)
    {
      Click?.Invoke(this, e);

      // Click handlers run first, even when the command cannot execute; a null command makes the
      // test false, so nothing executes.
      if (command?.CanExecute(CommandParameter) == true)
      {
        command?.Execute(CommandParameter);
      }
    }

    public void PerformClick()
    {
      OnClick(EventArgs.Empty);
    }

    /// <summary>
    /// Goes through the Command setter so the handler is unhooked and a change is raised before the
    /// old command is handed back.
    /// </summary>
    IUICommand IAttachObject<IUICommand>.DetachObject()
    {
      var result = command;
      Command = null;
      return result;
    }

    IUICommand IAttachObject<IUICommand>.GetObject()
    {
      return command;
    }

    void IAttachObject<IUICommand>.AttachObject(IUICommand item)
    {
      Command = item;
    }
  }

  [Obfuscation(Exclude = true, Feature = "renaming")]
  public class ToolbarItem : MenuItemBase
  {
    public ToolbarItem(IUICommand command)
      : base(command)
    {
    }

    public ToolbarItem()
      : base()
    {
    }
  }
}
