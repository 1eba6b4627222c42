/*
 * Adds no behaviour of its own: a TabsAdapter over the tab view models that forwards its
 * constructor arguments to the base class.
 */
using System.Collections.ObjectModel;
using Android.Support.V4.App;

namespace Lanrabex.Browser.Views
{
    internal class HubAdapter : TabsAdapter
    {
        public HubAdapter(FragmentManager fragmentManager, ObservableCollection<ITabViewModel> viewModels) 
            : base(fragmentManager, viewModels)
        {
        }
    }
}
