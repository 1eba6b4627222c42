/*
 * Shows an IList in an Android RecyclerView, applying XML bindings between each item and its
 * inflated view, while an IViewAdapterUtility chooses layout ids, view types, ids, counts and drag
 * permission. A holder whose ItemView is still a DummyView gets its layout inflated on first bind.
 * Each bound holder's XmlBindingApplicator is kept in bindingsDictionary and its view in
 * childViews, and both are pruned on removal, recycling, reset and dispose. CollectionChanged
 * events from the list become RecyclerView notifications. An ItemTouchHelper created on attachment
 * calls back through IItemTouchHelperAdapter to reorder or remove list entries, and a per-view
 * touch listener turns taps and timed long presses into ItemClick and ItemLongPress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.UI;
using Calcium.UI.Data;
using Lanrabex.UI.Controls;
using JObject = Java.Lang.Object;
using Timer = System.Timers.Timer;

namespace Lanrabex.UI.Xaml.Data
{
    public class BindingRecyclerViewAdapter
        : RecyclerView.Adapter
        , IItemTouchHelperAdapter
    {
        /// <summary>
        /// Adapter positions index straight into this list, and drag and swipe mutate it through
        /// Swap and RemoveAt.
        /// </summary>
        private readonly IList list;
        /// <summary>
        /// The same list viewed as INotifyCollectionChanged, or null when it raises no
        /// notifications; OnItemDismiss uses that null to decide whether it must notify by itself.
        /// </summary>
        private readonly INotifyCollectionChanged observableCollection;
        /// <summary>
        /// Created lazily from the first parent's context in OnCreateViewHolder.
        /// </summary>
        private LayoutInflater inflater;
        /// <summary>
        /// Null until OnAttachedToRecyclerView, so HandleItemMouseDown and both StartDrag overloads
        /// need the adapter to be attached first.
        /// </summary>
        private ItemTouchHelper touchHelper;
        /// <summary>
        /// Also null until attachment; SwipeEnabled and DragOnLongPress fall back to their fields
        /// while it is null.
        /// </summary>
        private ItemTouchCallback callback;
        private bool swipeEnabled;
        /// <summary>
        /// Raised while OnItemMove swaps list entries, so the collection events from those swaps
        /// are not relayed; one NotifyItemMoved covers the whole move instead.
        /// </summary>
        private bool ignoreCollectionChanges;

        /// <summary>
        /// Before attachment the value lives only in swipeEnabled; afterwards reads and writes go
        /// to the callback, and OnAttachedToRecyclerView copies the stored value into it.
        /// </summary>
        public bool SwipeEnabled
        {
            get { return callback?.IsItemViewSwipeEnabled ?? swipeEnabled; }
            set
            {
                swipeEnabled = value;
                callback?.SetItemViewSwipeEnabled(swipeEnabled);
            }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemClickEventArgs> ItemLongPress;

        /// <summary>
        /// One applicator per bound holder, so a rebind can remove the old bindings first; the
        /// Remove case also searches it by data context to find the holder's position.
        /// </summary>
        private readonly Dictionary<RecyclerView.ViewHolder, XmlBindingApplicator> bindingsDictionary =
            new Dictionary<RecyclerView.ViewHolder, XmlBindingApplicator>();
        /// <summary>
        /// Views added as holders are bound; StartDrag(int) and GetViewWithDataContext index it by
        /// list position, and the Move case reorders it to follow the list.
        /// </summary>
        private readonly List<View> childViews = new List<View>();

        /// <summary>
        /// Defaults to true; while true the touch listener runs no long-press timer of its own.
        /// </summary>
        private bool dragOnLongPress = true;

        /// <summary>
        /// The utility is required and checked; the list is not checked, and it is subscribed to
        /// only when it raises collection changes.
        /// </summary>
        public BindingRecyclerViewAdapter(IList list, IViewAdapterUtility utility)
        {
            this.list = list;

            ViewAdapterUtility = AssertArg.IsNotNull(utility, nameof(utility));

            observableCollection = list as INotifyCollectionChanged;
            if (observableCollection != null)
                observableCollection.CollectionChanged += HandleCollectionChanged;

            // RecyclerView then matches items across changes by GetItemId, so the utility must
            // return ids that stay fixed for an item.
            HasStableIds = true;
        }

        /// <summary>
        /// The object used to come up with itemView layout ids and view types.
        /// </summary>
        public IViewAdapterUtility ViewAdapterUtility { get; set; }

        public bool ShowUtilityViewAtEnd { get; set; }

        /// <summary>
        /// Each attachment builds a new callback and helper, copying over the long-press and swipe
        /// settings stored so far.
        /// </summary>
        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);

            callback = new ItemTouchCallback(this);
            callback.SetLongPressEnabled(this.dragOnLongPress);
            callback.SetItemViewSwipeEnabled(SwipeEnabled);

            touchHelper = new ItemTouchHelper(callback);
            touchHelper.AttachToRecyclerView(recyclerView);
        }

        public bool DragOnLongPress
        {
            get { return callback?.IsLongPressDragEnabled ?? dragOnLongPress; }
            set
            {
                dragOnLongPress = value;

                callback?.SetLongPressEnabled(value);
            }
        }

        /// <summary>
        /// Every item uses the single layout layoutId, with view type 0 and its hash code as id.
        /// </summary>
        public BindingRecyclerViewAdapter(IList list, int layoutId)
            : this(list, new SimpleViewAdapterUtility(layoutId))
        {
        }

        /// <summary>
        /// Sets none of the list, utility or collection subscription.
        /// </summary>
        public BindingRecyclerViewAdapter(IntPtr a, JniHandleOwnership b)
            : base(a, b)
        {
        }

        /// <summary>
        /// Relays list changes to RecyclerView; Replace has no case and raises no notification.
        /// </summary>
        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ignoreCollectionChanges)
                return;

            var oldIndex = e.OldStartingIndex;
            var targetIndex = e.NewStartingIndex;
            var oldCount = (e.OldItems)?.Count ?? 0;
            var newCount = (e.NewItems)?.Count ?? 0;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    var indexes = new List<int>();
                    foreach (var oldItem in e.OldItems)
                    {
                        // Holders are matched to the removed item by reference equality of
                        // DataContext, and only the first match is unbound.
                        var matches = bindingsDictionary.Where(x => ((BindingItemViewHolder)x.Key).DataContext == oldItem)
                            .ToList();
                        if (matches.Any())
                        {
                            var match = matches.First();
                            match.Value.RemoveBindings();

                            var holder = match.Key;

                            // AdapterPosition is read before any notification, so it still holds
                            // the item's position before removal.
                            int index = holder.AdapterPosition;
                            indexes.Add(index);

                            bindingsDictionary.Remove(holder);
                            childViews.Remove(holder.ItemView);
                        }
                    }

                    // A missing starting index only pauses an attached debugger; handling goes on.
                    if (oldIndex <= -1)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                    // Prefers the position of the first removed item that had a bound holder, then
                    // OldStartingIndex, always with the old item count; with neither, nothing is
                    // notified. For example, removing 2 items at index 3 whose first holder sits
                    // at 3 gives NotifyItemRangeRemoved(3, 2).
                    if (indexes.Any())
                        NotifyItemRangeRemoved(indexes.First(), oldCount);
                    else if (oldIndex > -1)
                        NotifyItemRangeRemoved(oldIndex, oldCount);
                    break;
                case NotifyCollectionChangedAction.Add:
                    // An index of -1 means the position is unknown, so no insertion is notified.
                    if (targetIndex > -1)
                    {
                        if (newCount == 1)
                            NotifyItemInserted(targetIndex);
                        else
                            NotifyItemRangeInserted(targetIndex, newCount);
                    }
                    else
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                    break;
                // childViews is reordered the same way the list was. For example, moving 1 item
                // from index 1 to 3 in [a,b,c,d,e] records b with index 3, removes it and
                // reinserts it, giving [a,c,d,b,e].
                case NotifyCollectionChangedAction.Move:
                    if (targetIndex > -1)
                    {
                        var viewIndexMoves = new List<Tuple<View, int>>();

                        var indexInChildViews = targetIndex;
                        var endIndex = oldIndex + oldCount;
                        // When either range runs past childViews, the view list is left as is and
                        // only the notification is sent.
                        if (endIndex <= childViews.Count && targetIndex + oldCount <= childViews.Count)
                        {
                            for (var i = oldIndex; i < endIndex; i++)
                            {
                                var childView = childViews[i];
                                viewIndexMoves.Add(new Tuple<View, int>(childView, indexInChildViews));
                                indexInChildViews++;
                            }

                            childViews.RemoveRange(oldIndex, oldCount);
                            foreach (var viewIndexMove in viewIndexMoves)
                            {
                                childViews.Insert(viewIndexMove.Item2, viewIndexMove.Item1);
                            }
                        }

                        // Only single-item moves are notified; a multi-item move only pauses an
                        // attached debugger.
                        if (newCount == 1)
                            NotifyItemMoved(oldIndex, targetIndex);
                        else
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                        }
                    }
                    else
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                    }

                    break;
                // Every binding is removed and every tracked view forgotten before RecyclerView
                // rebinds all items.
                case NotifyCollectionChangedAction.Reset:
                    UnbindAll();
                    childViews.Clear();
                    NotifyDataSetChanged();
                    break;
            }
        }

        /// <summary>
        /// Positions past the list end, such as extra rows counted by the utility, get a null data
        /// context.
        /// </summary>
        public override long GetItemId(int position)
        {
            var dataContext = position < this.list.Count ? this.list[position] : null;
            return ViewAdapterUtility.GetItemId(dataContext, position);
        }

        private void UnbindAll()
        {
            foreach (var binding in bindingsDictionary)
                binding.Value.RemoveBindings();

            bindingsDictionary.Clear();
        }

        /// <summary>
        /// The utility may report more rows than the list holds; SimpleViewAdapterUtility returns
        /// the list size unchanged, and a null list counts as 0.
        /// </summary>
        public override int ItemCount => ViewAdapterUtility.GetItemCount(list?.Count ?? 0);

        public override int GetItemViewType(int position)
        {
            if (ViewAdapterUtility != null)
            {
                object item = null;
                if (position < list.Count)
                    item = list[position];

                return ViewAdapterUtility.GetViewType(item, position);
            }

            return base.GetItemViewType(position);
        }

        /// <summary>
        /// The holder gets no layout here, because the layout id depends on the data context, which
        /// is known only when binding.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (inflater == null)
            {
                var context = parent.Context;
                this.inflater = LayoutInflater.From(context);
            }

            var holder = new BindingItemViewHolder(parent, this);
            // view will be created in OnBindViewHolder
            return holder;
        }

        /// <summary>
        /// Resolves the data context, inflates the layout once per holder, then replaces any
        /// earlier bindings on the view with new ones for this data context.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (BindingItemViewHolder) holder;

            object dataContext = null;
            if (position < list.Count)
                dataContext = list[position];
            // A null entry or a position past the list end asks the utility for a data context
            // instead.
            if (dataContext == null)
                dataContext = ViewAdapterUtility.GetDataContext(position);

            var itemLayoutId = ViewAdapterUtility.GetItemViewLayoutId(dataContext, position);

            // Later binds keep the inflated view, so a holder's layout is fixed by the layout id
            // of its first bind.
            if (viewHolder.ItemView is DummyView)
            {
                var view = this.inflater.Inflate(itemLayoutId, viewHolder.Parent, false);
                childViews.Add(view);
                viewHolder.ItemView = view;
            }
            else if (!childViews.Contains(viewHolder.ItemView))
            {
                childViews.Add(viewHolder.ItemView);
            }
            viewHolder.DataContext = dataContext;

            var itemView = viewHolder.ItemView;
            // The Tag lets StartDrag(View) find the holder from its view.
            itemView.Tag = viewHolder;

            var attachObject = itemView as IAttachDataContext;

            // A reused holder first drops its previous bindings and detaches the old data context,
            // so one view never carries two sets of bindings.
            if (!(bindingsDictionary.TryGetValue(viewHolder, out var applicator)) || applicator == null)
            {
                applicator = new XmlBindingApplicator();
            }
            else
            {
                applicator.RemoveBindings();
                attachObject?.DetachObject();
            }

            attachObject?.AttachObject(dataContext);

            applicator.ApplyBindings(itemView, dataContext, itemLayoutId);
            bindingsDictionary[viewHolder] = applicator;

            // Lets DisconnectFromView, called from DetachHolder on recycling, remove these
            // bindings.
            viewHolder.AddDisconnectAction(() => applicator.RemoveBindings());

            // Drag is allowed when there is no utility; each bind sets a new listener, which
            // replaces the view's previous one.
            if (ViewAdapterUtility?.AllowDrag(dataContext, position)??true)
                itemView.SetOnTouchListener(new CustomTouchListener(this, viewHolder));
            ViewAdapterUtility?.UponBind(itemView, dataContext, position);
        }

        /// <summary>
        /// Arguments that are not ItemClickEventArgs are wrapped with the sender, which must then
        /// be a View, and a null data context.
        /// </summary>
        private void HandleItemViewClick(object sender, EventArgs e)
        {
            if (e is ItemClickEventArgs clickArgs)
                ItemClick?.Invoke(this, clickArgs);
            else
            {
                clickArgs = new ItemClickEventArgs((View) sender, null);
                ItemClick?.Invoke(this, clickArgs);
            }
        }

        private void HandleItemViewLongPress(object sender, EventArgs e)
        {
            if (e is ItemClickEventArgs clickArgs)
                ItemLongPress?.Invoke(this, clickArgs);
            else
            {
                clickArgs = new ItemClickEventArgs((View)sender, null);
                ItemLongPress?.Invoke(this, clickArgs);
            }
        }

        /// <summary>
        /// Runs on recycling and undoes OnBindViewHolder, so a later rebind of this holder starts
        /// with a new applicator.
        /// </summary>
        private void DetachHolder(JObject holder)
        {
            if (!(holder is RecyclerView.ViewHolder viewHolder))
                return;

            var itemView = viewHolder.ItemView;
            itemView.Click -= HandleItemViewClick;

            var attachObject = itemView as IAttachDataContext;
            // A BindingItemViewHolder removes its bindings through its disconnect actions; any
            // other holder has its applicator's bindings removed directly.
            if (holder is BindingItemViewHolder dataHolder)
            {
                dataHolder.DisconnectFromView();
            }
            else
            {
                if (bindingsDictionary.TryGetValue(viewHolder, out var applicator))
                    applicator?.RemoveBindings();
            }

            attachObject?.DetachObject();

            bindingsDictionary.Remove(viewHolder);
        }

        public bool DragOnMouseDown { get; set; }

        /// <summary>
        /// Called on every touch-down of a bound item, before click handling.
        /// </summary>
        private void HandleItemMouseDown(BindingItemViewHolder holder)
        {
            if (DragOnMouseDown)
                touchHelper.StartDrag(holder);
        }

        /// <summary>
        /// The view must carry the holder in its Tag, as OnBindViewHolder sets it, or
        /// ArgumentException is thrown; DragStart is raised after the helper starts the drag.
        /// </summary>
        public void StartDrag(View itemToDrag)
        {
            AssertArg.IsNotNull(itemToDrag, nameof(itemToDrag));

            if (!(itemToDrag.Tag is BindingItemViewHolder holder))
                throw new ArgumentException("itemToDrag.Tag is expected to be a BindingItemViewHolder", nameof(itemToDrag));

            touchHelper.StartDrag(holder);

            OnDragStart(new DragStartEventArgs(holder));
        }

        /// <summary>
        /// The position indexes childViews, which relies on that list following list order.
        /// </summary>
        public void StartDrag(int position)
        {
            var item = childViews[position];
            StartDrag(item);
        }

        /// <summary>
        /// An item that is not in the list is ignored.
        /// </summary>
        public void StartDragDataContext(object dataContext)
        {
            var index = list.IndexOf(dataContext);
            if (index >= 0)
                StartDrag(index);
        }

        /// <summary>
        /// An item that is not in the list gives index -1, which the childViews indexer rejects
        /// with ArgumentOutOfRangeException.
        /// </summary>
        public View GetViewWithDataContext(object dataContext)
        {
            var index = list.IndexOf(dataContext);
            return childViews[index];
        }

        /// <summary>
        /// Removes all bindings, detaches the data context from each tracked view and stops
        /// listening to the list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (bindingsDictionary != null)
                    UnbindAll();

                foreach (var childView in childViews)
                {
                    ((childView as IAttachDataContext))?.DetachObject();
                }

                childViews.Clear();

                if (observableCollection != null)
                    observableCollection.CollectionChanged -= HandleCollectionChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Ignored while swiping is disabled; ItemDismiss carries the position the item had before
        /// removal.
        /// </summary>
        void IItemTouchHelperAdapter.OnItemDismiss(int position)
        {
            if (SwipeEnabled)
            {
                // The list is changed first, so an observable list also raises Remove;
                // NotifyItemRemoved follows only for a list that raises no notifications.
                list.RemoveAt(position);
                if (observableCollection == null)
                    NotifyItemRemoved(position);

                OnItemDismiss(new ItemDismissEventArgs(position));
            }
        }

        /// <summary>
        /// Moves the item by swapping adjacent entries. For example, from 1 to 4 the swaps are
        /// (1,2), (2,3) and (3,4), so the item ends at 4 and items 2 to 4 each shift back one;
        /// returning true accepts the move.
        /// </summary>
        bool IItemTouchHelperAdapter.OnItemMove(int fromPosition, int toPosition, RecyclerView.ViewHolder viewHolder)
        {
            try
            {
                ignoreCollectionChanges = true;

                if (fromPosition < toPosition)
                {
                    for (var i = fromPosition; i < toPosition; i++)
                    {
                        Swap(list, i, i + 1);
                    }
                }
                else
                {
                    for (var i = fromPosition; i > toPosition; i--)
                    {
                        Swap(list, i, i - 1);
                    }
                }
            }
            finally
            {
                // Reset in finally so a failed swap cannot leave later collection changes ignored.
                ignoreCollectionChanges = false;
            }

            NotifyItemMoved(fromPosition, toPosition);

            OnItemIndexChange(new ItemIndexChangeEventArgs(fromPosition, toPosition, viewHolder));

            return true;
        }

        private static void Swap(IList list, int index1, int index2)
        {
            var item = list[index1];
            list[index1] = list[index2];
            list[index2] = item;
        }

        void IItemTouchHelperAdapter.OnItemDragEnd(RecyclerView.ViewHolder viewHolder)
        {
            OnDragEnd(new DragEndEventArgs(viewHolder));
        }

        public void OnItemDrag(RecyclerView.ViewHolder viewHolder)
        {
            OnDragStart(new DragStartEventArgs(viewHolder));
        }

        /// <summary>
        /// Attached to each bound item view: every touch-down is passed on for drag, taps become
        /// ItemClick and, while long-press drag is off, a timed hold becomes ItemLongPress.
        /// </summary>
        class CustomTouchListener : JObject, View.IOnTouchListener
        {
            private readonly BindingRecyclerViewAdapter adapter;
            private readonly BindingItemViewHolder holder;

            private float startX;
            private float startY;

            private bool waitingForLongPress;
            private bool wasLongPress;
            private DateTime clickTime = DateTime.MinValue;

            /// <summary>
            /// 10 dips converted to pixels once for the type; a tap may move at most this far on
            /// each axis.
            /// </summary>
            private static int clickActionThreshold = DipsPixelTranslator.TranslateDipsToPixels(10);

            /// <summary>
            /// A touch held longer than this counts as no tap.
            /// </summary>
            private static readonly TimeSpan maximumTouchDurationForTapDetection = TimeSpan.FromSeconds(1);

            private Timer longPressTimer;
            private View longPressedView;

            public CustomTouchListener(BindingRecyclerViewAdapter adapter, BindingItemViewHolder holder)
            {
                this.adapter = adapter;
                this.holder = holder;
            }

            public bool OnTouch(View view, MotionEvent motionEvent)
            {
                var action = MotionEventCompat.GetActionMasked(motionEvent);

                if (action == (int) MotionEventActions.Down)
                {
                    this.adapter.HandleItemMouseDown(holder);
                }

                switch (motionEvent.Action)
                {
                    case MotionEventActions.Down:
                        this.startX = motionEvent.GetX();
                        this.startY = motionEvent.GetY();

                        this.clickTime = DateTime.Now;

                        // A timer of its own runs only while long-press drag is off.
                        if (!this.adapter.dragOnLongPress)
                        {
                            this.longPressedView = view;
                            wasLongPress = false;

                            waitingForLongPress = true;
                            StartLongPressTimerSafely();
                        }

                        break;

                    case MotionEventActions.Up:
                        // After a long press has fired, the release produces no click.
                        if (!wasLongPress)
                        {
                            wasLongPress = false;

                            waitingForLongPress = false;

                            longPressedView = null;
                            StopLongPressTimerSafely();

                            var now = DateTime.Now;
                            // For example, where 10 dips equal 30 pixels, a release 0.4 seconds
                            // after the press and 12 pixels away counts as a click, while 40
                            // pixels away or 1.5 seconds later does not.
                            if (now - clickTime <= maximumTouchDurationForTapDetection)
                            {
                                var endX = motionEvent.GetX();
                                var endY = motionEvent.GetY();

                                if (IsClick(startX, endX, startY, endY))
                                {
                                    this.adapter.HandleItemViewClick(view, new ItemClickEventArgs(view, holder?.DataContext));
                                }
                            }
                        }

                        break;

                    case MotionEventActions.Cancel:
                        waitingForLongPress = false;
                        longPressedView = null;
                        StopLongPressTimerSafely();
                        break;
                }

                // Returning false leaves the event unconsumed, so other handlers still see it.
                return false;
            }

            private void StartLongPressTimerSafely()
            {
                // The timer is made on demand because stopping it also disposes it and clears the
                // field.
                if (longPressTimer == null)
                {
                    // A 500 ms System.Timers.Timer elapses on a thread-pool thread, so the
                    // elapsed handler posts its work to the UI thread.
                    longPressTimer = new Timer(500.0);
                    longPressTimer.Elapsed += HandleLongPressTimerElapsed;
                }
                longPressTimer.Start();
            }

            private void StopLongPressTimerSafely()
            {
                if (longPressTimer == null)
                    return;

                // A failure to stop or dispose the timer is logged as a warning rather than
                // thrown.
                try
                {
                    if (longPressTimer.Enabled)
                        longPressTimer.Stop();
                    longPressTimer.Dispose();
                    longPressTimer = null;
                }
                catch (Exception ex)
                {
                    Dependency.Resolve<ILog>().Warn("BindingRecyclerViewAdapter: Unable to stop timer.", ex);
                }
            }

            private void HandleLongPressTimerElapsed(object sender, ElapsedEventArgs e)
            {
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
                {
                    // State is checked again on the UI thread because a release or cancel may have
                    // come in meanwhile; setting wasLongPress makes the next release skip its
                    // click.
                    if (!waitingForLongPress || adapter.dragOnLongPress || longPressedView == null)
                    {
                        waitingForLongPress = false;
                        StopLongPressTimerSafely();
                        return;
                    }

                    wasLongPress = true;
                    waitingForLongPress = false;
                    StopLongPressTimerSafely();

                    adapter.HandleItemViewLongPress(longPressedView, new ItemClickEventArgs(longPressedView, holder?.DataContext));
                });
            }

            /// <summary>
            /// The threshold is inclusive: a move of exactly clickActionThreshold pixels still
            /// counts as a click.
            /// </summary>
            bool IsClick(float startX, float endX, float startY, float endY)
            {
                var differenceX = Math.Abs(startX - endX);
                var differenceY = Math.Abs(startY - endY);

                if (differenceX > clickActionThreshold || differenceY > clickActionThreshold)
                    return false;

                return true;
            }
        }




        public class DragStartEventArgs : EventArgs
        {
            public RecyclerView.ViewHolder ViewHolder { get; private set; }

            public DragStartEventArgs(RecyclerView.ViewHolder viewHolder)
            {
                this.ViewHolder = viewHolder;
            }
        }

        /// <summary>
        /// Raised by StartDrag(View) and by OnItemDrag.
        /// </summary>
        public event EventHandler<DragStartEventArgs> DragStart;

        protected virtual void OnDragStart(DragStartEventArgs e)
        {
            var handler = this.DragStart;
            handler?.Invoke(this, e);
        }

        public class DragEndEventArgs : EventArgs
        {
            public RecyclerView.ViewHolder ViewHolder { get; private set; }

            public DragEndEventArgs(RecyclerView.ViewHolder viewHolder)
            {
                this.ViewHolder = viewHolder;
            }
        }

        public event EventHandler<DragEndEventArgs> DragEnd;

        protected virtual void OnDragEnd(DragEndEventArgs e)
        {
            var handler = this.DragEnd;
            handler?.Invoke(this, e);
        }

        public class ItemDismissEventArgs : EventArgs
        {
            public int Index { get; private set; }

            public ItemDismissEventArgs(int index)
            {
                Index = index;
            }
        }

        /// <summary>
        /// Raised after the dismissed entry has left the list.
        /// </summary>
        public event EventHandler<ItemDismissEventArgs> ItemDismiss;

        protected virtual void OnItemDismiss(ItemDismissEventArgs e)
        {
            var handler = this.ItemDismiss;
            handler?.Invoke(this, e);
        }

        public class ItemIndexChangeEventArgs : EventArgs
        {
            public int FromIndex { get; private set; }

            public int ToIndex { get; private set; }

            public RecyclerView.ViewHolder ViewHolder { get; private set; }

            public ItemIndexChangeEventArgs(int fromIndex, int toIndex, RecyclerView.ViewHolder viewHolder)
            {
                FromIndex = fromIndex;
                ToIndex = toIndex;
                ViewHolder = viewHolder;
            }
        }

        /// <summary>
        /// Raised after the list is reordered and NotifyItemMoved has been sent.
        /// </summary>
        public event EventHandler<ItemIndexChangeEventArgs> ItemIndexChange;

        protected virtual void OnItemIndexChange(ItemIndexChangeEventArgs e)
        {
            var handler = this.ItemIndexChange;
            handler?.Invoke(this, e);
        }

        public override void OnViewRecycled(JObject holder)
        {
            DetachHolder(holder);

            base.OnViewRecycled(holder);
        }

        /// <summary>
        /// Forwards to the base, which calls the two-argument OnBindViewHolder, so payloads never
        /// cause a partial rebind.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position, IList<JObject> payloads)
        {
            base.OnBindViewHolder(holder, position, payloads);
        }

        /// <summary>
        /// Only views of holders bound at present are cleared, so at most one of them ends up
        /// marked active.
        /// </summary>
        public void UponItemSelected(BindingItemViewHolder viewHolder)
        {
            foreach (var holder in bindingsDictionary.Keys)
            {
                if (holder != viewHolder && holder.ItemView is IActiveAware activeAware)
                    activeAware.IsActiveView = false;
            }

            if (viewHolder.ItemView is IActiveAware viewHolderActiveAware)
                viewHolderActiveAware.IsActiveView = true;
        }
    }
}
