// Stand-in for Android.Views.View: keeps what is set on it; click, key and touch dispatch call listeners and overrides.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum LayerType { None, Software, Hardware }
	public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
	[Flags] public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096 }
	[Flags] public enum StatusBarVisibility { Visible = 0, Hidden = 1 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }
	public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }
	public enum TextAlignment { Inherit, Gravity, TextStart, TextEnd, Center, ViewStart, ViewEnd }
	public enum LayoutDirection { Ltr, Rtl, Inherit, Locale }
	public enum ScrollbarStyles { InsideOverlay = 0 }
	public enum DragAction { Started = 1, Location = 2, Drop = 3, Ended = 4, Entered = 5, Exited = 6 }
	public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3 }

	public interface IViewParent { IViewParent Parent { get; } void RequestDisallowInterceptTouchEvent(bool disallow); }
	public interface IViewManager { void AddView(View view, ViewGroup.LayoutParams p); void RemoveView(View view); void UpdateViewLayout(View view, ViewGroup.LayoutParams p); }

	public class DragEvent : Java.Lang.Object { public DragAction Action { get; set; } public float X { get; set; } public float Y { get; set; } public object LocalState { get; set; } }

	public partial class View : Java.Lang.Object
	{
		public static int NoId = -1;
		public const int SystemUiFlagVisible = 0, SystemUiFlagLowProfile = 1, SystemUiFlagHideNavigation = 2, SystemUiFlagFullscreen = 4, SystemUiFlagLayoutStable = 256, SystemUiFlagLayoutHideNavigation = 512, SystemUiFlagLayoutFullscreen = 1024, SystemUiFlagImmersive = 2048, SystemUiFlagImmersiveSticky = 4096;
		static int nextId = 0x7f100000;
		Context context;
		ViewStates visibility;
		bool enabled = true;
		readonly Dictionary<int, object> tags = new Dictionary<int, object>();

		public View(Context context) { this.context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyle) : this(context) { }
		public View(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : this(context) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public static int GenerateViewId() => nextId++;
		public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

		public Context Context => context;
		public virtual int Id { get; set; } = NoId;
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual Java.Lang.Object GetTag(int key) => tags.TryGetValue(key, out var v) ? v as Java.Lang.Object : null;
		public virtual void SetTag(int key, Java.Lang.Object tag) { tags[key] = tag; }
		public virtual ViewStates Visibility { get => visibility; set { if (visibility == value) return; visibility = value; OnVisibilityChanged(this, value); } }
		public virtual bool Enabled { get => enabled; set => enabled = value; }
		/// <summary>
		/// Android also returns false for a view that is not attached to a window. Here, a detached
		/// view counts as shown when it and every parent up the chain are Visible.
		/// </summary>
		public bool IsShown { get { View v = this; while (v != null) { if (v.visibility != ViewStates.Visible) return false; v = v.Parent as View; } return true; } }
		public virtual bool Focusable { get; set; }
		public virtual bool FocusableInTouchMode { get; set; }
		public virtual bool Clickable { get; set; }
		public virtual bool LongClickable { get; set; }
		public virtual bool Selected { get; set; }
		public virtual bool Activated { get; set; }
		public virtual bool Pressed { get; set; }
		public virtual bool HapticFeedbackEnabled { get; set; } = true;
		public virtual bool SoundEffectsEnabled { get; set; } = true;
		public virtual bool KeepScreenOn { get; set; }
		public virtual bool VerticalScrollBarEnabled { get; set; } = true;
		public virtual bool HorizontalScrollBarEnabled { get; set; } = true;
		public virtual bool ScrollbarFadingEnabled { get; set; }
		public virtual bool DrawingCacheEnabled { get; set; }
		public virtual bool SaveEnabled { get; set; } = true;
		public virtual bool NestedScrollingEnabled { get; set; }
		public virtual bool WillNotDraw { get; set; }
		public virtual ScrollbarStyles ScrollBarStyle { get; set; }
		public virtual StatusBarVisibility SystemUiVisibility { get; set; }
		public virtual float Alpha { get; set; } = 1f;
		public virtual float TranslationX { get; set; }
		public virtual float TranslationY { get; set; }
		public virtual float TranslationZ { get; set; }
		public virtual float Elevation { get; set; }
		public virtual float ScaleX { get; set; } = 1f;
		public virtual float ScaleY { get; set; } = 1f;
		public virtual float Rotation { get; set; }
		public virtual float PivotX { get; set; }
		public virtual float PivotY { get; set; }
		public virtual float GetX() => Left + TranslationX;
		public virtual float GetY() => Top + TranslationY;
		public virtual void SetX(float x) => TranslationX = x - Left;
		public virtual void SetY(float y) => TranslationY = y - Top;
		public virtual int Left { get; set; }
		public virtual int Top { get; set; }
		public virtual int Right { get; set; }
		public virtual int Bottom { get; set; }
		public virtual int Width => Right - Left;
		public virtual int Height => Bottom - Top;
		public virtual int MeasuredWidth { get; private set; }
		public virtual int MeasuredHeight { get; private set; }
		public virtual int MinimumWidth { get; set; }
		public virtual int MinimumHeight { get; set; }
		public virtual int ScrollX { get; set; }
		public virtual int ScrollY { get; set; }
		public virtual int PaddingLeft { get; private set; }
		public virtual int PaddingTop { get; private set; }
		public virtual int PaddingRight { get; private set; }
		public virtual int PaddingBottom { get; private set; }
		public virtual int PaddingStart => PaddingLeft;
		public virtual int PaddingEnd => PaddingRight;
		public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		/// <summary>
		/// Android swaps start and end in right-to-left layout. Here start always maps to left and
		/// end to right, whatever LayoutDirection holds.
		/// </summary>
		public virtual void SetPaddingRelative(int start, int top, int end, int bottom) => SetPadding(start, top, end, bottom);
		public virtual ViewGroup.LayoutParams LayoutParameters { get => layoutParams; set { layoutParams = value; RequestLayout(); } }
		ViewGroup.LayoutParams layoutParams;
		public virtual IViewParent Parent { get; internal set; }
		public virtual View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
		public virtual Handler Handler => UiHandler;
		/// <summary>
		/// Android gives the same token to every view in a window. Here each read while attached
		/// makes a new Binder, so two reads never compare equal.
		/// </summary>
		public virtual IBinder WindowToken => IsAttachedToWindow ? new Binder() : null;
		public virtual IBinder ApplicationWindowToken => WindowToken;
		public virtual bool IsAttachedToWindow { get; internal set; }
		public virtual bool IsInTouchMode => true;
		public virtual Java.Lang.ICharSequence ContentDescriptionFormatted { get; set; }
		public virtual string ContentDescription { get; set; }
		public virtual LayoutDirection LayoutDirection { get; set; }
		public virtual TextAlignment TextAlignment { get; set; }
		public virtual Android.Views.Animations.Animation Animation { get; private set; }
		public virtual Android.Content.Res.Resources Resources => context?.Resources;
		public virtual Drawable Background { get; set; }
		public virtual LayerType LayerType { get; private set; }
		public virtual Color? BackgroundColorValue { get; private set; }
		public virtual Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
		public virtual void SetBackgroundColor(Color color) { BackgroundColorValue = color; Background = new ColorDrawable(color); }
		/// <summary>
		/// Android loads the drawable into Background. Here only BackgroundResource records the id,
		/// and Background keeps its old value.
		/// </summary>
		public virtual void SetBackgroundResource(int resid) { BackgroundResource = resid; }
		public int BackgroundResource { get; private set; }
		public virtual void SetBackgroundDrawable(Drawable d) { Background = d; }
		public virtual void SetLayerType(LayerType type, Paint paint) { LayerType = type; }
		public virtual void SetMinimumWidth(int w) { MinimumWidth = w; }
		public virtual void SetMinimumHeight(int h) { MinimumHeight = h; }
		public virtual void SetScrollContainer(bool b) { }
		public virtual void SetWillNotDraw(bool b) { WillNotDraw = b; }

		// focus
		bool focused;
		public virtual bool IsFocused => focused;
		public virtual bool HasFocus => focused;
		public virtual bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);
		/// <summary>Takes the focus from the view in this window that has it (one focused view per window).</summary>
		public virtual bool RequestFocus(FocusSearchDirection direction)
		{
			if (focused) return true;
			// Android also refuses views that are not Focusable, or not FocusableInTouchMode while
			// in touch mode. Here only visibility and Enabled are checked.
			if (visibility != ViewStates.Visible || !enabled) return false;
			var previous = RootView.FindFocus();
			if (previous != null && previous != this) previous.ClearFocus();
			focused = true; OnFocusChanged(true, direction, null);
			return true;
		}
		public virtual bool RequestFocusFromTouch() => RequestFocus();
		public virtual void ClearFocus() { if (focused) { focused = false; OnFocusChanged(false, 0, null); } }
		public virtual View FindFocus() => focused ? this : null;
		/// <summary>
		/// Android searches the window for the nearest focusable view in that direction. This stub
		/// always returns null.
		/// </summary>
		public virtual View FocusSearch(FocusSearchDirection direction) => null;
		protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { FocusChange?.Invoke(this, new FocusChangeEventArgs(gainFocus)); focusListener?.OnFocusChange(this, gainFocus); }
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
		public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }
		IOnFocusChangeListener focusListener;
		public virtual IOnFocusChangeListener OnFocusChangeListener { get => focusListener; set => focusListener = value; }
		public void SetOnFocusChangeListener(IOnFocusChangeListener l) => focusListener = l;

		// clicks
		public interface IOnClickListener { void OnClick(View v); }
		public interface IOnLongClickListener { bool OnLongClick(View v); }
		public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }
		public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }
		public interface IOnLayoutChangeListener { void OnLayoutChange(View v, int l, int t, int r, int b, int ol, int ot, int or, int ob); }
		public interface IOnSystemUiVisibilityChangeListener { void OnSystemUiVisibilityChange(StatusBarVisibility visibility); }
		public interface IOnDragListener { bool OnDrag(View v, DragEvent e); }
		public interface IOnCreateContextMenuListener { void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo); }
		public interface IOnAttachStateChangeListener { void OnViewAttachedToWindow(View v); void OnViewDetachedFromWindow(View v); }
		public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
		public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
		public class KeyEventArgs : EventArgs { public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; } public bool Handled { get; set; } public Keycode KeyCode { get; } public KeyEvent Event { get; } }
		public class DragEventArgs : EventArgs { public DragEventArgs(bool handled, DragEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public DragEvent Event { get; } }
		public class SystemUiVisibilityChangeEventArgs : EventArgs { public SystemUiVisibilityChangeEventArgs(StatusBarVisibility v) { Visibility = v; } public StatusBarVisibility Visibility { get; } }
		public class LayoutChangeEventArgs : EventArgs { public LayoutChangeEventArgs(int l, int t, int r, int b, int ol, int ot, int or, int ob) { Left = l; Top = t; Right = r; Bottom = b; OldLeft = ol; OldTop = ot; OldRight = or; OldBottom = ob; } public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; } public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; } }
		public class CreateContextMenuEventArgs : EventArgs { public CreateContextMenuEventArgs(IContextMenu menu, View v, IContextMenuContextMenuInfo info) { Menu = menu; V = v; MenuInfo = info; } public IContextMenu Menu { get; } public View V { get; } public IContextMenuContextMenuInfo MenuInfo { get; } }
		public class ViewAttachedToWindowEventArgs : EventArgs { public ViewAttachedToWindowEventArgs(View v) { AttachedView = v; } public View AttachedView { get; } }
		public class ViewDetachedFromWindowEventArgs : EventArgs { public ViewDetachedFromWindowEventArgs(View v) { DetachedView = v; } public View DetachedView { get; } }
		EventHandler click; EventHandler<LongClickEventArgs> longClick;
		/// <summary>As SetOnClickListener, a handler makes the view clickable (touches then reach it).</summary>
		public event EventHandler Click { add { click += value; Clickable = true; } remove => click -= value; }
		public event EventHandler<LongClickEventArgs> LongClick { add { longClick += value; LongClickable = true; } remove => longClick -= value; }
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<KeyEventArgs> KeyPress;
		public event EventHandler<DragEventArgs> Drag;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;
		public event EventHandler<CreateContextMenuEventArgs> ContextMenuCreated;
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		IOnClickListener clickListener; IOnLongClickListener longClickListener; IOnTouchListener touchListener; IOnKeyListener keyListener; IOnDragListener dragListener;
		IOnSystemUiVisibilityChangeListener uiListener; IOnCreateContextMenuListener contextMenuListener;
		readonly List<IOnLayoutChangeListener> layoutListeners = new List<IOnLayoutChangeListener>();
		readonly List<IOnAttachStateChangeListener> attachListeners = new List<IOnAttachStateChangeListener>();
		public virtual void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
		public virtual void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; LongClickable = true; }
		public virtual void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
		public virtual void SetOnKeyListener(IOnKeyListener l) => keyListener = l;
		public virtual void SetOnDragListener(IOnDragListener l) => dragListener = l;
		public virtual void SetOnSystemUiVisibilityChangeListener(IOnSystemUiVisibilityChangeListener l) => uiListener = l;
		public virtual void SetOnCreateContextMenuListener(IOnCreateContextMenuListener l) => contextMenuListener = l;
		public virtual void AddOnLayoutChangeListener(IOnLayoutChangeListener l) => layoutListeners.Add(l);
		public virtual void RemoveOnLayoutChangeListener(IOnLayoutChangeListener l) => layoutListeners.Remove(l);
		public virtual void AddOnAttachStateChangeListener(IOnAttachStateChangeListener l) => attachListeners.Add(l);
		public virtual void RemoveOnAttachStateChangeListener(IOnAttachStateChangeListener l) => attachListeners.Remove(l);
		public virtual bool HasOnClickListeners => clickListener != null || click != null;

		public virtual bool PerformClick()
		{
			// Android's PerformClick calls the click listener even on a disabled view, since its
			// enabled check is in touch handling. Here a disabled view returns false and calls
			// nothing.
			if (!enabled) return false;
			bool handled = false;
			if (clickListener != null) { clickListener.OnClick(this); handled = true; }
			if (click != null) { click(this, EventArgs.Empty); handled = true; }
			return handled;
		}
		public virtual bool CallOnClick() => PerformClick();
		public virtual bool PerformLongClick()
		{
			if (!enabled) return false;
			if (longClickListener != null && longClickListener.OnLongClick(this)) return true;
			if (longClick != null) { var a = new LongClickEventArgs(true); longClick(this, a); return a.Handled; }
			return ShowContextMenu();
		}
		public virtual bool PerformHapticFeedback(FeedbackConstants feedback) => true;
		public virtual void PlaySoundEffect(SoundEffects sound) { }

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (touchListener != null && enabled && touchListener.OnTouch(this, e)) return true;
			if (Touch != null && enabled) { var a = new TouchEventArgs(true, e); Touch(this, a); if (a.Handled) return true; }
			return OnTouchEvent(e);
		}
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			// A disabled but clickable view still consumes the touch in Android and returns true;
			// here it returns false. Move events are ignored, so no long press fires on a held
			// Down, and Up clicks even after the finger left the view.
			if (!enabled || !(Clickable || LongClickable)) return false;
			if (e.Action == MotionEventActions.Down) Pressed = true;
			else if (e.Action == MotionEventActions.Up) { if (Pressed) { Pressed = false; PerformClick(); } }
			else if (e.Action == MotionEventActions.Cancel) Pressed = false;
			return true;
		}
		public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;
		public virtual bool OnGenericMotionEvent(MotionEvent e) => false;
		public virtual bool DispatchKeyEvent(KeyEvent e)
		{
			if (keyListener != null && enabled && keyListener.OnKey(this, e.KeyCode, e)) return true;
			if (KeyPress != null && enabled) { var a = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, a); if (a.Handled) return true; }
			return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : e.Action == KeyEventActions.Up ? OnKeyUp(e.KeyCode, e) : false;
		}
		public virtual bool DispatchKeyEventPreIme(KeyEvent e) => OnKeyPreIme(e.KeyCode, e);
		public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			if ((keyCode == Keycode.Enter || keyCode == Keycode.DpadCenter) && Clickable) return PerformClick();
			return false;
		}
		public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
		public virtual bool DispatchDragEvent(DragEvent e)
		{
			if (dragListener != null && dragListener.OnDrag(this, e)) return true;
			if (Drag != null) { var a = new DragEventArgs(true, e); Drag(this, a); if (a.Handled) return true; }
			return OnDragEvent(e);
		}
		public virtual bool OnDragEvent(DragEvent e) => false;
		public virtual bool StartDrag(ClipData data, DragShadowBuilder shadow, Java.Lang.Object localState, int flags) => true;
		public class DragShadowBuilder : Java.Lang.Object { public DragShadowBuilder(View view) { View = view; } public View View { get; } }
		public virtual void DispatchSystemUiVisibilityChanged(StatusBarVisibility v) { uiListener?.OnSystemUiVisibilityChange(v); SystemUiVisibilityChange?.Invoke(this, new SystemUiVisibilityChangeEventArgs(v)); }

		// context menu
		/// <summary>Builds the context menu (this view's and its parents' OnCreateContextMenu, then the registering activity's) and opens it there.</summary>
		public virtual bool ShowContextMenu()
		{
			var menu = new ContextMenuStandIn(context);
			CreateContextMenu(menu);
			ContextMenuShown = menu;
			View v = this; while (v != null && v.ContextMenuOwner == null) v = v.Parent as View;
			v?.ContextMenuOwner.ShowContextMenuFor(this, menu);
			return menu.Size() > 0;
		}
		internal Android.App.Activity ContextMenuOwner { get; set; }
		public virtual bool ShowContextMenu(float x, float y) => ShowContextMenu();
		/// <summary>The menu built by the last ShowContextMenu (host and tests read it).</summary>
		public IContextMenu ContextMenuShown { get; private set; }
		public virtual void CreateContextMenu(IContextMenu menu)
		{
			OnCreateContextMenu(menu);
			contextMenuListener?.OnCreateContextMenu(menu, this, null);
			ContextMenuCreated?.Invoke(this, new CreateContextMenuEventArgs(menu, this, null));
			(Parent as View)?.CreateContextMenu(menu);
		}
		protected virtual void OnCreateContextMenu(IContextMenu menu) { }
		public virtual ActionMode StartActionMode(ActionMode.ICallback callback) => StartActionMode(callback, ActionModeType.Primary);
		public virtual ActionMode StartActionMode(ActionMode.ICallback callback, ActionModeType type)
		{
			if (Parent is ViewGroup g) return g.StartActionModeForChild(this, callback, type);
			// Android returns null when the view has no parent. After OnCreateActionMode returns
			// true, Android also invalidates the mode so that OnPrepareActionMode runs. Here a
			// parentless view builds the mode itself, and OnPrepareActionMode is not called.
			var mode = new ActionMode(callback, context);
			var menu = mode.Menu;
			return callback.OnCreateActionMode(mode, menu) ? mode : null;
		}

		// layout
		public static class MeasureSpec
		{
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
			public static int GetSize(int spec) => spec & 0x3fffffff;
			public static MeasureSpecMode GetMode(int spec) => (MeasureSpecMode)(spec & unchecked((int)0xc0000000));
		}
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); LayoutRequested = false; }
		/// <summary>Whether this view is the given one or inside it.</summary>
		internal bool IsInside(View ancestor) { for (View v = this; v != null; v = v.Parent as View) if (v == ancestor) return true; return false; }
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
		}
		public static int GetDefaultSize(int size, int spec) => MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(spec);
		public static int ResolveSize(int size, int spec) => MeasureSpec.GetMode(spec) == MeasureSpecMode.Exactly ? MeasureSpec.GetSize(spec) : MeasureSpec.GetMode(spec) == MeasureSpecMode.AtMost ? Math.Min(size, MeasureSpec.GetSize(spec)) : size;
		protected void SetMeasuredDimension(int w, int h) { MeasuredWidth = w; MeasuredHeight = h; }
		public virtual void Layout(int l, int t, int r, int b)
		{
			int ol = Left, ot = Top, or = Right, ob = Bottom;
			bool changed = ol != l || ot != t || or != r || ob != b;
			Left = l; Top = t; Right = r; Bottom = b;
			if (changed && (r - l != or - ol || b - t != ob - ot)) OnSizeChanged(r - l, b - t, or - ol, ob - ot);
			OnLayout(changed, l, t, r, b);
			if (changed)
			{
				foreach (var x in layoutListeners.ToArray()) x.OnLayoutChange(this, l, t, r, b, ol, ot, or, ob);
				LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
			}
			viewTreeObserver?.DispatchGlobalLayout();
		}
		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
		public virtual void RequestLayout() { LayoutRequested = true; if (!LayoutPending && !ViewHost.LayingOut) ViewHost.LayOutNext(); LayoutPending = true; }
		/// <summary>Whether a view asked for layout since the host's last layout pass.</summary>
		internal static bool LayoutPending;
		public bool LayoutRequested { get; private set; }
		public virtual bool IsLayoutRequested => LayoutRequested;
		public virtual void ForceLayout() { }
		public virtual void Invalidate() { Invalidated = true; }
		public virtual void Invalidate(Rect r) => Invalidate();
		public virtual void PostInvalidate() => Invalidate();
		public virtual void PostInvalidateDelayed(long delayMilliseconds) => PostDelayed(Invalidate, delayMilliseconds);
		public virtual void PostInvalidateOnAnimation() => Invalidate();
		public bool Invalidated { get; set; }
		/// <summary>
		/// Android's Draw paints Background first. Here only OnDraw and DispatchDraw run, so
		/// Background is never drawn.
		/// </summary>
		public virtual void Draw(Canvas canvas) { OnDraw(canvas); DispatchDraw(canvas); }
		protected virtual void OnDraw(Canvas canvas) { }
		protected virtual void DispatchDraw(Canvas canvas) { }
		public virtual void BringToFront() { if (Parent is ViewGroup g) { g.RemoveView(this); g.AddView(this); } }
		public virtual void OffsetTopAndBottom(int offset) { Top += offset; Bottom += offset; }
		public virtual void OffsetLeftAndRight(int offset) { Left += offset; Right += offset; }
		public virtual void ScrollTo(int x, int y) { int ox = ScrollX, oy = ScrollY; ScrollX = x; ScrollY = y; OnScrollChanged(x, y, ox, oy); }
		public virtual void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);
		protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt) { }
		public virtual bool CanScrollVertically(int direction) => false;
		public virtual bool CanScrollHorizontally(int direction) => false;
		/// <summary>
		/// Android adds the window's offset on the screen. Here the result always equals
		/// GetLocationInWindow.
		/// </summary>
		public virtual void GetLocationOnScreen(int[] location) { GetLocationInWindow(location); }
		public virtual void GetLocationInWindow(int[] location)
		{
			int x = 0, y = 0; View v = this;
			// Android also applies each view's translation and other transforms. Here only Left
			// and Top are summed, minus each parent's scroll. Example: a view with Left 10 inside
			// a parent with Left 20 and ScrollX 5 gives x = 10 + 20 - 5 = 25.
			while (v != null) { x += v.Left - (v == this ? 0 : v.ScrollX); y += v.Top - (v == this ? 0 : v.ScrollY); v = v.Parent as View; }
			location[0] = x; location[1] = y;
		}
		/// <summary>
		/// Android clips the rectangle to every parent's bounds and returns false when nothing is
		/// left. Here the full size is always used, and the result is just IsShown.
		/// </summary>
		public virtual bool GetGlobalVisibleRect(Rect r) { var l = new int[2]; GetLocationInWindow(l); r.Set(l[0], l[1], l[0] + Width, l[1] + Height); return IsShown; }
		public virtual bool GetLocalVisibleRect(Rect r) { r.Set(0, 0, Width, Height); return IsShown; }
		public virtual void GetWindowVisibleDisplayFrame(Rect outRect) { var m = Context?.Resources?.DisplayMetrics; outRect.Set(0, 0, m?.WidthPixels ?? Display.Width, m?.HeightPixels ?? Display.Height); }
		public virtual void GetHitRect(Rect r) => r.Set(Left, Top, Right, Bottom);
		public virtual void GetDrawingRect(Rect r) => r.Set(ScrollX, ScrollY, ScrollX + Width, ScrollY + Height);

		// tree
		public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
		public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);
		protected virtual View FindViewTraversal(int id) => Id == id ? this : null;
		public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View => FindViewWithTag(tag) as T;
		public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);
		protected virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;
		internal void DispatchAttached(bool attached)
		{
			if (IsAttachedToWindow == attached) return;
			IsAttachedToWindow = attached;
			if (attached) { OnAttachedToWindow(); foreach (var l in attachListeners.ToArray()) l.OnViewAttachedToWindow(this); ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this)); }
			else { OnDetachedFromWindow(); foreach (var l in attachListeners.ToArray()) l.OnViewDetachedFromWindow(this); ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this)); }
			if (this is ViewGroup g) for (int i = 0; i < g.ChildCount; i++) g.GetChildAt(i).DispatchAttached(attached);
		}
		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }
		protected internal virtual void OnFinishInflate() { }
		protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
		protected virtual void OnWindowVisibilityChanged(ViewStates visibility) { }
		public virtual void OnWindowFocusChanged(bool hasWindowFocus) { }
		protected virtual IParcelable OnSaveInstanceState() => null;
		protected virtual void OnRestoreInstanceState(IParcelable state) { }
		protected virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public virtual void OnStartTemporaryDetach() { }

		// animation, threads
		ViewPropertyAnimator animator;
		public virtual ViewPropertyAnimator Animate() => animator ??= new ViewPropertyAnimator(this);
		public virtual void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; animation?.Run(this); }
		public virtual void ClearAnimation() { Animation?.Cancel(); Animation = null; }
		public virtual void SetAnimation(Android.Views.Animations.Animation animation) => Animation = animation;
		static Handler handler;
		static Handler UiHandler => handler ??= new Handler(Looper.MainLooper);
		public virtual bool Post(Action action) => UiHandler.Post(action);
		public virtual bool Post(Java.Lang.IRunnable action) => Post(action.Run);
		public virtual bool PostDelayed(Action action, long delayMillis) => UiHandler.PostDelayed(action, delayMillis);
		public virtual bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) => PostDelayed(action.Run, delayMillis);
		public virtual void PostOnAnimation(Action action) => Post(action);
		public virtual bool RemoveCallbacks(Action action) { UiHandler.RemoveCallbacks(action); return true; }
		public virtual bool RemoveCallbacks(Java.Lang.IRunnable action) { UiHandler.RemoveCallbacks(action); return true; }
		ViewTreeObserver viewTreeObserver;
		public virtual ViewTreeObserver ViewTreeObserver => viewTreeObserver ??= new ViewTreeObserver();
		public virtual void JumpDrawablesToCurrentState() { }
		/// <summary>
		/// Android also calls DrawableStateChanged, and its state array holds flags such as pressed
		/// or focused. Here the array comes straight from OnCreateDrawableState, which is all zeros
		/// by default, and DrawableStateChanged is never called.
		/// </summary>
		public virtual void RefreshDrawableState() => DrawableState = OnCreateDrawableState(0);
		public int[] DrawableState { get; private set; } = new int[0];
		protected virtual int[] OnCreateDrawableState(int extraSpace) => new int[extraSpace];
		/// <summary>
		/// Android writes additionalState into baseState itself and returns that same array. Here a
		/// clone is changed and returned, and baseState is left unchanged.
		/// </summary>
		protected static int[] MergeDrawableStates(int[] baseState, int[] additionalState) { var r = (int[])baseState.Clone(); int i = Array.IndexOf(r, 0); if (i < 0) i = r.Length - additionalState.Length; Array.Copy(additionalState, 0, r, Math.Max(0, i), Math.Min(additionalState.Length, r.Length - Math.Max(0, i))); return r; }
		protected virtual void DrawableStateChanged() { }
		/// <summary>
		/// Android renders the view into this bitmap. Here it is a new blank bitmap sized from
		/// Width and Height, never smaller than 1 by 1.
		/// </summary>
		public virtual Bitmap DrawingCache => Bitmap.CreateBitmap(Math.Max(1, Width), Math.Max(1, Height), Bitmap.Config.Argb8888);
		public virtual Bitmap GetDrawingCache(bool autoScale) => DrawingCache;
		public virtual void BuildDrawingCache() { }
		public virtual void DestroyDrawingCache() { }
		/// <summary>
		/// The listener is dropped and never called. Android passes it the window insets instead.
		/// </summary>
		public virtual void SetOnApplyWindowInsetsListener(IOnApplyWindowInsetsListener l) { }
		public interface IOnApplyWindowInsetsListener { WindowInsets OnApplyWindowInsets(View v, WindowInsets insets); }
		public virtual bool FitsSystemWindows { get; set; }
		public virtual void AnnounceForAccessibility(string text) { }
		public virtual void SendAccessibilityEvent(int eventType) { }
		public virtual int ImportantForAccessibility { get; set; }
	}

	public class WindowInsets : Java.Lang.Object { public int SystemWindowInsetTop { get; set; } public int SystemWindowInsetBottom { get; set; } public int SystemWindowInsetLeft { get; set; } public int SystemWindowInsetRight { get; set; } }
	public enum SoundEffects { Click = 0 }
}
