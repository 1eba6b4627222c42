/*
 * Carries the pressed item view and its data context for ItemClick and ItemLongPress; the view is
 * required, the data context may be null.
 */
using System;
using Android.Views;
using Calcium;

namespace Lanrabex.UI.Xaml.Data
{
    public class ItemClickEventArgs : EventArgs
    {
        public View View { get; }

        public object DataContext { get; }

        public ItemClickEventArgs(View view, object dataContext)
        {
            View = AssertArg.IsNotNull(view, nameof(view));
            DataContext = dataContext;
        }
    }
}
