// Stand-in for Android.Views.ViewTreeObserver, ViewPropertyAnimator, GestureDetector, Gravity and ViewGroupOverlay-free helpers.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Views.Animations;

namespace Android.Views
{
	/// <summary>Keeps the listeners; the view raises GlobalLayout after each layout and the host may raise PreDraw/ScrollChanged.</summary>
	public class ViewTreeObserver : Java.Lang.Object
	{
		public interface IOnGlobalLayoutListener { void OnGlobalLayout(); }
		public interface IOnPreDrawListener { bool OnPreDraw(); }
		public interface IOnScrollChangedListener { void OnScrollChanged(); }
		public interface IOnGlobalFocusChangeListener { void OnGlobalFocusChanged(View oldFocus, View newFocus); }
		public class PreDrawEventArgs : EventArgs { public PreDrawEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
		public event EventHandler GlobalLayout;
		public event EventHandler<PreDrawEventArgs> PreDraw;
		public event EventHandler ScrollChanged;
		readonly List<IOnGlobalLayoutListener> layout = new List<IOnGlobalLayoutListener>();
		readonly List<IOnPreDrawListener> preDraw = new List<IOnPreDrawListener>();
		readonly List<IOnScrollChangedListener> scroll = new List<IOnScrollChangedListener>();
		public bool IsAlive => true;
		public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l) => layout.Add(l);
		public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener l) => layout.Remove(l);
		public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener l) => layout.Remove(l);
		public void AddOnPreDrawListener(IOnPreDrawListener l) => preDraw.Add(l);
		public void RemoveOnPreDrawListener(IOnPreDrawListener l) => preDraw.Remove(l);
		public void AddOnScrollChangedListener(IOnScrollChangedListener l) => scroll.Add(l);
		public void RemoveOnScrollChangedListener(IOnScrollChangedListener l) => scroll.Remove(l);
		/// <summary>
		/// The focus-change listener is dropped and never called, unlike Android, which calls it
		/// whenever focus moves in the tree.
		/// </summary>
		public void AddOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener l) { }
		public void RemoveOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener l) { }
		public void DispatchGlobalLayout() { foreach (var l in layout.ToArray()) l.OnGlobalLayout(); GlobalLayout?.Invoke(this, EventArgs.Empty); }
		public bool DispatchOnPreDraw()
		{
			bool cancel = false;
			foreach (var l in preDraw.ToArray()) cancel |= !l.OnPreDraw();
			if (PreDraw != null) { var a = new PreDrawEventArgs(true); PreDraw(this, a); cancel |= !a.Handled; }
			return cancel;
		}
		public void DispatchOnScrollChanged() { foreach (var l in scroll.ToArray()) l.OnScrollChanged(); ScrollChanged?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>Runs on the next frame (posted to the main loop, or at Start): start action, the target values set at once (nothing is
	/// rendered), end action, as Android's animator starts by itself once the chain is set up.</summary>
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly List<Action> pending = new List<Action>();
		Action startAction, endAction;
		Animator.IAnimatorListener listener;
		public ViewPropertyAnimator(View view) { this.view = view; }
		public long Duration { get; private set; } = 300;
		public long StartDelay { get; private set; }
		public ITimeInterpolator Interpolator { get; private set; }
		bool scheduled;
		ViewPropertyAnimator Add(Action a) { pending.Add(a); if (!scheduled) { scheduled = true; view.Post(Run); } return this; }
		public ViewPropertyAnimator Alpha(float v) => Add(() => view.Alpha = v);
		public ViewPropertyAnimator AlphaBy(float v) => Add(() => view.Alpha += v);
		public ViewPropertyAnimator TranslationX(float v) => Add(() => view.TranslationX = v);
		public ViewPropertyAnimator TranslationY(float v) => Add(() => view.TranslationY = v);
		public ViewPropertyAnimator TranslationXBy(float v) => Add(() => view.TranslationX += v);
		public ViewPropertyAnimator TranslationYBy(float v) => Add(() => view.TranslationY += v);
		public ViewPropertyAnimator X(float v) => Add(() => view.SetX(v));
		public ViewPropertyAnimator Y(float v) => Add(() => view.SetY(v));
		public ViewPropertyAnimator ScaleX(float v) => Add(() => view.ScaleX = v);
		public ViewPropertyAnimator ScaleY(float v) => Add(() => view.ScaleY = v);
		public ViewPropertyAnimator Rotation(float v) => Add(() => view.Rotation = v);
		public ViewPropertyAnimator RotationBy(float v) => Add(() => view.Rotation += v);
		public ViewPropertyAnimator SetDuration(long d) { Duration = d; return this; }
		public ViewPropertyAnimator SetStartDelay(long d) { StartDelay = d; return this; }
		public ViewPropertyAnimator SetInterpolator(ITimeInterpolator i) { Interpolator = i; return this; }
		public ViewPropertyAnimator SetListener(Animator.IAnimatorListener l) { listener = l; return this; }
		/// <summary>
		/// The update listener is ignored because the values change in one step, while Android
		/// calls it on every animation frame.
		/// </summary>
		public ViewPropertyAnimator SetUpdateListener(ValueAnimator.IAnimatorUpdateListener l) => this;
		public ViewPropertyAnimator WithLayer() => this;
		public ViewPropertyAnimator WithStartAction(Action a) { startAction = a; return this; }
		public ViewPropertyAnimator WithEndAction(Action a) { endAction = a; return this; }
		public ViewPropertyAnimator WithStartAction(Java.Lang.IRunnable a) => WithStartAction(a.Run);
		public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable a) => WithEndAction(a.Run);
		/// <summary>
		/// Only OnAnimationCancel runs here, with a null animator, even when nothing is pending.
		/// Android passes the animator and follows a cancel with OnAnimationEnd.
		/// </summary>
		public void Cancel() { pending.Clear(); startAction = endAction = null; listener?.OnAnimationCancel(null); }
		/// <summary>Runs after the caller's chain is set up (posted to the view's thread, as Android starts it on the next frame).</summary>
		public void Start() => Run();
		void Run()
		{
			scheduled = false;
			if (pending.Count == 0 && startAction == null && endAction == null) return;
			var actions = pending.ToArray(); pending.Clear();
			var s = startAction; var e = endAction; var l = listener; startAction = endAction = null;
			s?.Invoke(); l?.OnAnimationStart(null);
			// Target values are set at once. Duration, StartDelay and Interpolator are kept but
			// never used, whereas Android changes the values over time.
			foreach (var a in actions) a();
			l?.OnAnimationEnd(null); e?.Invoke();
		}
	}

	public static class Gravity
	{
		/// <summary>
		/// Android's Gravity.apply is a method that places a rectangle inside a container. Here it
		/// is a property that always gives NoGravity.
		/// </summary>
		public static GravityFlags Apply => GravityFlags.NoGravity;
		public static bool IsHorizontal(GravityFlags g) => ((int)g & 7) != 0;
		public static bool IsVertical(GravityFlags g) => ((int)g & 112) != 0;
	}

	public class GestureDetector : Java.Lang.Object
	{
		public interface IOnGestureListener { bool OnDown(MotionEvent e); void OnShowPress(MotionEvent e); bool OnSingleTapUp(MotionEvent e); bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY); void OnLongPress(MotionEvent e); bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY); }
		public interface IOnDoubleTapListener { bool OnSingleTapConfirmed(MotionEvent e); bool OnDoubleTap(MotionEvent e); bool OnDoubleTapEvent(MotionEvent e); }
		public interface IOnContextClickListener { bool OnContextClick(MotionEvent e); }
		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener, IOnContextClickListener
		{
			public virtual bool OnDown(MotionEvent e) => false;
			public virtual void OnShowPress(MotionEvent e) { }
			public virtual bool OnSingleTapUp(MotionEvent e) => false;
			public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnLongPress(MotionEvent e) { }
			public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
			public virtual bool OnDoubleTap(MotionEvent e) => false;
			public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
			public virtual bool OnContextClick(MotionEvent e) => false;
		}
		public class SingleTapConfirmedEventArgs : EventArgs { public SingleTapConfirmedEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
		public class DoubleTapEventArgs : EventArgs { public DoubleTapEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }

		readonly IOnGestureListener listener;
		IOnDoubleTapListener doubleTap;
		/// <summary>Raised for confirmed single taps and double taps (set, the detector recognises double taps even without a double-tap listener).</summary>
		public event EventHandler<SingleTapConfirmedEventArgs> SingleTapConfirmed;
		public event EventHandler<DoubleTapEventArgs> DoubleTap;
		bool Doubles => doubleTap != null || DoubleTap != null || SingleTapConfirmed != null;
		bool RaiseDoubleTap(MotionEvent e) { bool h = doubleTap?.OnDoubleTap(e) ?? false; if (DoubleTap != null) { var a = new DoubleTapEventArgs(true, e); DoubleTap(this, a); h |= a.Handled; } return h; }
		MotionEvent down, lastUp, previous;
		bool moved, pendingTap;
		public GestureDetector(IOnGestureListener listener) : this(null, listener) { }
		public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; doubleTap = listener as IOnDoubleTapListener; }
		public GestureDetector(Context context, IOnGestureListener listener, Android.OS.Handler handler) : this(context, listener) { }
		/// <summary>
		/// This is kept but never acted on: OnShowPress and OnLongPress are never called, unlike
		/// Android, which calls them after the press and long-press timeouts.
		/// </summary>
		public bool IsLongpressEnabled { get; set; } = true;
		public void SetOnDoubleTapListener(IOnDoubleTapListener l) => doubleTap = l;
		public void SetIsLongpressEnabled(bool b) => IsLongpressEnabled = b;

		/// <summary>Down, moves and up become OnDown, OnScroll/OnFling, OnSingleTapUp; a second tap soon after the first is a double tap,
		/// otherwise a tap is confirmed after the double-tap timeout (posted to the main loop), at the next event, or by <see cref="ConfirmPendingTap"/>.</summary>
		public bool OnTouchEvent(MotionEvent e)
		{
			bool handled = false;
			switch (e.Action & MotionEventActions.Mask)
			{
				case MotionEventActions.Down:
					// Only the time since the last up is checked. Android also needs the second
					// down to land within the double-tap slop of the first.
					if (pendingTap && lastUp != null && e.EventTime - lastUp.EventTime <= ViewConfiguration.DoubleTapTimeout && Doubles)
					{
						pendingTap = false;
						handled |= RaiseDoubleTap(down);
						handled |= doubleTap?.OnDoubleTapEvent(e) ?? false;
					}
					else ConfirmPendingTap();
					down = MotionEvent.Obtain(e); previous = down; moved = false;
					handled |= listener.OnDown(e);
					break;
				case MotionEventActions.Move:
					if (down == null) break;
					float dx = previous.GetX() - e.GetX(), dy = previous.GetY() - e.GetY();
					if (moved || Math.Abs(e.GetX() - down.GetX()) > 8 || Math.Abs(e.GetY() - down.GetY()) > 8) { moved = true; handled |= listener.OnScroll(down, e, dx, dy); }
					previous = MotionEvent.Obtain(e);
					break;
				// Any moved gesture ends in OnFling with the average velocity from down to up in
				// pixels per second, for example 300 px in 150 ms gives 2000. Android calls
				// OnFling only above the minimum fling velocity.
				case MotionEventActions.Up:
					if (down == null) break;
					if (!moved) { handled |= listener.OnSingleTapUp(e); pendingTap = Doubles; var up = lastUp = MotionEvent.Obtain(e); if (pendingTap) new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() => { if (lastUp == up) ConfirmPendingTap(); }, ViewConfiguration.DoubleTapTimeout); }
					else { float t = Math.Max(1, e.EventTime - down.EventTime) / 1000f; handled |= listener.OnFling(down, e, (e.GetX() - down.GetX()) / t, (e.GetY() - down.GetY()) / t); }
					break;
				case MotionEventActions.Cancel: down = null; pendingTap = false; break;
			}
			return handled;
		}
		public void ConfirmPendingTap() { if (!pendingTap) return; pendingTap = false; doubleTap?.OnSingleTapConfirmed(down); SingleTapConfirmed?.Invoke(this, new SingleTapConfirmedEventArgs(true, down)); }
	}

	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext) { }
	}
}
