/*
 * Blank View; OnBindViewHolder treats a holder whose ItemView is one as not yet inflated.
 */
using Android.Content;
using Android.Util;
using Android.Views;

namespace Lanrabex.UI.Xaml.Data
{
    internal class DummyView
        : View
    {
        public DummyView(Context context) : base(context)
        {
        }
    }
}
