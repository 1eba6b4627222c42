/*
 * Carries a command, display text and URL for one browser context menu entry.
 */
using System.Windows.Input;

namespace Lanrabex.Browser.BrowserModel
{
    public class BrowserContextMenuItemModel
    {
        public ICommand Command { get; set; }

        public string Text { get; set; }

        public string Url { get; set; }
    }
}
