// Stand-in for the Android.Support.V4 and V7 app parts the code uses: ViewPager/PagerAdapter, GestureDetectorCompat,
// ViewCompat, ContextCompat, ActivityCompat, fragments, FingerprintManagerCompat, AppCompatActivity with its ActionBar.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	using View = Android.Views.View;

	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionUnchanged = -1, PositionNone = -2;
		readonly List<Android.Database.DataSetObserver> observers = new List<Android.Database.DataSetObserver>();
		protected PagerAdapter() { }
		protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract int Count { get; }
		public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => InstantiateItem((View)container, position);
		public virtual Java.Lang.Object InstantiateItem(View container, int position) => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");
		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => DestroyItem((View)container, position, @object);
		public virtual void DestroyItem(View container, int position, Java.Lang.Object @object) => throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");
		public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
		public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();
		public virtual float GetPageWidth(int position) => 1f;
		public virtual void StartUpdate(ViewGroup container) { }
		public virtual void FinishUpdate(ViewGroup container) { }
		public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
		public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Add(observer);
		public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => observers.Remove(observer);
	}

	/// <summary>Instantiates every page through the app's PagerAdapter; SetCurrentItem raises PageSelected and the scroll-state events.</summary>
	public class ViewPager : ViewGroup
	{
		public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
		PagerAdapter adapter; int current;
		readonly List<(int Position, Java.Lang.Object Item)> items = new List<(int, Java.Lang.Object)>();
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
		readonly Observer observer;
		public ViewPager(Context context) : base(context) { observer = new Observer(this); }
		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
		protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }
		public interface IOnPageChangeListener : IJavaObject { void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels); void OnPageSelected(int position); void OnPageScrollStateChanged(int state); }
		public interface IPageTransformer : IJavaObject { void TransformPage(View page, float position); }
		public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int position) { Position = position; } public int Position { get; } }
		public class PageScrolledEventArgs : EventArgs { public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels) { Position = position; PositionOffset = positionOffset; PositionOffsetPixels = positionOffsetPixels; } public int Position { get; } public float PositionOffset { get; } public int PositionOffsetPixels { get; } }
		public class PageScrollStateChangedEventArgs : EventArgs { public PageScrollStateChangedEventArgs(int state) { State = state; } public int State { get; } }
		public event EventHandler<PageSelectedEventArgs> PageSelected;
		public event EventHandler<PageScrolledEventArgs> PageScrolled;
		public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;
		public virtual void AddOnPageChangeListener(IOnPageChangeListener l) => listeners.Add(l);
		public virtual void RemoveOnPageChangeListener(IOnPageChangeListener l) => listeners.Remove(l);
		public virtual void ClearOnPageChangeListeners() => listeners.Clear();
		[Obsolete] public virtual void SetOnPageChangeListener(IOnPageChangeListener l) { listeners.Clear(); listeners.Add(l); }
		/// <summary>
		/// The limit is stored but never read: Populate keeps every page alive, unlike the library,
		/// which keeps only this many pages on each side of the current one.
		/// </summary>
		public virtual int OffscreenPageLimit { get; set; } = 1;
		/// <summary>
		/// The margin is stored but OnLayout ignores it, while the library puts this gap between
		/// adjacent pages.
		/// </summary>
		public virtual int PageMargin { get; set; }
		/// <summary>
		/// The transformer and drawing order are ignored, so no page transform ever runs, unlike
		/// the library, which calls TransformPage for each page as it scrolls.
		/// </summary>
		public virtual void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { }
		public virtual PagerAdapter Adapter
		{
			get => adapter;
			set
			{
				if (adapter != null) { adapter.UnregisterDataSetObserver(observer); DestroyAll(); }
				adapter = value; current = 0;
				if (adapter != null) { adapter.RegisterDataSetObserver(observer); Populate(); }
			}
		}
		public virtual int CurrentItem { get => current; set => SetCurrentItem(value, true); }
		public virtual void SetCurrentItem(int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count == 0) return;
			item = Math.Max(0, Math.Min(item, adapter.Count - 1));
			if (item == current && items.Count > 0) return;
			current = item;
			Populate();
			if (smoothScroll) Each(l => l.OnPageScrollStateChanged(ScrollStateSettling), new PageScrollStateChangedEventArgs(ScrollStateSettling), PageScrollStateChanged);
			Each(l => l.OnPageScrolled(item, 0, 0), new PageScrolledEventArgs(item, 0, 0), PageScrolled);
			Each(l => l.OnPageSelected(item), new PageSelectedEventArgs(item), PageSelected);
			if (smoothScroll) Each(l => l.OnPageScrollStateChanged(ScrollStateIdle), new PageScrollStateChangedEventArgs(ScrollStateIdle), PageScrollStateChanged);
		}
		void Each<T>(Action<IOnPageChangeListener> a, T args, EventHandler<T> e) { foreach (var l in listeners.ToArray()) a(l); e?.Invoke(this, args); }
		void DestroyAll() { adapter.StartUpdate(this); foreach (var (p, o) in items) adapter.DestroyItem(this, p, o); items.Clear(); adapter.FinishUpdate(this); }
		/// <summary>Keeps every page instantiated; pages the adapter says are gone (PositionNone) are destroyed and made again.</summary>
		void Populate()
		{
			adapter.StartUpdate(this);
			for (int i = items.Count - 1; i >= 0; i--)
			{
				var pos = adapter.GetItemPosition(items[i].Item);
				if (pos == PagerAdapter.PositionNone || items[i].Position >= adapter.Count) { adapter.DestroyItem(this, items[i].Position, items[i].Item); items.RemoveAt(i); }
				else if (pos >= 0) items[i] = (pos, items[i].Item);
			}
			for (int p = 0; p < adapter.Count; p++) if (!items.Any(x => x.Position == p)) items.Add((p, adapter.InstantiateItem(this, p)));
			if (current >= adapter.Count) current = Math.Max(0, adapter.Count - 1);
			var cur = items.FirstOrDefault(x => x.Position == current);
			if (cur.Item != null) adapter.SetPrimaryItem(this, current, cur.Item);
			adapter.FinishUpdate(this);
		}
		sealed class Observer : Android.Database.DataSetObserver { readonly ViewPager v; public Observer(ViewPager v) { this.v = v; } public override void OnChanged() { if (v.adapter != null) v.Populate(); } }
		/// <summary>Each page fills the pager; pages lie side by side, the current one in view.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Width : MeasureSpec.GetSize(widthMeasureSpec);
			int h = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Height : MeasureSpec.GetSize(heightMeasureSpec);
			SetMeasuredDimension(w, h);
			for (int i = 0; i < ChildCount; i++)
				GetChildAt(i).Measure(MeasureSpec.MakeMeasureSpec(Math.Max(0, w - PaddingLeft - PaddingRight), MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(Math.Max(0, h - PaddingTop - PaddingBottom), MeasureSpecMode.Exactly));
		}
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				var page = adapter == null ? (Position: i, Item: null) : items.FirstOrDefault(x => adapter.IsViewFromObject(c, x.Item));
				int x = PaddingLeft + (page.Item == null && adapter != null ? i : page.Position - current) * (r - l);
				c.Layout(x, PaddingTop, x + c.MeasuredWidth, PaddingTop + c.MeasuredHeight);
			}
		}
	}

	public class GestureDetectorCompat : Java.Lang.Object
	{
		readonly GestureDetector detector;
		public GestureDetectorCompat(Context context, GestureDetector.IOnGestureListener listener) { detector = new GestureDetector(context, listener); }
		/// <summary>
		/// The handler is ignored here, while the library delivers the detector's delayed gesture
		/// events through it.
		/// </summary>
		public GestureDetectorCompat(Context context, GestureDetector.IOnGestureListener listener, Handler handler) : this(context, listener) { }
		public bool OnTouchEvent(MotionEvent e) => detector.OnTouchEvent(e);
		public void SetOnDoubleTapListener(GestureDetector.IOnDoubleTapListener listener) => detector.SetOnDoubleTapListener(listener);
		public void SetIsLongpressEnabled(bool enabled) => detector.IsLongpressEnabled = enabled;
		public bool IsLongpressEnabled => detector.IsLongpressEnabled;
	}

	public static class ViewCompat
	{
		public static int GenerateViewId() => View.GenerateViewId();
		public static void SetElevation(View view, float elevation) => view.Elevation = elevation;
		public static float GetElevation(View view) => view.Elevation;
		public static bool IsAttachedToWindow(View view) => view.IsAttachedToWindow;
		/// <summary>
		/// This stub treats any view with a nonzero size as laid out, whereas the library asks
		/// whether a layout pass has actually happened, even one that leaves the size zero.
		/// </summary>
		public static bool IsLaidOut(View view) => view.Width > 0 || view.Height > 0;
		/// <summary>
		/// This stub invalidates at once, while the library schedules the invalidation for the next
		/// animation frame.
		/// </summary>
		public static void PostInvalidateOnAnimation(View view) => view.Invalidate();
		public static void PostOnAnimation(View view, Java.Lang.IRunnable action) => view.Post(action);
		public static bool CanScrollVertically(View view, int direction) => view.CanScrollVertically(direction);
		public static void SetLayerType(View view, LayerType type, Android.Graphics.Paint paint) => view.SetLayerType(type, paint);
		public static void SetBackground(View view, Drawable background) => view.Background = background;
	}
	public static class MotionEventCompat
	{
		public static MotionEventActions GetActionMasked(MotionEvent e) => e.ActionMasked;
		public static int GetActionIndex(MotionEvent e) => e.ActionIndex;
	}
}

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
		/// <summary>
		/// Every id gives a new transparent ColorDrawable here, while the library loads the
		/// drawable resource with that id.
		/// </summary>
		public static Drawable GetDrawable(Context context, int id) => new ColorDrawable(Android.Graphics.Color.Transparent);
		public static Android.Graphics.Color GetColor(Context context, int id) => new Android.Graphics.Color(context.Resources.GetColorValue(id));
		public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) => context.GetExternalFilesDirs(type);
		/// <summary>
		/// The options bundle is dropped, while the library passes it on when starting the
		/// activity.
		/// </summary>
		public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent);
		public static void StartForegroundService(Context context, Intent intent) => context.StartForegroundService(intent);
	}
	public class FileProvider : Java.Lang.Object
	{
		/// <summary>
		/// This stub returns a file URI and ignores the authority, while the library builds a
		/// content URI served by the provider registered under that authority.
		/// </summary>
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.FromFile(file);
	}
}

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	public class ActivityCompat : Android.Support.V4.Content.ContextCompat
	{
		public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);
		public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
		public static void FinishAffinity(Android.App.Activity activity) => activity.FinishAffinity();
	}

	/// <summary>A fragment: its view comes from OnCreateView when a FragmentManager transaction adds it to a container.</summary>
	public class Fragment : Java.Lang.Object
	{
		public Fragment() { }
		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public FragmentActivity Activity { get; internal set; }
		public Context Context => Activity;
		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public int Id { get; internal set; }
		public View View { get; internal set; }
		public bool IsAdded { get; internal set; }
		public bool IsVisible => IsAdded && View?.IsShown == true;
		public bool IsResumed { get; internal set; }
		public bool IsDetached { get; internal set; }
		public bool IsRemoving { get; internal set; }
		public bool RetainInstance { get; set; }
		public bool UserVisibleHint { get; set; } = true;
		public FragmentManager FragmentManager => Activity?.SupportFragmentManager;
		public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity);
		FragmentManager childManager;
		public Android.Content.Res.Resources Resources => Activity.Resources;
		public string GetString(int resId) => Activity.GetString(resId);
		public virtual void OnAttach(Context context) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
		public virtual void SetMenuVisibility(bool menuVisible) { }
		public virtual void StartActivity(Intent intent) => Activity.StartActivity(intent);
		public virtual void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);
	}

	public abstract class FragmentTransaction : Java.Lang.Object
	{
		public abstract FragmentTransaction Add(int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Add(int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Add(Fragment fragment, string tag);
		public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Remove(Fragment fragment);
		public abstract FragmentTransaction Attach(Fragment fragment);
		public abstract FragmentTransaction Detach(Fragment fragment);
		public abstract FragmentTransaction Show(Fragment fragment);
		public abstract FragmentTransaction Hide(Fragment fragment);
		public abstract FragmentTransaction AddToBackStack(string name);
		public abstract FragmentTransaction SetTransition(int transit);
		public abstract FragmentTransaction SetCustomAnimations(int enter, int exit);
		public abstract int Commit();
		public abstract int CommitAllowingStateLoss();
		public abstract void CommitNow();
		public abstract void CommitNowAllowingStateLoss();
	}

	/// <summary>Keeps the added fragments; a transaction runs at Commit (creating each added fragment's view into its container).</summary>
	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		readonly List<Fragment> fragments = new List<Fragment>();
		internal FragmentManager(FragmentActivity activity) { this.activity = activity; }
		public IList<Fragment> Fragments => fragments.ToList();
		public int BackStackEntryCount { get; private set; }
		public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
		public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.Id == id);
		public FragmentTransaction BeginTransaction() => new Transaction(this);
		/// <summary>
		/// This stub always returns false because Commit here has already run every operation; the
		/// library runs the queued transactions and returns true if any ran.
		/// </summary>
		public bool ExecutePendingTransactions() => false;
		/// <summary>
		/// Only the counter is decremented; unlike the library, no committed operation is reversed,
		/// so fragments added or removed stay as they are.
		/// </summary>
		public bool PopBackStackImmediate() { if (BackStackEntryCount == 0) return false; BackStackEntryCount--; return true; }
		public void PopBackStack() => PopBackStackImmediate();
		internal void AddFragment(Fragment f, int containerId, string tag)
		{
			f.Activity = activity; f.Tag = tag; f.Id = containerId; f.IsAdded = true; f.IsRemoving = false;
			fragments.Add(f);
			f.OnAttach(activity); f.OnCreate(null);
			// When no view has the container id, this stub still creates the fragment's view but
			// adds it nowhere, whereas the library throws.
			var container = containerId == 0 ? null : activity?.FindViewById(containerId) as ViewGroup;
			f.View = f.OnCreateView(LayoutInflater.From(activity), container, null);
			if (f.View != null) { container?.AddView(f.View); f.OnViewCreated(f.View, null); }
			f.OnActivityCreated(null); f.OnStart(); f.OnResume(); f.IsResumed = true;
		}
		internal void RemoveFragment(Fragment f)
		{
			if (!fragments.Remove(f)) return;
			f.IsRemoving = true; f.IsResumed = false;
			f.OnPause(); f.OnStop();
			if (f.View?.Parent is ViewGroup g) g.RemoveView(f.View);
			f.OnDestroyView(); f.OnDestroy(); f.OnDetach();
			f.IsAdded = false; f.View = null;
		}
		sealed class Transaction : FragmentTransaction
		{
			readonly FragmentManager m; readonly List<Action> ops = new List<Action>(); bool back;
			public Transaction(FragmentManager m) { this.m = m; }
			FragmentTransaction Op(Action a) { ops.Add(a); return this; }
			public override FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
			public override FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(() => m.AddFragment(fragment, containerViewId, tag));
			public override FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
			public override FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
			public override FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(() => { foreach (var f in m.fragments.Where(x => x.Id == containerViewId).ToList()) m.RemoveFragment(f); m.AddFragment(fragment, containerViewId, tag); });
			public override FragmentTransaction Remove(Fragment fragment) => Op(() => m.RemoveFragment(fragment));
			/// <summary>
			/// Attach and Detach only flip IsDetached, while the library destroys the fragment's
			/// view on detach and recreates it on attach.
			/// </summary>
			public override FragmentTransaction Attach(Fragment fragment) => Op(() => fragment.IsDetached = false);
			public override FragmentTransaction Detach(Fragment fragment) => Op(() => fragment.IsDetached = true);
			public override FragmentTransaction Show(Fragment fragment) => Op(() => { if (fragment.View != null) fragment.View.Visibility = ViewStates.Visible; });
			public override FragmentTransaction Hide(Fragment fragment) => Op(() => { if (fragment.View != null) fragment.View.Visibility = ViewStates.Gone; });
			public override FragmentTransaction AddToBackStack(string name) { back = true; return this; }
			/// <summary>
			/// Transitions and custom animations are ignored here, while the library animates the
			/// fragments the transaction changes.
			/// </summary>
			public override FragmentTransaction SetTransition(int transit) => this;
			public override FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
			/// <summary>
			/// The operations run synchronously and 0 is always returned; the library runs a commit
			/// later on the main thread and returns the back-stack entry id, or a negative number
			/// without AddToBackStack.
			/// </summary>
			public override int Commit() { foreach (var a in ops) a(); if (back) m.BackStackEntryCount++; return 0; }
			public override int CommitAllowingStateLoss() => Commit();
			public override void CommitNow() => Commit();
			public override void CommitNowAllowingStateLoss() => Commit();
		}
	}

	public class FragmentActivity : Android.App.Activity
	{
		public FragmentActivity() { }
		protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		FragmentManager manager;
		public virtual FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);
		public virtual void OnAttachFragment(Fragment fragment) { }
	}

	public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		readonly FragmentManager manager;
		protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }
		protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public abstract Fragment GetItem(int position);
		public virtual long GetItemId(int position) => position;
		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			var tag = "android:switcher:" + container.Id + ":" + GetItemId(position);
			var f = manager.FindFragmentByTag(tag);
			// A fragment found by tag is returned as it is, so it stays detached after
			// DestroyItem; the library attaches it again.
			if (f == null) { f = GetItem(position); manager.BeginTransaction().Add(container.Id, f, tag).Commit(); }
			return f;
		}
		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => manager.BeginTransaction().Detach((Fragment)@object).Commit();
		public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
	}
	public abstract class FragmentStatePagerAdapter : FragmentPagerAdapter
	{
		readonly FragmentManager manager;
		protected FragmentStatePagerAdapter(FragmentManager fm) : base(fm) { manager = fm; }
		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => manager.BeginTransaction().Remove((Fragment)@object).Commit();
	}
}

