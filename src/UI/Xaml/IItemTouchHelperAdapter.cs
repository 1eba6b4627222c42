/*
 * Callbacks for RecyclerView touch gestures: moving an item between positions, dismissing one, and
 * the start and end of a drag.
 */
using Android.Support.V7.Widget;

namespace Lanrabex.UI.Xaml
{
    public interface IItemTouchHelperAdapter
    {
        bool OnItemMove(int fromPosition, int toPosition, RecyclerView.ViewHolder viewHolder);

        void OnItemDismiss(int position);

        void OnItemDragEnd(RecyclerView.ViewHolder viewHolder);

        void OnItemDrag(RecyclerView.ViewHolder viewHolder);
    }
}
