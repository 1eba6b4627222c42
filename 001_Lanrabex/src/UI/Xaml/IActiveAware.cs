using System.Windows;
using Calcium.UI.Xaml;

namespace Lanrabex.UI.Xaml
{
    public interface IActiveAware
	{
		bool IsActiveView { get; set; }
		bool Dragging { get; set; }
	}
}
