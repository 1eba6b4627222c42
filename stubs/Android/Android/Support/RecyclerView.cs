// Stand-in for Android.Support.V7.Widget RecyclerView, its layout managers, and ItemTouchHelper: every item gets a view holder
// made and bound by the app's adapter (OnCreateViewHolder/OnBindViewHolder) when the layout manager lays out; notifications
// rebuild them; item-touch drag and swipe go through the app's ItemTouchHelper.Callback.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
	public class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1, ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2, Horizontal = 0, Vertical = 1;
		public const long NoId = -1;
		Adapter adapter; LayoutManager layout;
		readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
		readonly List<IOnItemTouchListener> touchListeners = new List<IOnItemTouchListener>();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
		IOnItemTouchListener activeTouch;
		internal readonly Recycler recycler;
		readonly Observer observer;
		public RecyclerView(Context context) : base(context) { recycler = new Recycler(this); observer = new Observer(this); }
		public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { recycler = new Recycler(this); observer = new Observer(this); }
		public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { recycler = new Recycler(this); observer = new Observer(this); }
		protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { recycler = new Recycler(this); observer = new Observer(this); }

		public virtual void SetAdapter(Adapter value)
		{
			if (adapter != null) { adapter.observers.Remove(observer); adapter.OnDetachedFromRecyclerView(this); }
			recycler.Clear(true);
			adapter = value;
			if (adapter != null) { adapter.observers.Add(observer); adapter.OnAttachedToRecyclerView(this); }
			Relayout();
		}
		public virtual Adapter GetAdapter() => adapter;
		/// <summary>
		/// The flag is ignored: the old holders are always recycled and the pool emptied, exactly
		/// as SetAdapter does.
		/// </summary>
		public virtual void SwapAdapter(Adapter value, bool removeAndRecycleExistingViews) => SetAdapter(value);
		public virtual void SetLayoutManager(LayoutManager value) { layout?.SetRecyclerView(null); layout = value; layout?.SetRecyclerView(this); Relayout(); }
		public virtual LayoutManager GetLayoutManager() => layout;
		public virtual bool HasFixedSize { get; set; }
		public virtual void SetHasFixedSize(bool b) => HasFixedSize = b;
		public virtual ItemAnimator GetItemAnimator() => itemAnimator;
		public virtual void SetItemAnimator(ItemAnimator a) => itemAnimator = a;
		ItemAnimator itemAnimator = new DefaultItemAnimator();
		public virtual void SetItemViewCacheSize(int size) { }
		public virtual void SetRecyclerListener(IRecyclerListener l) => recyclerListener = l;
		internal IRecyclerListener recyclerListener;
		public event EventHandler<RecyclerEventArgs> RecyclerEvent;
		internal void RaiseRecycled(ViewHolder h) { recyclerListener?.OnViewRecycled(h); RecyclerEvent?.Invoke(this, new RecyclerEventArgs(h)); }
		public virtual int ScrollState { get; private set; }
		public virtual bool IsComputingLayout { get; private set; }
		public State StateValue { get; } = new State();

		public virtual void AddItemDecoration(ItemDecoration d) { decorations.Add(d); Relayout(); }
		public virtual void AddItemDecoration(ItemDecoration d, int index) { decorations.Insert(index < 0 ? decorations.Count : index, d); Relayout(); }
		public virtual void RemoveItemDecoration(ItemDecoration d) { decorations.Remove(d); Relayout(); }
		public virtual int ItemDecorationCount => decorations.Count;
		public virtual ItemDecoration GetItemDecorationAt(int index) => decorations[index];
		/// <summary>
		/// Only redraws, because item offsets never affect layout here, while Android lays the
		/// items out again with the new insets.
		/// </summary>
		public virtual void InvalidateItemDecorations() { Invalidate(); }
		public virtual void AddOnItemTouchListener(IOnItemTouchListener l) => touchListeners.Add(l);
		public virtual void RemoveOnItemTouchListener(IOnItemTouchListener l) => touchListeners.Remove(l);
		public virtual void AddOnScrollListener(OnScrollListener l) => scrollListeners.Add(l);
		public virtual void RemoveOnScrollListener(OnScrollListener l) => scrollListeners.Remove(l);
		public virtual void ClearOnScrollListeners() => scrollListeners.Clear();
		public event EventHandler<ScrollChangeEventArgs> ScrollChange;
		public class ScrollChangeEventArgs : EventArgs { public ScrollChangeEventArgs(int dx, int dy) { Dx = dx; Dy = dy; } public int Dx { get; } public int Dy { get; } }

		/// <summary>Lays the items out again through the layout manager (which asks the recycler, and so the adapter, for each view).</summary>
		public void Relayout()
		{
			if (layout == null || IsComputingLayout) return;
			IsComputingLayout = true;
			try
			{
				StateValue.ItemCount = adapter?.ItemCount ?? 0;
				layout.OnLayoutChildren(recycler, StateValue);
				layout.OnLayoutCompleted(StateValue);
				var r = new Rect();
				// The offsets each decoration gives are thrown away, so children are measured and
				// placed without them, while Android insets each item by its decorations' offsets.
				for (int i = 0; i < ChildCount; i++) foreach (var d in decorations) { r.SetEmpty(); d.GetItemOffsets(r, GetChildAt(i), this, StateValue); }
			}
			finally { IsComputingLayout = false; }
		}
		/// <summary>The items in rows of the grid's span count (one for a list), or side by side for a horizontal list; a wrapping view takes their extent.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Width : MeasureSpec.GetSize(widthMeasureSpec);
			int h = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Height : MeasureSpec.GetSize(heightMeasureSpec);
			var extent = Items(w, h, false);
			SetMeasuredDimension(ResolveSize(Math.Max(extent.X + PaddingRight, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(extent.Y + PaddingBottom, MinimumHeight), heightMeasureSpec));
		}
		protected override void OnLayout(bool changed, int l, int t, int r, int b) { Items(r - l, b - t, false); Items(r - l, b - t, true); }
		/// <summary>A size change lays the items out again through the layout manager (a grid may fit another span count).</summary>
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh) { base.OnSizeChanged(w, h, oldw, oldh); Relayout(); }
		Point Items(int w, int h, bool place)
		{
			bool horizontal = layout is LinearLayoutManager lm && lm.Orientation == Horizontal;
			// A horizontal grid becomes a single row of one item per span, while Android stacks
			// SpanCount items in each column.
			int spans = horizontal ? 1 : (layout as GridLayoutManager)?.SpanCount ?? 1;
			int column = Math.Max(0, (w - PaddingLeft - PaddingRight) / spans), x = PaddingLeft, y = PaddingTop, line = 0, span = 0, right = 0, bottom = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				var p = c.LayoutParameters;
				int size = Math.Min(spans, Math.Max(1, (p as GridLayoutManager.LayoutParams)?.SpanSize ?? 1));
				int Spec(int dim, int avail, bool scrolls) => dim >= 0 ? MeasureSpec.MakeMeasureSpec(dim, MeasureSpecMode.Exactly) : scrolls ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
					: MeasureSpec.MakeMeasureSpec(avail, dim == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
				if (!place) c.Measure(Spec(p?.Width ?? -1, horizontal ? w : column * size, horizontal), Spec(p?.Height ?? -2, horizontal ? h - PaddingTop - PaddingBottom : h, !horizontal));
				// ReverseLayout and StackFromEnd are ignored, so items always run in position
				// order from the start edge.
				if (horizontal) { if (place) c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight); x += c.MeasuredWidth; }
				else
				{
					if (span + size > spans) { y += line; line = 0; span = 0; }
					x = PaddingLeft + span * column;
					if (place) c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
					line = Math.Max(line, c.MeasuredHeight); span += size;
				}
				right = Math.Max(right, horizontal ? x : x + c.MeasuredWidth); bottom = Math.Max(bottom, horizontal ? y + c.MeasuredHeight : y + line);
			}
			return new Point(right, bottom);
		}
		protected override void DispatchDraw(Canvas canvas)
		{
			foreach (var d in decorations) d.OnDraw(canvas, this, StateValue);
			base.DispatchDraw(canvas);
			foreach (var d in decorations) d.OnDrawOver(canvas, this, StateValue);
		}

		public virtual int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;
		public virtual int GetChildLayoutPosition(View child) => GetChildViewHolder(child)?.LayoutPosition ?? NoPosition;
		public virtual long GetChildItemId(View child) => GetChildViewHolder(child)?.ItemId ?? NoId;
		public virtual ViewHolder GetChildViewHolder(View child) => recycler.Attached.FirstOrDefault(h => h.ItemView == child);
		public virtual ViewHolder FindContainingViewHolder(View view) { while (view != null && view.Parent != this) view = view.Parent as View; return view == null ? null : GetChildViewHolder(view); }
		public virtual View FindContainingItemView(View view) => FindContainingViewHolder(view)?.ItemView;
		public virtual ViewHolder FindViewHolderForAdapterPosition(int position) => recycler.Attached.FirstOrDefault(h => h.AdapterPosition == position);
		public virtual ViewHolder FindViewHolderForLayoutPosition(int position) => recycler.Attached.FirstOrDefault(h => h.LayoutPosition == position);
		public virtual ViewHolder FindViewHolderForItemId(long id) => recycler.Attached.FirstOrDefault(h => h.ItemId == id);
		public virtual View FindChildViewUnder(float x, float y) { for (int i = ChildCount - 1; i >= 0; i--) { var c = GetChildAt(i); if (x >= c.Left + c.TranslationX && x < c.Right + c.TranslationX && y >= c.Top + c.TranslationY && y < c.Bottom + c.TranslationY) return c; } return null; }

		/// <summary>
		/// Only records the target position and nothing moves, while Android scrolls until the item
		/// shows.
		/// </summary>
		public virtual void ScrollToPosition(int position) { layout?.ScrollToPosition(position); }
		public virtual void SmoothScrollToPosition(int position) => ScrollToPosition(position);
		/// <summary>
		/// The layout manager's ScrollVerticallyBy and ScrollHorizontallyBy are never called and
		/// the delta is not clamped to the content, so this can scroll past either end, where
		/// Android stops.
		/// </summary>
		public override void ScrollBy(int x, int y)
		{
			if (layout == null) return;
			x = layout.CanScrollHorizontally() ? x : 0; y = layout.CanScrollVertically() ? y : 0;
			if (x == 0 && y == 0) return;
			ScrollX += x; ScrollY += y;
			DispatchOnScrolled(x, y);
		}
		public virtual void SmoothScrollBy(int dx, int dy) => ScrollBy(dx, dy);
		public virtual void StopScroll() => SetScrollState(ScrollStateIdle);
		internal void SetScrollState(int s) { if (ScrollState == s) return; ScrollState = s; foreach (var l in scrollListeners.ToArray()) l.OnScrollStateChanged(this, s); }
		void DispatchOnScrolled(int dx, int dy) { foreach (var l in scrollListeners.ToArray()) l.OnScrolled(this, dx, dy); ScrollChange?.Invoke(this, new ScrollChangeEventArgs(dx, dy)); }
		/// <summary>
		/// The direction and the scroll offset are ignored: the result is true whenever the layout
		/// manager scrolls that way, even at the end of the list.
		/// </summary>
		public override bool CanScrollVertically(int direction) => layout?.CanScrollVertically() ?? false;
		public override bool CanScrollHorizontally(int direction) => layout?.CanScrollHorizontally() ?? false;

		public override bool OnInterceptTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) activeTouch = null;
			foreach (var l in touchListeners.ToArray()) if (l.OnInterceptTouchEvent(this, e)) { activeTouch = l; return true; }
			return false;
		}
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (activeTouch != null) { activeTouch.OnTouchEvent(this, e); if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel) activeTouch = null; return true; }
			// A finger drag neither scrolls the list nor sets ScrollStateDragging here, unlike
			// Android.
			return base.OnTouchEvent(e);
		}
		public override void RequestDisallowInterceptTouchEvent(bool disallow) { foreach (var l in touchListeners.ToArray()) l.OnRequestDisallowInterceptTouchEvent(disallow); base.RequestDisallowInterceptTouchEvent(disallow); }

		sealed class Observer : AdapterDataObserver
		{
			readonly RecyclerView rv; public Observer(RecyclerView rv) { this.rv = rv; }
			public override void OnChanged() => rv.Relayout();
			public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => rv.Rebind(positionStart, itemCount, payload);
			public override void OnItemRangeInserted(int positionStart, int itemCount) => rv.Shift(p => p >= positionStart ? p + itemCount : p, positionStart, itemCount, true);
			public override void OnItemRangeRemoved(int positionStart, int itemCount) => rv.Shift(p => p >= positionStart + itemCount ? p - itemCount : p >= positionStart ? NoPosition : p, positionStart, itemCount, false);
			public override void OnItemRangeMoved(int from, int to, int itemCount) => rv.Shift(p => p == from ? to : from < to && p > from && p <= to ? p - 1 : from > to && p >= to && p < from ? p + 1 : p, 0, 0, false);
		}
		/// <summary>Items inserted, removed or moved: the holders keep their views and take their new positions (removed ones are recycled,
		/// inserted ones made and bound), then the children are put back in position order, as Android's partial updates do.</summary>
		void Shift(Func<int, int> map, int start, int count, bool insert)
		{
			// The layout manager does not lay the items out again, while Android does: removed
			// holders are recycled at once without animation, moved items keep the span sizes from
			// the last full layout, and inserted ones get the default parameters.
			if (layout == null || adapter == null) return;
			foreach (var h in recycler.Attached.ToList()) { var p = map(h.position); if (p == NoPosition) recycler.RecycleView(h.ItemView); else h.position = p; }
			if (insert) for (int i = start; i < start + count; i++) recycler.GetViewForPosition(i);
			StateValue.ItemCount = adapter.ItemCount;
			var order = recycler.Attached.OrderBy(h => h.position).ToList();
			for (int i = 0; i < order.Count; i++)
			{
				var v = order[i].ItemView;
				if (GetChildAt(i) == v) continue;
				var lp = v.LayoutParameters as LayoutParams ?? layout.GenerateDefaultLayoutParams();
				lp.holder = order[i];
				if (v.Parent is ViewGroup g) g.RemoveView(v);
				AddView(v, i, lp);
			}
		}
		void Rebind(int start, int count, Java.Lang.Object payload)
		{
			foreach (var h in recycler.Attached.Where(h => h.LayoutPosition >= start && h.LayoutPosition < start + count).ToList())
				adapter.BindViewHolder(h, h.LayoutPosition, payload == null ? new List<Java.Lang.Object>() : new List<Java.Lang.Object> { payload });
		}

		public interface IOnItemTouchListener : IJavaObject { bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e); void OnTouchEvent(RecyclerView rv, MotionEvent e); void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept); }
		public interface IRecyclerListener : IJavaObject { void OnViewRecycled(ViewHolder holder); }
		public class RecyclerEventArgs : EventArgs { public RecyclerEventArgs(ViewHolder holder) { Holder = holder; } public ViewHolder Holder { get; } }
		public abstract class OnScrollListener : Java.Lang.Object
		{
			protected OnScrollListener() { }
			public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
		}
		public abstract class ItemDecoration : Java.Lang.Object
		{
			protected ItemDecoration() { }
			public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) => outRect.Set(0, 0, 0, 0);
			public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }
			public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
		}
		/// <summary>
		/// No animations run here: the durations are only stored and IsRunning is always false.
		/// </summary>
		public abstract class ItemAnimator : Java.Lang.Object { public virtual bool SupportsChangeAnimations { get; set; } = true; public long AddDuration { get; set; } = 120; public long RemoveDuration { get; set; } = 120; public long MoveDuration { get; set; } = 250; public long ChangeDuration { get; set; } = 250; public virtual bool IsRunning => false; public virtual void EndAnimations() { } }
		public abstract class AdapterDataObserver : Java.Lang.Object
		{
			public virtual void OnChanged() { }
			public virtual void OnItemRangeChanged(int positionStart, int itemCount) { }
			public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);
			public virtual void OnItemRangeInserted(int positionStart, int itemCount) { }
			public virtual void OnItemRangeRemoved(int positionStart, int itemCount) { }
			public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) { }
		}

		public class State : Java.Lang.Object
		{
			public int ItemCount { get; internal set; }
			public bool IsPreLayout => false;
			public bool WillRunPredictiveAnimations() => false;
			public bool WillRunSimpleAnimations() => false;
			public bool DidStructureChange() => true;
			public int TargetScrollPosition { get; internal set; } = NoPosition;
			public bool HasTargetScrollPosition => TargetScrollPosition != NoPosition;
		}

		/// <summary>Hands out item views: a holder of the view type is reused if one is free (OnViewRecycled was called on it), else the adapter makes one; then it is bound.</summary>
		public sealed class Recycler : Java.Lang.Object
		{
			readonly RecyclerView rv;
			internal readonly List<ViewHolder> Attached = new List<ViewHolder>();
			readonly List<ViewHolder> pool = new List<ViewHolder>();
			internal Recycler(RecyclerView rv) { this.rv = rv; }
			public View GetViewForPosition(int position)
			{
				var a = rv.adapter ?? throw new Java.Lang.IndexOutOfBoundsException("No adapter");
				if (position < 0 || position >= a.ItemCount) throw new Java.Lang.IndexOutOfBoundsException($"Invalid item position {position}({position}). Item count:{a.ItemCount}");
				int type = a.GetItemViewType(position);
				var h = pool.FirstOrDefault(x => x.ItemViewType == type);
				if (h != null) pool.Remove(h); else h = a.CreateViewHolder(rv, type);
				h.owner = rv; h.position = position; h.ItemId = a.HasStableIds ? a.GetItemId(position) : NoId;
				a.BindViewHolder(h, position, new List<Java.Lang.Object>());
				Attached.Add(h);
				return h.ItemView;
			}
			public void RecycleView(View view)
			{
				var h = Attached.FirstOrDefault(x => x.ItemView == view); if (h == null) return;
				Recycle(h);
			}
			void Recycle(ViewHolder h)
			{
				Attached.Remove(h);
				if (h.ItemView.Parent is ViewGroup g) g.RemoveView(h.ItemView);
				rv.adapter?.OnViewRecycled(h);
				rv.RaiseRecycled(h);
				h.position = NoPosition;
				// A holder that is not recyclable is dropped without a call to
				// OnFailedToRecycleView. The pool keeps every recyclable holder with no cap, while
				// Android's pool holds a limited number per view type.
				if (h.IsRecyclable) pool.Add(h);
			}
			internal void RecycleAll() { foreach (var h in Attached.ToArray()) Recycle(h); }
			public void Clear() => pool.Clear();
			internal void Clear(bool all) { RecycleAll(); pool.Clear(); }
			public int ScrapCount => 0;
		}

		public abstract class ViewHolder : Java.Lang.Object
		{
			internal RecyclerView owner; internal int position = NoPosition;
			protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
			protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			public View ItemView { get; protected set; }
			/// <summary>
			/// All four positions read one field, which is updated as soon as a notify arrives, so
			/// adapter and layout positions never differ as they can on Android before the next
			/// layout.
			/// </summary>
			public int AdapterPosition => position;
			public int LayoutPosition => position;
			public int BindingAdapterPosition => position;
			public int AbsoluteAdapterPosition => position;
			/// <summary>
			/// Always NoPosition here, while Android tracks the position an item had before a
			/// change during animations.
			/// </summary>
			public int OldPosition => NoPosition;
			[Obsolete] public int Position => position;
			public long ItemId { get; internal set; } = NoId;
			public int ItemViewType { get; internal set; }
			public bool IsRecyclable { get; private set; } = true;
			public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
			public override string ToString() => $"ViewHolder{{position={position}, id={ItemId}}}";
		}

		public abstract class Adapter : Java.Lang.Object
		{
			internal readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver>();
			protected Adapter() { }
			protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder(ViewHolder holder, int position);
			public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
			public virtual int GetItemViewType(int position) => 0;
			public virtual long GetItemId(int position) => NoId;
			public bool HasStableIds { get; set; }
			/// <summary>
			/// Changing this never throws here, while Android throws IllegalStateException when
			/// observers are registered.
			/// </summary>
			public void SetHasStableIds(bool hasStableIds) => HasStableIds = hasStableIds;
			public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
			public virtual void OnViewRecycled(Java.Lang.Object holder) { }
			/// <summary>
			/// This line and the next are never called here, while Android calls them as item views
			/// enter and leave the window.
			/// </summary>
			public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
			public virtual bool OnFailedToRecycleView(Java.Lang.Object holder) => false;
			public ViewHolder CreateViewHolder(ViewGroup parent, int viewType) { var h = OnCreateViewHolder(parent, viewType); h.ItemViewType = viewType; return h; }
			public void BindViewHolder(ViewHolder holder, int position) => BindViewHolder(holder, position, new List<Java.Lang.Object>());
			internal void BindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) { holder.position = position; OnBindViewHolder(holder, position, payloads); }
			public virtual void RegisterAdapterDataObserver(AdapterDataObserver observer) => observers.Add(observer);
			public virtual void UnregisterAdapterDataObserver(AdapterDataObserver observer) => observers.Remove(observer);
			public bool HasObservers => observers.Count > 0;
			void Each(Action<AdapterDataObserver> a) { foreach (var o in observers.ToArray()) a(o); }
			public void NotifyDataSetChanged() => Each(o => o.OnChanged());
			public void NotifyItemChanged(int position) => Each(o => o.OnItemRangeChanged(position, 1, null));
			public void NotifyItemChanged(int position, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(position, 1, payload));
			public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(o => o.OnItemRangeChanged(positionStart, itemCount, null));
			public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(positionStart, itemCount, payload));
			public void NotifyItemInserted(int position) => Each(o => o.OnItemRangeInserted(position, 1));
			public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(o => o.OnItemRangeInserted(positionStart, itemCount));
			public void NotifyItemRemoved(int position) => Each(o => o.OnItemRangeRemoved(position, 1));
			public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(o => o.OnItemRangeRemoved(positionStart, itemCount));
			public void NotifyItemMoved(int fromPosition, int toPosition) => Each(o => o.OnItemRangeMoved(fromPosition, toPosition, 1));
		}

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			internal ViewHolder holder;
			public int ViewAdapterPosition => holder?.AdapterPosition ?? NoPosition;
			public int ViewLayoutPosition => holder?.LayoutPosition ?? NoPosition;
			[Obsolete] public int ViewPosition => holder?.LayoutPosition ?? NoPosition;
			public bool IsItemRemoved => false;
			public bool IsItemChanged => false;
		}
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		/// <summary>Places the adapter's items as this RecyclerView's children (all of them; nothing is virtualised).</summary>
		public abstract class LayoutManager : Java.Lang.Object
		{
			protected RecyclerView rv;
			protected LayoutManager() { }
			protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
			internal void SetRecyclerView(RecyclerView r) => rv = r;
			public RecyclerView RecyclerViewValue => rv;
			public virtual int ChildCount => rv?.ChildCount ?? 0;
			public virtual View GetChildAt(int index) => rv?.GetChildAt(index);
			public virtual int ItemCount => rv?.adapter?.ItemCount ?? 0;
			public virtual int Width => rv?.Width ?? 0;
			public virtual int Height => rv?.Height ?? 0;
			public virtual int PaddingLeft => rv?.PaddingLeft ?? 0;
			public virtual int PaddingRight => rv?.PaddingRight ?? 0;
			public virtual int PaddingTop => rv?.PaddingTop ?? 0;
			public virtual int PaddingBottom => rv?.PaddingBottom ?? 0;
			public virtual bool IsAttachedToWindow => rv?.IsAttachedToWindow ?? false;
			public virtual bool AutoMeasureEnabled { get; set; } = true;
			public virtual bool IsAutoMeasureEnabled => AutoMeasureEnabled;
			public virtual bool ItemPrefetchEnabled { get; set; } = true;
			public virtual bool CanScrollVertically() => false;
			public virtual bool CanScrollHorizontally() => false;
			public virtual bool SupportsPredictiveItemAnimations() => false;
			public abstract LayoutParams GenerateDefaultLayoutParams();
			public virtual int GetPosition(View view) => rv?.GetChildLayoutPosition(view) ?? NoPosition;
			public virtual View FindViewByPosition(int position) => rv?.FindViewHolderForLayoutPosition(position)?.ItemView;
			public virtual void RequestLayout() => rv?.Relayout();
			public virtual void ScrollToPosition(int position) { if (rv != null) rv.StateValue.TargetScrollPosition = position; }
			public virtual void SmoothScrollToPosition(RecyclerView recyclerView, State state, int position) => ScrollToPosition(position);
			public virtual void OnAttachedToWindow(RecyclerView view) { }
			public virtual void OnDetachedFromWindow(RecyclerView view, Recycler recycler) { }
			public virtual void OnLayoutCompleted(State state) { }
			public virtual void OnMeasure(Recycler recycler, State state, int widthSpec, int heightSpec) { }
			public virtual int ScrollVerticallyBy(int dy, Recycler recycler, State state) => 0;
			public virtual int ScrollHorizontallyBy(int dx, Recycler recycler, State state) => 0;
			public virtual void RemoveAndRecycleAllViews(Recycler recycler) => recycler.RecycleAll();
			/// <summary>
			/// Recycles fully, calling OnViewRecycled and sending the holders to the pool to be
			/// bound again, while Android scraps them for reuse without binding them again.
			/// </summary>
			public virtual void DetachAndScrapAttachedViews(Recycler recycler) => recycler.RecycleAll();
			public virtual void AddView(View child) => rv.AddView(child);
			public virtual void AddView(View child, int index) => rv.AddView(child, index);
			public virtual int GetDecoratedMeasuredWidth(View child) => child.MeasuredWidth;
			public virtual int GetDecoratedMeasuredHeight(View child) => child.MeasuredHeight;
			/// <summary>Recycles the old item views and asks the recycler for one view per item, adding each in order.</summary>
			public virtual void OnLayoutChildren(Recycler recycler, State state)
			{
				recycler.RecycleAll();
				for (int i = 0; i < state.ItemCount; i++)
				{
					var v = recycler.GetViewForPosition(i);
					var lp = v.LayoutParameters as LayoutParams ?? (v.LayoutParameters == null ? GenerateDefaultLayoutParams() : new LayoutParams(v.LayoutParameters));
					lp.holder = rv.GetChildViewHolder(v);
					if (v.Parent is ViewGroup g) g.RemoveView(v);
					rv.AddView(v, lp);
				}
			}
		}
	}

	public class DefaultItemAnimator : RecyclerView.ItemAnimator { }
	/// <summary>
	/// Draws nothing, adds no offset and ignores the drawable, while Android draws a line between
	/// items.
	/// </summary>
	public class DividerItemDecoration : RecyclerView.ItemDecoration { public const int Horizontal = 0, Vertical = 1; public DividerItemDecoration(Context context, int orientation) { } public void SetDrawable(Android.Graphics.Drawables.Drawable d) { } }

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0, Vertical = 1, InvalidOffset = int.MinValue;
		public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
		public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Context = context; Orientation = orientation; ReverseLayout = reverseLayout; }
		public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
		protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Context Context { get; }
		public virtual int Orientation { get; set; } = Vertical;
		public virtual bool ReverseLayout { get; set; }
		public virtual bool StackFromEnd { get; set; }
		public virtual bool SmoothScrollbarEnabled { get; set; } = true;
		public override bool CanScrollVertically() => Orientation == Vertical;
		public override bool CanScrollHorizontally() => Orientation == Horizontal;
		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams() => Orientation == Vertical ? new RecyclerView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) : new RecyclerView.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
		/// <summary>
		/// Every item is a child and child 0 holds the lowest position, so whenever there are items
		/// the result is that position, whatever the scroll; Android reports the first item on
		/// screen, and likewise below for the last.
		/// </summary>
		public virtual int FindFirstVisibleItemPosition() => ChildCount == 0 ? RecyclerView.NoPosition : GetPosition(GetChildAt(0));
		public virtual int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
		public virtual int FindLastVisibleItemPosition() => ChildCount == 0 ? RecyclerView.NoPosition : GetPosition(GetChildAt(ChildCount - 1));
		public virtual int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();
		public virtual void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
	}

	public class GridLayoutManager : LinearLayoutManager
	{
		public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
		public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
		public GridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { SpanCount = 1; }
		protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		int spanCount = 1;
		public virtual int SpanCount { get => spanCount; set => spanCount = Math.Max(1, value); }
		public virtual SpanSizeLookup SpanSizeLookupValue { get; set; } = new DefaultSpanSizeLookup();
		public void SetSpanSizeLookup(SpanSizeLookup lookup) => SpanSizeLookupValue = lookup;
		/// <summary>
		/// position % spanCount ignores span sizes. With 2 spans and item 0 spanning both, item 1
		/// gets index 1 here, while Android's default adds up the sizes and gives it 0.
		/// </summary>
		public abstract class SpanSizeLookup : Java.Lang.Object { public abstract int GetSpanSize(int position); public virtual int GetSpanIndex(int position, int spanCount) => position % spanCount; }
		public sealed class DefaultSpanSizeLookup : SpanSizeLookup { public override int GetSpanSize(int position) => 1; }
		public new class LayoutParams : RecyclerView.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			public int SpanIndex { get; internal set; } = -1;
			public int SpanSize { get; internal set; } = 1;
		}
		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams() => Orientation == Vertical ? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
		public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
		{
			base.OnLayoutChildren(recycler, state);
			for (int i = 0; i < ChildCount; i++)
				if (GetChildAt(i).LayoutParameters is LayoutParams lp) { lp.SpanSize = SpanSizeLookupValue.GetSpanSize(i); lp.SpanIndex = SpanSizeLookupValue.GetSpanIndex(i, SpanCount); }
		}
	}
}

