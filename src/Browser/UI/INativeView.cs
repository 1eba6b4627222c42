/*
 * A native view that raises ContextMenuClosed.
 */
using System;
using Java.Lang;

namespace Lanrabex.Browser.UI
{
	public interface INativeView
    {
        event EventHandler<EventArgs> ContextMenuClosed;
    }
}