namespace Android.Support.V4.Hardware.Fingerprint
{
	/// <summary>The device's fingerprint sensor: the host enrolls a finger (kept in the device's data, so a relaunch on the same data
	/// still has it) and touches the sensor, which answers the authentication the app waits for, on the main thread.</summary>
	public class FingerprintManagerCompat : Java.Lang.Object
	{
		static (Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, CryptoObject crypto) waiting;
		static string Enrolled => System.IO.Path.Combine(Android.App.HostSettings.Folder("system"), "fingerprints");
		public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();
		/// <summary>Enrolls a finger, as the device's settings would (with the secure lock screen that Android asks for first).</summary>
		public static void Enroll() => System.IO.File.WriteAllText(Enrolled, "1");
		/// <summary>An enrolled finger on the sensor: false when no authentication waits for it.</summary>
		public static bool Touch()
		{
			var (cancel, callback, crypto) = waiting;
			waiting = default;
			if (callback == null || cancel?.IsCanceled == true) return false;
			new Handler(Looper.MainLooper).Post(() => callback.OnAuthenticationSucceeded(new AuthenticationResult(crypto)));
			return true;
		}
		/// <summary>
		/// This stub always reports a sensor, while the library reports whether the device really
		/// has fingerprint hardware.
		/// </summary>
		public bool IsHardwareDetected => true;
		public bool HasEnrolledFingerprints => System.IO.File.Exists(Enrolled);
		public void Authenticate(CryptoObject crypto, int flags, Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, Handler handler)
		{
			// The flags and handler are ignored, and callbacks always go to the main looper; only
			// one pending authentication is kept, so a later call replaces an earlier one.
			if (HasEnrolledFingerprints) waiting = (cancel, callback, crypto);
			else new Handler(Looper.MainLooper).Post(() => callback.OnAuthenticationError(11, new Java.Lang.String("No fingerprints enrolled")));
		}
		public class CryptoObject : Java.Lang.Object
		{
			public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }
			public Javax.Crypto.Cipher Cipher { get; }
		}
		public abstract class AuthenticationCallback : Java.Lang.Object
		{
			public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
			public virtual void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString) { }
			public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
			public virtual void OnAuthenticationFailed() { }
		}
		public sealed class AuthenticationResult : Java.Lang.Object { public AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; } public CryptoObject CryptoObject { get; } }
	}
}
namespace Android.Support.V4.OS
{
	public class CancellationSignal : Java.Lang.Object { public bool IsCanceled { get; private set; } public void Cancel() => IsCanceled = true; }
}

