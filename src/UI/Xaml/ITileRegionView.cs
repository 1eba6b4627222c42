/*
 * Lets callers return a tile region view to its normal state.
 */
using System.Windows;

namespace Lanrabex.UI.Xaml
{
    public interface ITileRegionView
    {
        void EnterNormalState();
    }
}
