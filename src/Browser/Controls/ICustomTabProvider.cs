/*
 * Contract for supplying the view of the tab at a given position, built for the given parent.
 */
using Android.Views;

namespace Lanrabex.Browser.Controls
{
    public interface ICustomTabProvider
    {
        View GetCustomTabView(ViewGroup parent, int position);
    }
}