namespace Android.Support.V7.Widget.Helper
{
	/// <summary>Drag and swipe through the app's Callback. Touch gestures are not recognised; the host or a test calls Drag and Swipe,
	/// which run the callback as a finished gesture does (selected, move/swiped, clear, idle).</summary>
	public class ItemTouchHelper : RecyclerView.ItemDecoration
	{
		public const int Up = 1, Down = 2, Left = 4, Right = 8, Start = 16, End = 32, ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2, AnimationTypeSwipeSuccess = 2, AnimationTypeDrag = 8;
		readonly Callback callback;
		RecyclerView rv;
		public ItemTouchHelper(Callback callback) { this.callback = callback; }
		public void AttachToRecyclerView(RecyclerView recyclerView)
		{
			if (rv == recyclerView) return;
			// Only registers as a decoration, while Android also adds a touch listener that turns
			// long presses and swipes into drags and swipes.
			rv?.RemoveItemDecoration(this);
			rv = recyclerView;
			rv?.AddItemDecoration(this);
		}
		/// <summary>
		/// This line and StartSwipe only call OnSelectedChanged: no drag or swipe follows and
		/// nothing ends it, while Android then moves the item with the finger.
		/// </summary>
		public void StartDrag(RecyclerView.ViewHolder viewHolder) => callback.OnSelectedChanged(viewHolder, ActionStateDrag);
		public void StartSwipe(RecyclerView.ViewHolder viewHolder) => callback.OnSelectedChanged(viewHolder, ActionStateSwipe);
		/// <summary>A long-press drag of the item at <paramref name="from"/> over each position up to <paramref name="to"/> (as the gesture does:
		/// only when the callback enables long-press drag and allows dragging that way); false if it did not start or a step was refused.</summary>
		public bool Drag(int from, int to)
		{
			var h = rv.FindViewHolderForAdapterPosition(from);
			int dir = to > from ? (rv.GetLayoutManager() is LinearLayoutManager l && l.Orientation == LinearLayoutManager.Horizontal ? Right : Down) : (rv.GetLayoutManager() is LinearLayoutManager l2 && l2.Orientation == LinearLayoutManager.Horizontal ? Left : Up);
			if (h == null || from == to || !callback.IsLongPressDragEnabled || (Callback.GetAbsoluteMovementFlags(callback, rv, h) >> 16 & dir) == 0) return false;
			// OnChildDraw is never called and GetMoveThreshold is never consulted, so the item is
			// not translated as it would be during an Android drag.
			callback.OnSelectedChanged(h, ActionStateDrag);
			bool ok = true;
			for (int p = from; p != to && ok; p += Math.Sign(to - from))
			{
				var target = rv.FindViewHolderForAdapterPosition(p + Math.Sign(to - from));
				ok = target != null && callback.CanDropOver(rv, h, target) && callback.OnMove(rv, h, target);
				// x and y are always 0, while Android passes the dragged view's new left and top.
				if (ok) callback.OnMoved(rv, h, p, target, p + Math.Sign(to - from), 0, 0);
			}
			callback.OnSelectedChanged(null, ActionStateIdle);
			callback.ClearView(rv, h);
			return ok;
		}
		/// <summary>A swipe of the item at <paramref name="position"/> in <paramref name="direction"/> (Left or Right), as the gesture does:
		/// only when the callback enables item swipe and allows that direction.</summary>
		public bool Swipe(int position, int direction)
		{
			var h = rv.FindViewHolderForAdapterPosition(position);
			if (h == null || !callback.IsItemViewSwipeEnabled || (Callback.GetAbsoluteMovementFlags(callback, rv, h) >> 8 & direction) == 0) return false;
			callback.OnSelectedChanged(h, ActionStateSwipe);
			// GetSwipeThreshold and OnChildDraw are not consulted, so the swipe completes at once
			// in the direction passed in.
			callback.OnSwiped(h, direction);
			callback.OnSelectedChanged(null, ActionStateIdle);
			callback.ClearView(rv, h);
			return true;
		}
		public abstract class Callback : Java.Lang.Object
		{
			public const int DefaultDragAnimationDuration = 200, DefaultSwipeAnimationDuration = 250;
			public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
			public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
			public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
			public virtual bool IsLongPressDragEnabled => true;
			public virtual bool IsItemViewSwipeEnabled => true;
			public virtual bool CanDropOver(RecyclerView recyclerView, RecyclerView.ViewHolder current, RecyclerView.ViewHolder target) => true;
			public virtual void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y) { }
			public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { }
			public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) { viewHolder.ItemView.TranslationX = 0; viewHolder.ItemView.TranslationY = 0; }
			public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive) { viewHolder.ItemView.TranslationX = dX; viewHolder.ItemView.TranslationY = dY; }
			public virtual void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive) { }
			public virtual float GetSwipeThreshold(RecyclerView.ViewHolder viewHolder) => 0.5f;
			public virtual float GetMoveThreshold(RecyclerView.ViewHolder viewHolder) => 0.5f;
			/// <summary>Start and End become Left and Right (left-to-right layout), in each of the three flag bytes.</summary>
			public virtual int ConvertToAbsoluteDirection(int flags, int layoutDirection)
			{
				const int relative = (Start | End) | (Start | End) << 8 | (Start | End) << 16;
				int masked = flags & relative;
				// The layout direction argument is ignored and left-to-right always applies, while
				// Android maps Start to Right in a right-to-left layout. For example, Start (16)
				// in the swipe byte is 4096 and becomes 1024, which is Left shifted by 8.
				return masked == 0 ? flags : (flags & ~relative) | masked >> 2;
			}
			public static int MakeMovementFlags(int dragFlags, int swipeFlags) => MakeFlag(ActionStateIdle, swipeFlags | dragFlags) | MakeFlag(ActionStateSwipe, swipeFlags) | MakeFlag(ActionStateDrag, dragFlags);
			public static int MakeFlag(int actionState, int directions) => directions << (actionState * 8);
			internal static int GetAbsoluteMovementFlags(Callback c, RecyclerView rv, RecyclerView.ViewHolder h) => c.ConvertToAbsoluteDirection(c.GetMovementFlags(rv, h), 0);
		}
		public abstract class SimpleCallback : Callback
		{
			readonly int drag, swipe;
			protected SimpleCallback(int dragDirs, int swipeDirs) { drag = dragDirs; swipe = swipeDirs; }
			public virtual int GetDragDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => drag;
			public virtual int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => swipe;
			public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => MakeMovementFlags(GetDragDirs(recyclerView, viewHolder), GetSwipeDirs(recyclerView, viewHolder));
		}
	}
}
