using System.Collections.Generic;
using Android.Support.V4.App;
using Calcium;

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// Pages one fragment per tab view model; the fragment is the view resolved for its ViewType.
    /// </summary>
    internal class TabsAdapter : FragmentPagerAdapter
    {
        private readonly IList<ITabViewModel> viewModels;

        public TabsAdapter(FragmentManager fragmentManager, IList<ITabViewModel> viewModels)
            : base(fragmentManager)
        {
            this.viewModels = viewModels;
        }

        public override int Count => viewModels.Count;

        public override Fragment GetItem(int position)
        {
            return (Fragment)Dependency.ResolveWithType(viewModels[position].ViewType);
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(viewModels[position].Title?.ToString());
        }
    }
}
