// Stand-in for Android.Widget adapters and adapter views (BaseAdapter, ArrayAdapter, ListView, GridView, Spinner,
// ExpandableListView): the views create their item views through the app's adapters and raise item clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		int GetItemViewType(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		int ViewTypeCount { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}
	public interface IListAdapter : IAdapter { bool AreAllItemsEnabled(); bool IsEnabled(int position); }
	public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }
	public interface IFilterable { Filter Filter { get; } }

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver>();
		protected BaseAdapter() { }
		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual int GetItemViewType(int position) => 0;
		public virtual int ViewTypeCount => 1;
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual bool AreAllItemsEnabled() => true;
		public virtual bool IsEnabled(int position) => true;
		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
		public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
		public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
		public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
		public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToArray()) o.OnInvalidated(); }
	}
	public abstract class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter() { }
		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract T this[int position] { get; }
		public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? new Java.Lang.String(this[position]?.ToString());
	}

	public class ArrayAdapter : BaseAdapter, IFilterable
	{
		protected readonly List<object> items;
		readonly int resource, textViewResourceId;
		public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<object>()) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, new List<object>()) { }
		public ArrayAdapter(Context context, int resource, System.Collections.IList objects) : this(context, resource, 0, objects) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects) { Context = context; this.resource = resource; this.textViewResourceId = textViewResourceId; items = objects.Cast<object>().ToList(); }
		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { items = new List<object>(); }
		public Context Context { get; }
		public override int Count => items.Count;
		public override Java.Lang.Object GetItem(int position) => items[position] as Java.Lang.Object ?? new Java.Lang.String(items[position]?.ToString());
		public override long GetItemId(int position) => position;
		public virtual int DropDownViewResource { get; set; }
		public virtual void SetDropDownViewResource(int resource) => DropDownViewResource = resource;
		public virtual void Clear() { items.Clear(); NotifyDataSetChanged(); }
		/// <summary>
		/// Always null here. Android's ArrayAdapter returns a filter that narrows the items by
		/// their text, so filtering through this adapter does nothing in this stub.
		/// </summary>
		public virtual Filter Filter => null;
		/// <summary>Makes the row from the given layout (or a plain TextView for Android's own row layouts) and puts the item's text in it.</summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? MakeRow(parent);
			var tv = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(textViewResourceId);
			// If the row has no TextView, or none with the given id, the text is simply not set
			// here; Android's ArrayAdapter throws an IllegalStateException instead.
			if (tv != null) tv.Text = items[position]?.ToString();
			return view;
		}
		View MakeRow(ViewGroup parent)
		{
			if (resource >> 24 != 0x01) // Android's own layouts (package 0x01) have no file here
				try { Context.Resources.Lookup(resource); return LayoutInflater.From(Context).Inflate(resource, parent, false); } catch (Android.Content.Res.Resources.NotFoundException) { }
			return new TextView(Context) { Id = textViewResourceId == 0 ? View.NoId : textViewResourceId, LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) };
		}
	}
	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int resource) : base(context, resource) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId) { }
		public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, objects.ToList()) { }
		public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, objects) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects.ToList()) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : base(context, resource, textViewResourceId, objects) { }
		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public new T GetItem(int position) => (T)items[position];
		public virtual void Add(T item) { items.Add(item); NotifyDataSetChanged(); }
		public virtual void AddAll(ICollection<T> collection) { items.AddRange(collection.Cast<object>()); NotifyDataSetChanged(); }
		public virtual void Insert(T item, int index) { items.Insert(index, item); NotifyDataSetChanged(); }
		public virtual void Remove(T item) { items.Remove(item); NotifyDataSetChanged(); }
		public virtual int GetPosition(T item) => items.IndexOf(item);
	}

	public abstract class Filter : Java.Lang.Object
	{
		public class FilterResults : Java.Lang.Object { public Java.Lang.Object Values { get; set; } public int Count { get; set; } }
		protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
		protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
		/// <summary>
		/// Runs PerformFiltering and PublishResults on the calling thread, and both are done before
		/// it returns. Android's Filter runs PerformFiltering on a worker thread and publishes
		/// later on the UI thread.
		/// </summary>
		public void InvokeFilter(string constraint) { var c = constraint == null ? null : new Java.Lang.String(constraint); PublishResults(c, PerformFiltering(c)); }
		public virtual Java.Lang.ICharSequence ConvertResultToStringFormatted(Java.Lang.Object resultValue) => new Java.Lang.String(resultValue?.ToString());
	}

	public abstract class AdapterView : ViewGroup
	{
		public const int InvalidPosition = -1;
		public const long InvalidRowId = long.MinValue;
		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
		public interface IOnItemLongClickListener { bool OnItemLongClick(AdapterView parent, View view, int position, long id); }
		public interface IOnItemSelectedListener { void OnItemSelected(AdapterView parent, View view, int position, long id); void OnNothingSelected(AdapterView parent); }
		public class ItemClickEventArgs : EventArgs { public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
		public class ItemLongClickEventArgs : EventArgs { public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; } public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
		public class ItemSelectedEventArgs : EventArgs { public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
		public class NothingSelectedEventArgs : EventArgs { public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; } public AdapterView Parent { get; } }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<NothingSelectedEventArgs> NothingSelected;
		public virtual IOnItemClickListener OnItemClickListener { get; set; }
		public virtual IOnItemLongClickListener OnItemLongClickListener { get; set; }
		public virtual IOnItemSelectedListener OnItemSelectedListener { get; set; }
		public abstract IAdapter RawAdapter { get; }
		public virtual int Count => RawAdapter?.Count ?? 0;
		public virtual int SelectedItemPosition { get; protected set; } = InvalidPosition;
		public virtual long SelectedItemId => SelectedItemPosition < 0 ? InvalidRowId : RawAdapter.GetItemId(SelectedItemPosition);
		public virtual Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : RawAdapter.GetItem(SelectedItemPosition);
		public virtual View SelectedView => SelectedItemPosition < 0 ? null : GetChildAt(SelectedItemPosition - FirstVisiblePosition);
		/// <summary>
		/// Every item has a child view here, so the first visible position is always 0 and the last
		/// is the last child. Android keeps views only for the rows on screen.
		/// </summary>
		public virtual int FirstVisiblePosition => 0;
		public virtual int LastVisiblePosition => ChildCount - 1;
		public virtual View EmptyView { get; set; }
		public virtual Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);
		public virtual long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? InvalidRowId;
		public virtual int GetPositionForView(View view) { while (view != null && view.Parent != this) view = view.Parent as View; return view == null ? InvalidPosition : IndexOfChild(view) + FirstVisiblePosition; }
		/// <summary>
		/// Listeners are called at once on every call, even for the position that is already
		/// selected. Android notifies them only when the selection really changes.
		/// </summary>
		public virtual void SetSelection(int position) { SelectedItemPosition = position; SelectionChanged(); }
		protected void SelectionChanged()
		{
			if (SelectedItemPosition < 0) { OnItemSelectedListener?.OnNothingSelected(this); NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this)); return; }
			OnItemSelectedListener?.OnItemSelected(this, SelectedView, SelectedItemPosition, SelectedItemId);
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, SelectedView, SelectedItemPosition, SelectedItemId));
		}
		public virtual bool PerformItemClick(View view, int position, long id)
		{
			bool handled = false;
			if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
			if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
			return handled;
		}
		public virtual bool PerformItemLongClick(View view, int position, long id)
		{
			if (OnItemLongClickListener != null && OnItemLongClickListener.OnItemLongClick(this, view, position, id)) return true;
			if (ItemLongClick != null) { var a = new ItemLongClickEventArgs(true, this, view, position, id); ItemLongClick(this, a); return a.Handled; }
			return false;
		}
		/// <summary>Rebuilds the children from the adapter: one view per item, made by the adapter's GetView.</summary>
		protected virtual void Populate()
		{
			RemoveAllViews();
			var a = RawAdapter;
			// Every item's view is built with a null convertView each time the data changes, so
			// rows are never recycled as they are on Android.
			if (a != null) for (int i = 0; i < a.Count; i++) { var v = a.GetView(i, null, this); if (v.Parent is ViewGroup g) g.RemoveView(v); AddView(v); }
			// Only the empty view is shown or hidden here; Android also hides the list itself
			// while its adapter is empty.
			if (EmptyView != null) EmptyView.Visibility = a == null || a.IsEmpty ? ViewStates.Visible : ViewStates.Gone;
		}
		protected class Observer : DataSetObserver { readonly AdapterView v; public Observer(AdapterView v) { this.v = v; } public override void OnChanged() => v.Populate(); public override void OnInvalidated() => v.Populate(); }
	}
	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		T adapter; Observer observer;
		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual T Adapter
		{
			get => adapter;
			set
			{
				if (adapter != null && observer != null) adapter.UnregisterDataSetObserver(observer);
				adapter = value;
				if (adapter != null) adapter.RegisterDataSetObserver(observer ??= new Observer(this));
				Populate();
			}
		}
		public override IAdapter RawAdapter => adapter;
	}

	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }
	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
	public abstract class AbsListView : AdapterView<IListAdapter>
	{
		protected AbsListView(Context context) : base(context) { }
		protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public interface IOnScrollListener { void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount); void OnScrollStateChanged(AbsListView view, ScrollState scrollState); }
		public class ScrollEventArgs : EventArgs { public ScrollEventArgs(AbsListView view, int first, int visible, int total) { View = view; FirstVisibleItem = first; VisibleItemCount = visible; TotalItemCount = total; } public AbsListView View { get; } public int FirstVisibleItem { get; } public int VisibleItemCount { get; } public int TotalItemCount { get; } }
		public event EventHandler<ScrollEventArgs> Scroll;
		public virtual void SetOnScrollListener(IOnScrollListener l) => ScrollListener = l;
		public IOnScrollListener ScrollListener { get; private set; }
		public virtual ChoiceMode ChoiceMode { get; set; }
		readonly HashSet<int> checkedItems = new HashSet<int>();
		/// <summary>
		/// Reports a position whenever exactly one item is checked, in any mode; Android gives one
		/// only in single-choice mode.
		/// </summary>
		public virtual int CheckedItemPosition => checkedItems.Count == 1 ? checkedItems.First() : InvalidPosition;
		public virtual int CheckedItemCount => checkedItems.Count;
		/// <summary>
		/// Checking also works with ChoiceMode None here, where Android ignores the call.
		/// </summary>
		public virtual void SetItemChecked(int position, bool value) { if (ChoiceMode == ChoiceMode.Single && value) checkedItems.Clear(); if (value) checkedItems.Add(position); else checkedItems.Remove(position); }
		public virtual bool IsItemChecked(int position) => checkedItems.Contains(position);
		public virtual void ClearChoices() => checkedItems.Clear();
		public virtual bool FastScrollEnabled { get; set; }
		public virtual bool TextFilterEnabled { get; set; }
		public virtual bool StackFromBottom { get; set; }
		public virtual Android.Graphics.Drawables.Drawable Selector { get; set; }
		/// <summary>
		/// The resource is ignored and Selector is left as it was; Android loads the drawable and
		/// uses it.
		/// </summary>
		public virtual void SetSelector(int resID) { }
		public virtual Android.Graphics.Color CacheColorHint { get; set; }
		/// <summary>
		/// These scroll methods select the row here and so raise the selection events; on Android
		/// they only scroll.
		/// </summary>
		public virtual void SmoothScrollToPosition(int position) => SetSelection(position);
		public virtual void SmoothScrollToPositionFromTop(int position, int offset) => SetSelection(position);
		public virtual void SetSelectionFromTop(int position, int y) => SetSelection(position);
		public virtual ScrollState TranscriptMode { get; set; }
		/// <summary>
		/// Only the Scroll event is raised, once per rebuild and with first item 0. The listener
		/// given to SetOnScrollListener is never called, whereas Android calls it as the list
		/// scrolls.
		/// </summary>
		protected override void Populate() { base.Populate(); Scroll?.Invoke(this, new ScrollEventArgs(this, 0, ChildCount, Count)); }
		protected virtual int Columns => 1;
		/// <summary>The rows are as wide as a column and as tall as they want; a list that wraps its content is as tall as its rows.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Width : MeasureSpec.GetSize(widthMeasureSpec);
			int column = Math.Max(0, (w - PaddingLeft - PaddingRight) / Columns), total = 0, rowHeight = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				var p = c.LayoutParameters;
				// Rows are placed with no dividers, and a grid ignores ColumnWidth,
				// HorizontalSpacing, VerticalSpacing and StretchMode, all of which Android's
				// ListView and GridView apply.
				c.Measure(MeasureSpec.MakeMeasureSpec(p != null && p.Width >= 0 ? p.Width : column, p != null && p.Width == ViewGroup.LayoutParams.WrapContent ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly),
					p != null && p.Height >= 0 ? MeasureSpec.MakeMeasureSpec(p.Height, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
				rowHeight = Math.Max(rowHeight, c.MeasuredHeight);
				if (i % Columns == Columns - 1 || i == ChildCount - 1) { total += rowHeight; rowHeight = 0; }
			}
			SetMeasuredDimension(ResolveSize(w, widthMeasureSpec), ResolveSize(Math.Max(total + PaddingTop + PaddingBottom, MinimumHeight), heightMeasureSpec));
		}
		/// <summary>Places the rows one under another (in columns for a grid).</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int column = Math.Max(0, (r - l - PaddingLeft - PaddingRight) / Columns), y = PaddingTop, rowHeight = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				int x = PaddingLeft + i % Columns * column;
				c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
				rowHeight = Math.Max(rowHeight, c.MeasuredHeight);
				if (i % Columns == Columns - 1) { y += rowHeight; rowHeight = 0; }
			}
		}
		View touched;
		/// <summary>A tap on a row (that did not take the touch itself) is the list's item click.</summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled) return false;
			float x = e.GetX() + ScrollX, y = e.GetY() + ScrollY;
			View under = null;
			for (int i = ChildCount - 1; i >= 0 && under == null; i--) { var c = GetChildAt(i); if (x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) under = c; }
			// Only a tap that ends on the row where it started becomes an item click. There is no
			// long press from touch and no drag scrolling, both of which Android's list views
			// have.
			if (e.Action == MotionEventActions.Down) touched = under;
			else if (e.Action == MotionEventActions.Up && touched != null && touched == under) { int p = GetPositionForView(under); touched = null; PerformItemClick(under, p, GetItemIdAtPosition(p)); }
			else if (e.Action == MotionEventActions.Cancel) touched = null;
			return true;
		}
	}

	public class ListView : AbsListView
	{
		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual Android.Graphics.Drawables.Drawable Divider { get; set; }
		public virtual int DividerHeight { get; set; }
		public virtual bool ItemsCanFocus { get; set; }
		public virtual int HeaderViewsCount => headers.Count;
		public virtual int FooterViewsCount => footers.Count;
		readonly List<View> headers = new List<View>(), footers = new List<View>();
		/// <summary>
		/// Headers and footers are only counted here; they never become rows and do not shift item
		/// positions, unlike on Android.
		/// </summary>
		public virtual void AddHeaderView(View v) => headers.Add(v);
		public virtual void AddFooterView(View v) => footers.Add(v);
		public virtual bool RemoveHeaderView(View v) => headers.Remove(v);
		public virtual bool RemoveFooterView(View v) => footers.Remove(v);
		public virtual void SetAdapter(IListAdapter adapter) => Adapter = adapter;
	}
	public class GridView : AbsListView
	{
		protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public GridView(Context context) : base(context) { }
		public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public virtual int NumColumns { get; set; } = 1;
		/// <summary>
		/// A value below 1, such as Android's auto-fit value of -1, gives one column here; Android
		/// fits as many columns as the width allows.
		/// </summary>
		protected override int Columns => Math.Max(1, NumColumns);
		public virtual void SetColumnWidth(int w) => ColumnWidth = w;
		public int ColumnWidth { get; private set; }
		public virtual int HorizontalSpacing { get; set; }
		public virtual int VerticalSpacing { get; set; }
		public virtual StretchMode StretchMode { get; set; }
	}
	public enum StretchMode { NoStretch = 0, StretchSpacing = 1, StretchColumnWidth = 2, StretchSpacingUniform = 3 }

	public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
	{
		protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		protected AbsSpinner(Context context) : base(context) { }
		protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AbsSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		/// <summary>
		/// The first item is selected silently here; Android's Spinner reports its first selection
		/// to the item selected listener after layout.
		/// </summary>
		protected override void Populate() { base.Populate(); if (SelectedItemPosition < 0 && Count > 0) SelectedItemPosition = 0; }
	}
	public class Spinner : AbsSpinner
	{
		protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Spinner(Context context) : base(context) { }
		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Spinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public virtual string Prompt { get; set; }
		public virtual void SetSelection(int position, bool animate) => SetSelection(position);
	}

	public interface IExpandableListAdapter : Android.Runtime.IJavaObject
	{
		int GroupCount { get; }
		int GetChildrenCount(int groupPosition);
		Java.Lang.Object GetGroup(int groupPosition);
		Java.Lang.Object GetChild(int groupPosition, int childPosition);
		long GetGroupId(int groupPosition);
		long GetChildId(int groupPosition, int childPosition);
		bool HasStableIds { get; }
		View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		bool IsChildSelectable(int groupPosition, int childPosition);
		bool AreAllItemsEnabled();
		bool IsEmpty { get; }
		void OnGroupExpanded(int groupPosition);
		void OnGroupCollapsed(int groupPosition);
		long GetCombinedChildId(long groupId, long childId);
		long GetCombinedGroupId(long groupId);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}
	public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver>();
		protected BaseExpandableListAdapter() { }
		protected BaseExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract int GroupCount { get; }
		public abstract int GetChildrenCount(int groupPosition);
		public abstract Java.Lang.Object GetGroup(int groupPosition);
		public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
		public abstract long GetGroupId(int groupPosition);
		public abstract long GetChildId(int groupPosition, int childPosition);
		public abstract bool HasStableIds { get; }
		public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable(int groupPosition, int childPosition);
		public virtual bool AreAllItemsEnabled() => true;
		public virtual bool IsEmpty => GroupCount == 0;
		public virtual void OnGroupExpanded(int groupPosition) { }
		public virtual void OnGroupCollapsed(int groupPosition) { }
		public virtual long GetCombinedChildId(long groupId, long childId) => unchecked((long)0x8000000000000000UL | ((groupId & 0x7FFFFFFF) << 32) | (childId & 0xFFFFFFFF));
		public virtual long GetCombinedGroupId(long groupId) => (groupId & 0x7FFFFFFF) << 32;
		public virtual int ChildTypeCount => 1;
		public virtual int GroupTypeCount => 1;
		public virtual int GetChildType(int groupPosition, int childPosition) => 0;
		public virtual int GetGroupType(int groupPosition) => 0;
		public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
		public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
		public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
		public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToArray()) o.OnInvalidated(); }
	}

	public enum PackedPositionType { Group = 0, Child = 1, Null = 2 }

	/// <summary>Children are the group header views, each followed (when expanded) by its child views; clicks go by packed position.</summary>
	public class ExpandableListView : ListView
	{
		IExpandableListAdapter adapter;
		readonly HashSet<int> expanded = new HashSet<int>();
		readonly List<long> packed = new List<long>();
		Observer observer;
		public ExpandableListView(Context context) : base(context) { }
		public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ExpandableListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public const long PackedPositionValueNull = 0xFFFFFFFFL;
		public class ChildClickEventArgs : EventArgs { public ChildClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id) { Handled = handled; Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; } public bool Handled { get; set; } public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public int ChildPosition { get; } public long Id { get; } }
		public class GroupClickEventArgs : EventArgs { public GroupClickEventArgs(bool handled, ExpandableListView parent, View clickedView, int groupPosition, long id) { Handled = handled; Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id; } public bool Handled { get; set; } public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public long Id { get; } }
		public class GroupExpandEventArgs : EventArgs { public GroupExpandEventArgs(int groupPosition) { GroupPosition = groupPosition; } public int GroupPosition { get; } }
		public class GroupCollapseEventArgs : EventArgs { public GroupCollapseEventArgs(int groupPosition) { GroupPosition = groupPosition; } public int GroupPosition { get; } }
		public event EventHandler<ChildClickEventArgs> ChildClick;
		public event EventHandler<GroupClickEventArgs> GroupClick;
		public event EventHandler<GroupExpandEventArgs> GroupExpand;
		public event EventHandler<GroupCollapseEventArgs> GroupCollapse;
		public virtual IExpandableListAdapter ExpandableListAdapter => adapter;
		public virtual void SetAdapter(IExpandableListAdapter value)
		{
			if (adapter != null && observer != null) adapter.UnregisterDataSetObserver(observer);
			adapter = value;
			adapter?.RegisterDataSetObserver(observer ??= new Observer(this));
			Populate();
		}
		public override int Count => packed.Count;
		public virtual bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);
		public virtual bool ExpandGroup(int groupPosition) => ExpandGroup(groupPosition, false);
		public virtual bool ExpandGroup(int groupPosition, bool animate)
		{
			if (!expanded.Add(groupPosition)) return false;
			adapter?.OnGroupExpanded(groupPosition);
			Populate();
			GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
			return true;
		}
		public virtual bool CollapseGroup(int groupPosition)
		{
			if (!expanded.Remove(groupPosition)) return false;
			adapter?.OnGroupCollapsed(groupPosition);
			Populate();
			GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
			return true;
		}
		protected override void Populate()
		{
			RemoveAllViews(); packed.Clear();
			if (adapter == null) return;
			for (int g = 0; g < adapter.GroupCount; g++)
			{
				bool open = expanded.Contains(g);
				AddRow(adapter.GetGroupView(g, open, null, this), GetPackedPositionForGroup(g));
				if (!open) continue;
				int n = adapter.GetChildrenCount(g);
				for (int c = 0; c < n; c++) AddRow(adapter.GetChildView(g, c, c == n - 1, null, this), GetPackedPositionForChild(g, c));
			}
		}
		void AddRow(View v, long p) { if (v.Parent is ViewGroup vg) vg.RemoveView(v); AddView(v); packed.Add(p); }
		public virtual long GetExpandableListPosition(int flatListPosition) => flatListPosition >= 0 && flatListPosition < packed.Count ? packed[flatListPosition] : PackedPositionValueNull;
		public virtual int GetFlatListPosition(long packedPosition) => packed.IndexOf(packedPosition);
		public static long GetPackedPositionForGroup(int groupPosition) => ((long)groupPosition & 0x7FFFFFFF) << 32;
		public static long GetPackedPositionForChild(int groupPosition, int childPosition) => unchecked((long)0x8000000000000000UL) | (((long)groupPosition & 0x7FFFFFFF) << 32) | ((long)childPosition & 0xFFFFFFFF);
		public static PackedPositionType GetPackedPositionType(long packedPosition) => packedPosition == PackedPositionValueNull ? PackedPositionType.Null : (packedPosition & unchecked((long)0x8000000000000000UL)) != 0 ? PackedPositionType.Child : PackedPositionType.Group;
		public static int GetPackedPositionGroup(long packedPosition) => packedPosition == PackedPositionValueNull ? -1 : (int)((packedPosition & 0x7FFFFFFF00000000L) >> 32);
		public static int GetPackedPositionChild(long packedPosition) => GetPackedPositionType(packedPosition) != PackedPositionType.Child ? -1 : (int)(packedPosition & 0xFFFFFFFF);
		/// <summary>A tap on a row: a child raises ChildClick, a group raises GroupClick and, unless handled, expands or collapses.</summary>
		public override bool PerformItemClick(View view, int position, long id)
		{
			var p = GetExpandableListPosition(position);
			int g = GetPackedPositionGroup(p);
			if (GetPackedPositionType(p) == PackedPositionType.Child)
			{
				int c = GetPackedPositionChild(p);
				var a = new ChildClickEventArgs(true, this, view, g, c, adapter.GetChildId(g, c));
				if (ChildClick == null) return false;
				ChildClick(this, a); return a.Handled;
			}
			if (GroupClick != null) { var a = new GroupClickEventArgs(true, this, view, g, adapter.GetGroupId(g)); GroupClick(this, a); if (a.Handled) return true; }
			return IsGroupExpanded(g) ? CollapseGroup(g) : ExpandGroup(g);
		}
		/// <summary>A long press on a row: raises ItemLongClick with the row's packed position as its id, as Android does.</summary>
		public override bool PerformItemLongClick(View view, int position, long id) => base.PerformItemLongClick(view, position, GetExpandableListPosition(position));
		/// <summary>
		/// Indicators are ignored here; Android draws them beside the group and child rows.
		/// </summary>
		public virtual void SetGroupIndicator(Android.Graphics.Drawables.Drawable d) { }
		public virtual void SetChildIndicator(Android.Graphics.Drawables.Drawable d) { }
		/// <summary>
		/// Expands the group when asked but selects nothing and always returns true. Android
		/// selects the child and returns false if it is not found.
		/// </summary>
		public virtual bool SetSelectedChild(int groupPosition, int childPosition, bool shouldExpandGroup) { if (shouldExpandGroup) ExpandGroup(groupPosition); return true; }
		public virtual void SetSelectedGroup(int groupPosition) { }
	}
}
