/*
 * Contract a list adapter consults for each position to get the view type, layout, data context,
 * item id, drag permission and binding; GetItemCount turns the raw list size into the adapter's
 * count.
 */
using Android.Views;

namespace Lanrabex.UI.Xaml.Data
{
    public interface IViewAdapterUtility
    {
        int GetViewType(object listItem, int position);

        bool AllowDrag(object dataContext, int position);

        object GetDataContext(int position);

        int GetItemViewLayoutId(object dataContext, int position);

        int GetItemCount(int listSize);

        void UponBind(View view, object dataContext, int position);

        long GetItemId(object dataContext, int position);
    }
}
