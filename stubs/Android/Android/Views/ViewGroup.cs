// Stand-in for Android.Views.ViewGroup and its layout params: keeps children; FindViewById and touch/key dispatch walk them;
// measure and layout size each child by its layout params (the frame layout's way, unless a subclass lays out otherwise).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public partial class ViewGroup : View, IViewParent, IViewManager
	{
		readonly List<View> children = new List<View>();
		View touchTarget;

		public ViewGroup(Context context) : base(context) { }
		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
		public ViewGroup(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs, defStyle) { }
		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
			public LayoutParams(Context c, IAttributeSet attrs) { Width = WrapContent; Height = WrapContent; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public MarginLayoutParams(LayoutParams source) : base(source) { if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin); }
			public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public int MarginStart { get => LeftMargin; set => LeftMargin = value; }
			public int MarginEnd { get => RightMargin; set => RightMargin = value; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
		public class ChildViewAddedEventArgs : EventArgs { public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }
		public class ChildViewRemovedEventArgs : EventArgs { public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }
		public interface IOnHierarchyChangeListener { void OnChildViewAdded(View parent, View child); void OnChildViewRemoved(View parent, View child); }
		public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
		public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;
		IOnHierarchyChangeListener hierarchyListener;
		public void SetOnHierarchyChangeListener(IOnHierarchyChangeListener l) => hierarchyListener = l;

		public virtual int ChildCount => children.Count;
		public virtual View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		public virtual int IndexOfChild(View child) => children.IndexOf(child);
		public virtual DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
		public virtual bool ClipChildren { get; set; } = true;
		public virtual bool ClipToPadding { get; set; } = true;
		public virtual bool MotionEventSplittingEnabled { get; set; }
		public virtual LayoutTransition LayoutTransition { get; set; }
		public virtual void SetClipChildren(bool b) => ClipChildren = b;
		public virtual void SetClipToPadding(bool b) => ClipToPadding = b;

		public virtual void AddView(View child) => AddView(child, -1);
		public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
		public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
		public virtual void AddView(View child, LayoutParams p) => AddView(child, -1, p);
		public virtual void AddView(View child, int index, LayoutParams p)
		{
			if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = p;
			child.Parent = this;
			if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
			OnViewAdded(child);
			hierarchyListener?.OnChildViewAdded(this, child);
			ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
			if (IsAttachedToWindow) child.DispatchAttached(true);
			RequestLayout();
		}
		protected virtual bool AddViewInLayout(View child, int index, LayoutParams p) { AddView(child, index, p); return true; }
		public virtual void RemoveView(View view) { int i = children.IndexOf(view); if (i >= 0) RemoveViewAt(i); }
		public virtual void RemoveViewInLayout(View view) => RemoveView(view);
		public virtual void RemoveViewAt(int index)
		{
			var child = children[index];
			children.RemoveAt(index);
			if (touchTarget == child) touchTarget = null;
			if (child.IsAttachedToWindow) child.DispatchAttached(false);
			child.Parent = null;
			OnViewRemoved(child);
			hierarchyListener?.OnChildViewRemoved(this, child);
			ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
			RequestLayout();
		}
		public virtual void RemoveViews(int start, int count) { for (int i = start + count - 1; i >= start; i--) RemoveViewAt(i); }
		public virtual void RemoveAllViews() { for (int i = children.Count - 1; i >= 0; i--) RemoveViewAt(i); }
		public virtual void RemoveAllViewsInLayout() => RemoveAllViews();
		public virtual void OnViewAdded(View child) { }
		public virtual void OnViewRemoved(View child) { }
		public virtual void UpdateViewLayout(View view, LayoutParams p) { view.LayoutParameters = p; RequestLayout(); }
		protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
		public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);
		protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;
		public virtual void BringChildToFront(View child) { if (children.Remove(child)) children.Add(child); }
		public virtual void RequestDisallowInterceptTouchEvent(bool disallow) { DisallowIntercept = disallow; (Parent as IViewParent)?.RequestDisallowInterceptTouchEvent(disallow); }
		protected bool DisallowIntercept { get; private set; }
		public virtual ActionMode StartActionModeForChild(View originalView, ActionMode.ICallback callback) => StartActionModeForChild(originalView, callback, ActionModeType.Primary);
		public virtual ActionMode StartActionModeForChild(View originalView, ActionMode.ICallback callback, ActionModeType type)
		{
			if (Parent is ViewGroup g) return g.StartActionModeForChild(originalView, callback, type);
			var mode = new ActionMode(callback, Context);
			return callback.OnCreateActionMode(mode, mode.Menu) ? mode : null;
		}
		public virtual void ChildDrawableStateChanged(View child) { }
		public virtual void SetAddStatesFromChildren(bool b) { }
		public virtual void FocusableViewAvailable(View v) { }

		protected override View FindViewTraversal(int id)
		{
			if (Id == id) return this;
			foreach (var c in children.ToArray()) { var v = c.FindViewById(id); if (v != null) return v; }
			return null;
		}
		protected override View FindViewWithTagTraversal(Java.Lang.Object tag)
		{
			if (tag != null && tag.Equals(Tag)) return this;
			foreach (var c in children.ToArray()) { var v = c.FindViewWithTag(tag); if (v != null) return v; }
			return null;
		}
		public override View FindFocus() { if (base.IsFocused) return this; foreach (var c in children) { var f = c.FindFocus(); if (f != null) return f; } return null; }
		public override bool HasFocus => FindFocus() != null;
		public override void ClearFocus() { base.ClearFocus(); foreach (var c in children.ToArray()) c.ClearFocus(); }

		/// <summary>Touch goes to the top-most visible child under the point (the one that took the Down keeps the gesture), unless this group intercepts it.</summary>
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) touchTarget = null;
			if (!DisallowIntercept && OnInterceptTouchEvent(e)) { if (touchTarget != null) { var c = MotionEvent.Obtain(e); c.Action = MotionEventActions.Cancel; touchTarget.DispatchTouchEvent(c); touchTarget = null; } return base.DispatchTouchEvent(e); }
			if (touchTarget != null) return touchTarget.DispatchTouchEvent(Offset(e, touchTarget));
			if (e.Action == MotionEventActions.Down)
				foreach (var c in Enumerable.Reverse(children).OrderBy(c => Aim != null && Aim.IsInside(c) ? 0 : 1).ToList())
				{
					if (c.Visibility != ViewStates.Visible) continue;
					float x = e.GetX() + ScrollX, y = e.GetY() + ScrollY;
					if (x < c.Left || x >= c.Right || y < c.Top || y >= c.Bottom) continue;
					if (c.DispatchTouchEvent(Offset(e, c))) { touchTarget = c; return true; }
				}
			return base.DispatchTouchEvent(e);
		}
		/// <summary>The view the host's tap aims at: where laid-out siblings overlap, the touch goes to the child that holds it.</summary>
		internal static View Aim;
		static MotionEvent Offset(MotionEvent e, View c) { var m = MotionEvent.Obtain(e); m.OffsetLocation(-c.Left, -c.Top); return m; }
		public override bool DispatchKeyEvent(KeyEvent e)
		{
			var f = FindFocus();
			if (f != null && f != this && f.DispatchKeyEvent(e)) return true;
			return base.DispatchKeyEvent(e);
		}
		/// <summary>Places each child at its measured size by its margins and gravity (top left unless a FrameLayout gravity says otherwise).</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			foreach (var c in children.ToArray())
			{
				if (c.Visibility == ViewStates.Gone) continue;
				var m = c.LayoutParameters as MarginLayoutParams;
				var g = c.LayoutParameters is Android.Widget.FrameLayout.LayoutParams f && (int)f.Gravity != -1 ? f.Gravity : GravityFlags.Top | GravityFlags.Left;
				int x = Place((int)g & 7, PaddingLeft + (m?.LeftMargin ?? 0), r - l - PaddingRight - (m?.RightMargin ?? 0), c.MeasuredWidth, 1, 5);
				int y = Place((int)g & 0x70, PaddingTop + (m?.TopMargin ?? 0), b - t - PaddingBottom - (m?.BottomMargin ?? 0), c.MeasuredHeight, 16, 80);
				c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
			}
		}
		/// <summary>The start of a child of the given size between start and end, by a gravity value that centres or puts it at the end.</summary>
		internal static int Place(int gravity, int start, int end, int size, int centre, int atEnd) => gravity == centre ? start + (end - start - size) / 2 : gravity == atEnd ? end - size : start;
		/// <summary>Measures each child by its layout params and takes the size of the largest (plus padding) where this group wraps its content.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = 0, h = 0;
			foreach (var c in children.ToArray())
			{
				if (c.Visibility == ViewStates.Gone) continue;
				MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, 0);
				var m = c.LayoutParameters as MarginLayoutParams;
				w = Math.Max(w, c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0));
				h = Math.Max(h, c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0));
			}
			SetMeasuredDimension(ResolveSize(Math.Max(w + PaddingLeft + PaddingRight, MinimumWidth), widthMeasureSpec), ResolveSize(Math.Max(h + PaddingTop + PaddingBottom, MinimumHeight), heightMeasureSpec));
			// children that match a parent that wraps them take its size, once it is known
			foreach (var c in children.ToArray())
				if (c.Visibility != ViewStates.Gone && (c.LayoutParameters?.Width == LayoutParams.MatchParent || c.LayoutParameters?.Height == LayoutParams.MatchParent))
					MeasureChildWithMargins(c, MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.Exactly), 0, MeasureSpec.MakeMeasureSpec(MeasuredHeight, MeasureSpecMode.Exactly), 0);
		}
		protected virtual void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec)
		{
			var p = child.LayoutParameters ?? GenerateDefaultLayoutParams();
			child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight, p.Width), GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom, p.Height));
		}
		protected virtual void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
		{
			var p = child.LayoutParameters ?? GenerateDefaultLayoutParams();
			var m = p as MarginLayoutParams;
			child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) + widthUsed, p.Width),
				GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) + heightUsed, p.Height));
		}
		/// <summary>A child's measure spec from its parent's, the space already taken and the child's layout size (exact, match or wrap), as Android works it out.</summary>
		public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
		{
			var mode = MeasureSpec.GetMode(spec);
			int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
			if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
			if (mode == MeasureSpecMode.Unspecified) return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			return MeasureSpec.MakeMeasureSpec(size, childDimension == LayoutParams.MatchParent ? mode : MeasureSpecMode.AtMost);
		}
		protected virtual void MeasureChildren(int w, int h) { foreach (var c in children.ToArray()) if (c.Visibility != ViewStates.Gone) MeasureChild(c, w, h); }
		protected override void DispatchDraw(Android.Graphics.Canvas canvas) { foreach (var c in children.ToArray()) if (c.Visibility == ViewStates.Visible) c.Draw(canvas); }
	}

	public class LayoutTransition : Java.Lang.Object { public void EnableTransitionType(int t) { } public void DisableTransitionType(int t) { } public void SetDuration(long d) { } public const int Changing = 4; }
}
