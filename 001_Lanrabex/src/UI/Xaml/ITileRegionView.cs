using System.Windows;
using Calcium.UI.Xaml;

namespace Lanrabex.UI.Xaml
{
    public interface ITileRegionView
    {
        void EnterNormalState();
    }
}
