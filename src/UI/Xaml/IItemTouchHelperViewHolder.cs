/*
 * Hooks a RecyclerView view holder implements to react to selection, drag, drag end and clearing.
 */
namespace Lanrabex.UI.Xaml
{
    public interface IItemTouchHelperViewHolder
    {
        void OnItemSelected();

        void OnItemDragEnded();

        void OnItemClear();

        void OnItemDrag();
    }
}