namespace Android.Support.V7.App
{
	using View = Android.Views.View;

	public class ActionBar : Java.Lang.Object
	{
		public bool IsShowing { get; private set; } = true;
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public bool DisplayHomeAsUpEnabled { get; private set; }
		public Drawable BackgroundDrawable { get; private set; }
		public View CustomView { get; private set; }
		public float Elevation { get; set; }
		/// <summary>
		/// This stub always reports 112, while the library reports the real height of the bar.
		/// </summary>
		public int Height => 112;
		public void Show() => IsShowing = true;
		public void Hide() => IsShowing = false;
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
		/// <summary>
		/// This setter and the other empty setters below change nothing here, while in the library
		/// they change what the bar displays.
		/// </summary>
		public void SetHomeButtonEnabled(bool enabled) { }
		public void SetDisplayShowHomeEnabled(bool show) { }
		public void SetDisplayShowTitleEnabled(bool show) { }
		public void SetDisplayShowCustomEnabled(bool show) { }
		public void SetBackgroundDrawable(Drawable d) => BackgroundDrawable = d;
		public void SetCustomView(View view) => CustomView = view;
		public void SetHomeAsUpIndicator(int resId) { }
		public void SetIcon(int resId) { }
	}

	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		public AppCompatActivity() { }
		protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		ActionBar actionBar;
		public virtual ActionBar SupportActionBar => Window.Features.Contains(WindowFeatures.NoTitle) ? null : actionBar ??= new ActionBar { Title = Title };
		/// <summary>
		/// The toolbar is ignored and a fresh ActionBar takes the activity title, while the
		/// library's action bar wraps the given toolbar.
		/// </summary>
		public virtual void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => actionBar = new ActionBar { Title = Title };
		public virtual bool SupportRequestWindowFeature(int featureId) => RequestWindowFeature((WindowFeatures)featureId);
		public virtual void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
		public virtual bool OnSupportNavigateUp() { OnBackPressed(); return true; }
	}
}

namespace Android.Support.V7.Widget
{
	public class Toolbar : Android.Views.ViewGroup
	{
		public Toolbar(Context context) : base(context) { }
		public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public IMenu Menu { get; } = new MenuStandIn(null);
	}
	public class SwitchCompat : Android.Widget.CompoundButton
	{
		public SwitchCompat(Context context) : base(context) { }
		public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
	public class AppCompatEditText : Android.Widget.EditText
	{
		public AppCompatEditText(Context context) : base(context) { }
		public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
		protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
