/*
 * Three menu item types that only pass their constructors through to MenuItemBase, so all of their
 * behavior comes from it; only the type tells them apart.
 */
using Calcium.UIModel.Input;

namespace Lanrabex.UI.Controls
{
  public class ApplicationBarMenuItem : MenuItemBase
  {
    public ApplicationBarMenuItem(IUICommand command)
      : base(command)
    {
    }

    /// <summary>
    /// With no command, the item's getters fall back to locally set values or their defaults.
    /// </summary>
    public ApplicationBarMenuItem()
      : base()
    {
    }
  }

  public class ApplicationBarToolbarItem : MenuItemBase
  {
    public ApplicationBarToolbarItem(IUICommand command)
      : base(command)
    {
    }

    public ApplicationBarToolbarItem()
      : base()
    {
    }
  }

  public class DropDownMenuItem : MenuItemBase
  {
    public DropDownMenuItem(IUICommand command)
      : base(command)
    {
    }

    public DropDownMenuItem()
      : base()
    {
    }
  }
}
