/*
 * Drag-and-swipe callback for ItemTouchHelper that forwards moves, swipes and drag start and end
 * to an IItemTouchHelperAdapter, and notifies view holders that implement
 * IItemTouchHelperViewHolder. Grid layouts allow dragging in all four directions and no swiping.
 * Other layouts allow vertical drags and horizontal swipes, but touch swipes start only after
 * SetItemViewSwipeEnabled(true). Long-press drag starts enabled. The holder being dragged is
 * remembered so its end can be reported once the helper goes idle.
 */
namespace Lanrabex.UI.Xaml {

    using Android.Graphics;
    using Android.Support.V7.Widget;
    using Android.Support.V7.Widget.Helper;

    public class ItemTouchCallback : ItemTouchHelper.Callback {

        /// <summary>
        /// Static, so changing it affects every instance; it is the starting opacity that the swipe
        /// fade subtracts from.
        /// </summary>
        public static float AlphaFull { get; set; } = 1.0F;

        IItemTouchHelperAdapter adapter;
        private bool longPressDragEnabled = true;
        private bool swipeEnabled;
        private IItemTouchHelperViewHolder activeViewHolder;

        public ItemTouchCallback(IItemTouchHelperAdapter adapter) {
            this.adapter = adapter;
        }

        public override bool IsLongPressDragEnabled {
            get {
                return this.longPressDragEnabled;
            }
        }

        public void SetLongPressEnabled(bool enabled) {
            this.longPressDragEnabled = enabled;
        }

        public override bool IsItemViewSwipeEnabled {
            get {
                return this.swipeEnabled;
            }
        }

        public void SetItemViewSwipeEnabled(bool swipeEnabled) {
            this.swipeEnabled = swipeEnabled;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) {

            // Set movement flags based on the layout manager
            if (recyclerView.GetLayoutManager() is GridLayoutManager) {

                var dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down | ItemTouchHelper.Left | ItemTouchHelper.Right;
                var swipeFlags = 0;
                return MakeMovementFlags(dragFlags, swipeFlags);
            } else {

                var dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down;
                var swipeFlags = ItemTouchHelper.Start | ItemTouchHelper.End;
                return MakeMovementFlags(dragFlags, swipeFlags);
            }

        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder source, RecyclerView.ViewHolder target) {

            if (source.ItemViewType != target.ItemViewType) {
                // Returning false tells the helper that no move took place, so items of different
                // view types never swap.
                return false;
            }

            adapter.OnItemMove(source.AdapterPosition, target.AdapterPosition, source);
            // Returning true tells the helper the item moved to the target's position.
            return true;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int i) {
            // The swipe direction in i is ignored; only the position is passed on.
            adapter.OnItemDismiss(viewHolder.AdapterPosition);
        }

        public override void OnChildDraw(
            Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder,
            float dX, float dY, int actionState, bool isCurrentlyActive
            ) {

            if (actionState == ItemTouchHelper.ActionStateSwipe) {

                // Fade out the view as it is swiped out of the parent's bounds
                float alpha = AlphaFull - System.Math.Abs(dX) / viewHolder.ItemView.Width;
                // Opacity falls in step with the swipe distance; e.g. a 400 px wide item swiped
                // 100 px has alpha 0.75, reaching 0 at a full-width swipe.
                viewHolder.ItemView.Alpha = alpha;
                viewHolder.ItemView.TranslationX = dX;
            } else {
                // Drags and other states use the base drawing.
                base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
            }

        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) {

            // We only want the active item to change
            if (viewHolder is IItemTouchHelperViewHolder itemViewHolder && actionState != ItemTouchHelper.ActionStateIdle) {
                // This branch runs for any non-idle state, so a swipe start also triggers the drag
                // notifications.
                this.activeViewHolder = itemViewHolder;
                itemViewHolder.OnItemSelected();
                itemViewHolder.OnItemDrag();
                this.adapter.OnItemDrag(viewHolder);
            }

            // At idle the remembered holder gets its end notification, and the field is cleared so
            // the end is reported only once per selection.
            if (actionState == ItemTouchHelper.ActionStateIdle && this.activeViewHolder != null) {
                this.activeViewHolder.OnItemDragEnded();
                this.adapter.OnItemDragEnd((RecyclerView.ViewHolder)this.activeViewHolder);
                this.activeViewHolder = null;
            }

            base.OnSelectedChanged(viewHolder, actionState);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) {
            base.ClearView(recyclerView, viewHolder);
            var itemViewHolder = viewHolder as IItemTouchHelperViewHolder;
            // The holder is told to clear after the base class has reset the view.
            if (itemViewHolder != null) itemViewHolder.OnItemClear();
        }

    }
}
