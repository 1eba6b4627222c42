/*
 * A composite command that shows the styling of whichever child is selected: IconColor, Shortcut
 * and IconStyle come from SelectedCommand when it is styleable, and are otherwise null, null and
 * 0. RefreshIconColorAsync raises an IconColor change so items bound to it read the color again,
 * which CommandService calls on an accent-color change.
 */
using System;
using System.Threading.Tasks;
using Calcium.UIModel.Input;
using Lanrabex.UI.Commanding;

namespace Lanrabex.UI.Xaml
{
  public class StyleableCompositeCommand : UICompositeCommand, IStyleableCommand, IStyleableInternalCommand
  {
    public StyleableCompositeCommand(string id, params IUICommand[] commands)
      : base(commands)
    {
      // Id is set after the base constructor; CommandService indexes the command by it only if it
      // is not blank.
      Id = id;
    }

    public string IconColor
    {
      get
      {
        IStyleableCommand selectedCommand = SelectedCommand as IStyleableCommand;
        return selectedCommand?.IconColor;
      }
    }

    public string Shortcut
    {
      get
      {
        IStyleableCommand selectedCommand = SelectedCommand as IStyleableCommand;
        return selectedCommand?.Shortcut;
      }
    }

    public int IconStyle
    {
      get
      {
        IStyleableCommand selectedCommand = SelectedCommand as IStyleableCommand;
        return selectedCommand?.IconStyle ?? 0;
      }
    }

    public Func<object, Task<string>> IconColorFunc { get; set; }

    /// <summary>
    /// The argument is ignored and the returned task is already complete, because only a change
    /// notification is raised.
    /// </summary>
    public Task RefreshIconColorAsync(object arg = null)
    {
      OnPropertyChanged(nameof(IconColor));
      return Task.CompletedTask;
    }
  }
}
