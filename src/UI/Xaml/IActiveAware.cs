/*
 * Lets a view be marked active and flagged while dragging.
 */
using System.Windows;

namespace Lanrabex.UI.Xaml
{
    public interface IActiveAware
	{
		bool IsActiveView { get; set; }
		bool Dragging { get; set; }
	}
}
