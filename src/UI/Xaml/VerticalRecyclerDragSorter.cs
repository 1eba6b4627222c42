using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace Lanrabex.UI.Xaml
{
    /// <summary>
    ///     Enables drag sorting functionality for RecyclerView instances.
    /// </summary>
    public class VerticalRecyclerDragSorter : RecyclerView.ItemDecoration, RecyclerView.IOnItemTouchListener
    {
        private const bool shouldWriteToDebugLog = false;
        private readonly DebugLog debugLog;
        private const string logTag = "VerticalRecyclerDragSorter";
        private readonly RecyclerView.OnScrollListener scrollListener;

        /// <summary>
        ///     Initializes a new instance of the <see cref="VerticalRecyclerDragSorter" /> class.
        /// </summary>
        public VerticalRecyclerDragSorter()
        {
            this.scrollListener = new CustomScrollListener(this);
        }

        /// <summary>
        ///     Gets or sets the view id of the handle for dragging.
        /// </summary>
        /// <value>
        ///     The view id of the handle for dragging.
        /// </value>
        public int ViewHandleId { get; set; } = -1;

        /// <summary>
        ///     Gets or sets the area on the left side of the RecyclerView item from which the item dragging should start.
        /// </summary>
        /// <value>
        ///     The left drag area.
        /// </value>
        public int LeftDragArea { get; set; }

        /// <summary>
        ///     Gets or sets the alpha for the floating item.
        /// </summary>
        /// <value>
        ///     The alpha.
        /// </value>
        public float FloatingAlpha { get; set; } = 0.5f;

        /// <summary>
        ///     Gets or sets the background color for the floating item.
        /// </summary>
        /// <value>
        ///     The background color.
        /// </value>
        public int FloatingBackgroundColor { get; set; }

        /// <summary>
        ///     Gets or sets the auto scroll window as a fraction of the RecyclerView height.
        /// </summary>
        /// <value>
        ///     The auto scroll window as a fraction of the RecyclerView height.
        /// </value>
        public float AutoScrollWindow { get; set; } = 0.1f;

        /// <summary>
        ///     Gets or sets the auto scroll speed.
        /// </summary>
        /// <value>
        ///     The speed of the auto scroll.
        /// </value>
        public float AutoScrollSpeed { get; set; } = 0.5f;

        private int fingerAnchorY;
        private int fingerOffsetInViewY;
        private int fingerY;
        private int selectedDragItemIndex = -1;
        private readonly Paint backgroundColor = new Paint();

        private BitmapDrawable floatingItem;
        private Rect floatingItemBounds;
        private Rect floatingItemStatingBounds;

        private bool dragging;

        /// <summary>
        ///     Gets a value indicating whether the drag sorting is currently in progress.
        /// </summary>
        public bool Dragging
        {
            get => this.dragging;

            private set
            {
                if (value == this.dragging)
                    return;

                this.dragging = value;

                if (this.dragging)
                    this.OnDragStart(EventArgs.Empty);
                else
                    this.OnDragStop(EventArgs.Empty);
            }
        }

        /// <summary>
        ///     Raised when the drag sorting starts.
        /// </summary>
        public event EventHandler<EventArgs> DragStart;

        /// <summary>
        ///     Raises the <see cref="DragStart" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnDragStart(EventArgs e) => this.DragStart?.Invoke(this, e);

        /// <summary>
        ///     Raised when the drag sorting stops.
        /// </summary>
        public event EventHandler<EventArgs> DragStop;

        /// <summary>
        ///     Raises the <see cref="DragStop" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnDragStop(EventArgs e) => this.DragStop?.Invoke(this, e);

        /// <summary>
        /// Called for every touch before children see it. Returning true routes the rest of the
        /// gesture to OnTouchEvent and starts a drag. Returning false leaves the touch to the item
        /// views.
        /// </summary>
        public bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e)
        {
            this.debugLog?.Debug("onInterceptTouchEvent");

            // Coordinates from the event are relative to the RecyclerView, the same space as child
            // Left and Top.
            View view = rv.FindChildViewUnder(e.GetX(), e.GetY());
            if (view == null)
                return false;

            bool shouldDrag = false;

            // Check if inside a drag handle

            if (this.LeftDragArea > 0 && e.GetX() < this.LeftDragArea)
            {
                shouldDrag = true;
            }
            else if (this.ViewHandleId != -1)
            {
                View handle = view.FindViewById(this.ViewHandleId);
                if (handle == null)
                {
                    // A handle id that is missing from the item layout is logged and that touch is
                    // ignored; the list keeps working without drag.
                    Log.Error(logTag, "The view ID " + this.ViewHandleId + " was not found in the RecycleView item");
                    return false;
                }

                // A hidden or gone handle disables dragging for that item.
                if (handle.Visibility != ViewStates.Visible)
                    return false;


                int[] parentPos = new int[2];
                view.GetLocationInWindow(parentPos);

                int[] handlePos = new int[2];
                handle.GetLocationInWindow(handlePos);

                // Both positions are window-relative, so their difference is the handle's offset
                // inside the item. Adding it to view.Left and view.Top gives the handle rectangle
                // in RecyclerView coordinates, matching the event.
                int xOffset = handlePos[0] - parentPos[0];
                int yOffset = handlePos[1] - parentPos[1];

                Rect hitRect = new Rect(
                    view.Left + xOffset,
                    view.Top + yOffset,
                    view.Left + xOffset + handle.Width,
                    view.Top + yOffset + handle.Height);

                if (hitRect.Contains((int) e.GetX(), (int) e.GetY()))
                    shouldDrag = true;

                this.debugLog?.Debug("parentItemPos = " + parentPos[0] + " " + parentPos[1]);
                this.debugLog?.Debug("handlePos = " + handlePos[0] + " " + handlePos[1]);
            }

            if (shouldDrag)
            {
                this.debugLog?.Debug("Started Drag");

                // Dragging !
                this.Dragging = true;

                // The snapshot is taken before anything is hidden. It also fills
                // floatingItemBounds and floatingItemStatingBounds, which OnTouchEvent,
                // GetItemOffsets and GetNewPostion read.
                this.floatingItem = this.CreateFloatingBitmap(view);

                this.fingerAnchorY = (int) e.GetY();
                // Distance from the item's top to the finger. It keeps the floating copy under the
                // same grab point while it moves.
                this.fingerOffsetInViewY = this.fingerAnchorY - view.Top;
                this.fingerY = this.fingerAnchorY;

                // -1 here is both RecyclerView's no-position value and this class's "not dragging"
                // marker. An item with no adapter position therefore never gets item offsets or a
                // move event.
                this.selectedDragItemIndex = rv.GetChildAdapterPosition(view);
                this.debugLog?.Debug("selectedDragItemIndex = " + this.selectedDragItemIndex);

                return true;
            }

            return false;
        }

        public void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public void OnTouchEvent(RecyclerView recyclerView, MotionEvent e)
        {
            this.debugLog?.Debug("onTouchEvent");


            MotionEventActions action = e.Action;
            // Only Up commits a move. Cancel ends the drag and leaves the order unchanged.
            if (action == MotionEventActions.Cancel || action == MotionEventActions.Up)
            {
                if (action == MotionEventActions.Up)
                {
                    // Apply position change
                    if (this.selectedDragItemIndex != -1)
                    {
                        // Has to run before selectedDragItemIndex and floatingItem are cleared
                        // below, because GetNewPostion reads both the index and the floating
                        // bounds. ItemPositionChange is therefore raised before DragStop.
                        int newPostion = this.GetNewPostion(recyclerView);
                        this.OnItemMoved(new DragSorterItemPositionChangeEventArgs(this.selectedDragItemIndex, newPostion));
                    }
                }

                // Stopped dragging
                this.Dragging = false;
                this.selectedDragItemIndex = -1;
                this.floatingItem = null;
                // Item offsets are recomputed so shifted neighbours snap back and the hidden item
                // is shown again.
                recyclerView.InvalidateItemDecorations();
            }
            else
            {
                this.fingerY = (int) e.GetY();

                if (this.floatingItem != null)
                {
                    // Update dragged item position
                    this.floatingItemBounds.Top = this.fingerY - this.fingerOffsetInViewY;
                    // The floating item may leave the top of the list by at most half its height.
                    // There is no matching limit at the bottom.
                    if (this.floatingItemBounds.Top < -this.floatingItemStatingBounds.Height() / 2)
                        this.floatingItemBounds.Top = -this.floatingItemStatingBounds.Height() / 2;
                    this.floatingItemBounds.Bottom = this.floatingItemBounds.Top + this.floatingItemStatingBounds.Height();
                    // A drawable copies the rectangle it is given, so the changed bounds must be
                    // assigned again to take effect.
                    this.floatingItem.Bounds = this.floatingItemBounds;
                }

                // Auto scroll the RecyclerView if necessary

                float scroll = 0;
                // Scroll speed grows with how far the finger is inside the top or bottom window.
                // Example: height 1000, window 0.1, finger at 950 gives 950 - 900 = 50, times 0.5
                // = 25 px down. Finger at 40 gives 40 - 100 = -60, so 30 px up. Scrolling only
                // happens when a touch event arrives, so a finger held still does not keep
                // scrolling.
                if (this.fingerY > recyclerView.Height * (1 - this.AutoScrollWindow))
                    scroll = this.fingerY - recyclerView.Height * (1 - this.AutoScrollWindow);
                else if (this.fingerY < recyclerView.Height * this.AutoScrollWindow)
                    scroll = this.fingerY - recyclerView.Height * this.AutoScrollWindow;

                this.debugLog?.Debug("Scroll: " + scroll);

                scroll *= this.AutoScrollSpeed;
                recyclerView.ScrollBy(0, (int) scroll);
                // Offsets depend on where the floating item is, so they are recomputed after every
                // move and scroll.
                recyclerView.InvalidateItemDecorations();
            }
        }

        /// <summary>
        ///     Gets the scroll listener. Attach this to the RecyclerView when using the drag sorting.
        /// </summary>
        /// <returns>The scroll listener.</returns>
        public RecyclerView.OnScrollListener GetScrollListener() => this.scrollListener;

        /// <summary>
        ///     Gets the item offset for dragging.
        /// </summary>
        /// <param name="outRect">The bounding rectangle.</param>
        /// <param name="view">The view.</param>
        /// <param name="recyclerView">The recycler view.</param>
        /// <param name="state">The state of the recycler view.</param>
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView recyclerView, RecyclerView.State state)
        {
            // Decorations are recomputed for every child on each invalidation, and views are
            // recycled. Visibility and offsets must therefore be set explicitly in every branch.
            base.GetItemOffsets(outRect, view, recyclerView, state);

            if (this.selectedDragItemIndex != -1)
            {
                int pos = recyclerView.GetChildAdapterPosition(view);

                // Check for "undraggable" landing zone

                if (!this.CanDragOver(pos))
                    return;

                if (pos == this.selectedDragItemIndex)
                {
                    // Hide the item being dragged

                    view.Visibility = ViewStates.Invisible;
                }
                else
                {
                    view.Visibility = ViewStates.Visible;

                    // Add blank space
                    float floatingItemMidPoint = this.floatingItemBounds.Top + this.floatingItemBounds.Height() / 2;
                    // An item below the original slot whose top is above the floating midpoint is
                    // pulled up into the gap. A negative top with an equal positive bottom moves
                    // the view without changing the total space it takes. Example: view and
                    // floating item both 100 px tall, midpoint 30 px below the view top, factor
                    // 0.3, so the item moves up 30 px. The cap at 1 limits the shift to one
                    // floating-item height.
                    if ((pos > this.selectedDragItemIndex) && (view.Top < floatingItemMidPoint))
                    {
                        float overlapFactor = (floatingItemMidPoint - view.Top) / view.Height;
                        if (overlapFactor > 1f)
                            overlapFactor = 1f;

                        int overlapOffset = (int) (this.floatingItemBounds.Height() * overlapFactor);
                        outRect.Top = -overlapOffset;
                        outRect.Bottom = overlapOffset;
                    }

                    // The mirror case: items above the original slot are pushed down as the
                    // floating midpoint rises past their bottom.
                    if ((pos < this.selectedDragItemIndex) && (view.Bottom > floatingItemMidPoint))
                    {
                        float overlapFactor = (view.Bottom - floatingItemMidPoint) / view.Height;
                        if (overlapFactor > 1f)
                            overlapFactor = 1f;
                        outRect.Top = (int) (this.floatingItemBounds.Height() * overlapFactor);
                        outRect.Bottom = -(int) (this.floatingItemBounds.Height() * overlapFactor);
                    }
                }
            }
            else
            {
                // Dragging not in progress
                outRect.Top = 0;
                outRect.Bottom = 0;
                view.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Works out the adapter index the dragged item should take, using only children currently
        /// laid out. above is the highest position whose midpoint lies above the floating midpoint.
        /// below is the lowest position whose midpoint is at or below it.
        /// </summary>
        private int GetNewPostion(RecyclerView recyclerView)
        {
            int childCount = recyclerView.GetLayoutManager().ChildCount;
            float tolerance = this.floatingItemBounds.Top + this.floatingItemBounds.Height() / 2;

            int above = 0;
            int below = int.MaxValue;

            // Find the new postion
            for (int i = 0; i < childCount; i++)
            {
                View child = recyclerView.GetLayoutManager().GetChildAt(i);
                if (child.Visibility != ViewStates.Visible)
                    continue;

                int pos = recyclerView.GetChildAdapterPosition(child);
                if (pos == this.selectedDragItemIndex)
                    continue;

                float mid = child.Top + child.Height / 2;
                if (tolerance > mid)
                {
                    // Move down
                    if (pos > above)
                        above = pos;
                }
                else if ((tolerance <= mid) && (pos < below))
                {
                    // Move up
                    below = pos;
                }
            }

            this.debugLog?.Debug("above = " + above + " below = " + below);

            // Example, dragging up: selected 5, floating midpoint between items 2 and 3. below is
            // 3, which becomes 4 because it is under 5, and the result is 3. Example, dragging
            // down: selected 2, midpoint between 5 and 6. below is 6 and the result is 5. Both are
            // indexes counted after the item is removed from its old place.
            if (below != int.MaxValue)
            {
                if (below < this.selectedDragItemIndex)
                    below += 1;

                return below - 1;
            }

            // Reached when nothing visible lies below the floating midpoint. above starts at 0, so
            // if no other item is visible at all the result is 0 or 1.
            if (above < this.selectedDragItemIndex)
                above += 1;

            return above;
        }

        #region Drawing

        /// <summary>
        ///     Called after RecyclerView has completed a layout operation.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="state">The state.</param>
        public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
        {
            if (this.floatingItem == null)
                return; // Not dragging

            // Draw the floating drag item
            this.floatingItem.Alpha = (int) (255 * this.FloatingAlpha);
            // The background rectangle is drawn under the translucent bitmap so items behind do
            // not show through. With the default alpha of 0.5 the bitmap alpha is 127.
            this.backgroundColor.Color = new Android.Graphics.Color(this.FloatingBackgroundColor);
            canvas.DrawRect(this.floatingItemBounds, this.backgroundColor);
            this.floatingItem.Draw(canvas);
        }


        /// <summary>
        ///     Checks whether the dragged item can be dragged at the specified position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>
        ///     <c>true</c> if dragging is allowed at the specified position; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Override this function to set invalid landing zones.</remarks>
        protected bool CanDragOver(int position)
        {
            return true;
        }

        private BitmapDrawable CreateFloatingBitmap(View view)
        {
            // The snapshot is sized to the item's laid-out bounds. Both rectangles start at the
            // item's position in RecyclerView coordinates. The starting one keeps the original
            // height, and the other follows the finger.
            this.floatingItemStatingBounds = new Rect(view.Left, view.Top, view.Right, view.Bottom);
            this.floatingItemBounds = new Rect(this.floatingItemStatingBounds);

            Bitmap b = Bitmap.CreateBitmap(this.floatingItemStatingBounds.Width(), this.floatingItemStatingBounds.Height(),
                Bitmap.Config.Argb8888);
            BitmapDrawable bd = new BitmapDrawable(view.Resources, b);
            bd.Bounds = this.floatingItemBounds;
            Canvas c = new Canvas(b);
            view.Draw(c);

            return bd;
        }


        #endregion Drawing

        #region Scroll

        /// <summary>
        /// Passes scroll deltas back to the sorter. It only runs when attached to the RecyclerView
        /// through GetScrollListener.
        /// </summary>
        private class CustomScrollListener : RecyclerView.OnScrollListener
        {
            private readonly VerticalRecyclerDragSorter recyclerView;

            public CustomScrollListener(VerticalRecyclerDragSorter recyclerView)
            {
                this.recyclerView = recyclerView;
            }

            public override void OnScrollStateChanged(RecyclerView view, int newState)
            {
                base.OnScrollStateChanged(view, newState);
            }

            public override void OnScrolled(RecyclerView view, int dx, int dy)
            {
                base.OnScrolled(view, dx, dy);

                // Content moves opposite to the scroll, so the anchor is shifted by -dy to stay on
                // the same content.
                this.recyclerView.fingerAnchorY -= dy;
            }
        }

        #endregion Scroll

        #region DebugLog

        private class DebugLog
        {
            public void Debug(string text)
            {
                Log.Debug(logTag, text);
            }
        }

        #endregion DebugLog

        /// <summary>
        /// Raised when the position of an item has changed.
        /// </summary>
        public event EventHandler<DragSorterItemPositionChangeEventArgs> ItemPositionChange;

        /// <summary>
        /// Raises the <see cref="ItemPositionChange"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnItemMoved(DragSorterItemPositionChangeEventArgs e) => this.ItemPositionChange?.Invoke(this, e);
    }
}
