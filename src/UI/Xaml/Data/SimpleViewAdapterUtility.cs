/*
 * Serves a list whose items all use one layout: a single view type, drag always allowed, item
 * count equal to list size, no extra data contexts and no work after binding.
 */
namespace Lanrabex.UI.Xaml.Data
{
    class SimpleViewAdapterUtility
        : IViewAdapterUtility
    {
        private readonly int itemLayoutId;

        public SimpleViewAdapterUtility(int itemLayoutId)
        {
            this.itemLayoutId = itemLayoutId;
        }

        public int GetViewType(object listItem, int position)
        {
            // Every item shares one layout, so every item shares one view type.
            return 0;
        }

        public bool AllowDrag(object dataContext, int position)
        {
            return true;
        }

        public object GetDataContext(int position)
        {
            // With no substitute, a null list entry is bound with a null data context.
            return null;
        }

        public int GetItemViewLayoutId(object dataContext, int position)
        {
            return itemLayoutId;
        }

        public int GetItemCount(int listSize)
        {
            return listSize;
        }

        public void UponBind(Android.Views.View view, object dataContext, int position)
        {
        }

        public long GetItemId(object dataContext, int position)
        {
            // Needs a non-null data context, and items with equal hash codes get equal stable ids.
            return dataContext.GetHashCode();
        }
    }
}
