// Stand-in for Android.Views.Window, IWindowManager, Display and the window flags: keeps what is set; the decor view holds the
// content and counts as attached from the start (views added to it get OnAttachedToWindow).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
	[Flags] public enum WindowManagerFlags { AllowLockWhileScreenOn = 1, DimBehind = 2, NotFocusable = 8, NotTouchable = 16, NotTouchModal = 32, KeepScreenOn = 128, LayoutInScreen = 256, LayoutNoLimits = 512, Fullscreen = 1024, ForceNotFullscreen = 2048, Secure = 8192, ShowWhenLocked = 524288, DismissKeyguard = 4194304, TurnScreenOn = 2097152, TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }
	public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }
	[Flags] public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, FillHorizontal = 7, FillVertical = 112, Fill = 119, Start = 8388611, End = 8388613, ClipHorizontal = 8, ClipVertical = 128 }
	public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
	public enum WindowManagerTypes { Application = 2, ApplicationOverlay = 2038, SystemAlert = 2003, Toast = 2005 }

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
		public WindowManagerLayoutParams(int w, int h) : base(w, h) { }
		public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Android.Graphics.Format format) : base(w, h) { Type = type; Flags = flags; Format = format; }
		public WindowManagerFlags Flags { get; set; }
		public WindowManagerTypes Type { get; set; }
		public Android.Graphics.Format Format { get; set; }
		public SoftInput SoftInputMode { get; set; }
		public GravityFlags Gravity { get; set; }
		public float ScreenBrightness { get; set; } = -1f;
		public float ButtonBrightness { get; set; } = -1f;
		public float DimAmount { get; set; }
		public float Alpha { get; set; } = 1f;
		public int X { get; set; }
		public int Y { get; set; }
		public int ScreenOrientation { get; set; } = -1;
		public int WindowAnimations { get; set; }
		public int SystemUiVisibility { get; set; }
		public const float BrightnessOverrideNone = -1f, BrightnessOverrideOff = 0f, BrightnessOverrideFull = 1f;
		public int CopyFrom(WindowManagerLayoutParams o)
		{
			Width = o.Width; Height = o.Height; Flags = o.Flags; Type = o.Type; Format = o.Format; SoftInputMode = o.SoftInputMode; Gravity = o.Gravity;
			ScreenBrightness = o.ScreenBrightness; ButtonBrightness = o.ButtonBrightness; DimAmount = o.DimAmount; Alpha = o.Alpha; X = o.X; Y = o.Y; ScreenOrientation = o.ScreenOrientation;
			// This always returns 0, whereas Android returns a bit mask of the fields that
			// changed.
			return 0;
		}
	}

	/// <summary>A screen of 1080x1920 pixels at density 3 unless the host sets <see cref="Size"/> and <see cref="Density"/>.</summary>
	public class Display : Java.Lang.Object
	{
		public static int Width = 1080, Height = 1920; public static float Density = 2f;
		public int DisplayId => 0;
		public SurfaceOrientation Rotation => Width > Height ? SurfaceOrientation.Rotation90 : SurfaceOrientation.Rotation0;
		public int Orientation => (int)Rotation;
		/// <summary>
		/// This is fixed at 60, whereas Android reports the display's actual rate.
		/// </summary>
		public float RefreshRate => 60f;
		public void GetSize(Point outSize) { outSize.X = Width; outSize.Y = Height; }
		public void GetRealSize(Point outSize) => GetSize(outSize);
		public void GetRectSize(Rect outRect) => outRect.Set(0, 0, Width, Height);
		public void GetMetrics(DisplayMetrics m) { m.WidthPixels = Width; m.HeightPixels = Height; m.Density = Density; }
		public void GetRealMetrics(DisplayMetrics m) => GetMetrics(m);
		[Obsolete] public int GetWidth() => Width;
		[Obsolete] public int GetHeight() => Height;
	}

	public interface IWindowManager : IViewManager { Display DefaultDisplay { get; } void RemoveViewImmediate(View view); }

	/// <summary>Keeps the windows added to it (dialogs, pop-up windows and menus, overlays) in <see cref="Views"/>, newest last,
	/// each with the activity (context) it belongs to and what the back key does on it.</summary>
	public class WindowManagerStandIn : Java.Lang.Object, IWindowManager
	{
		public static readonly WindowManagerStandIn Instance = new WindowManagerStandIn();
		public readonly List<View> Views = new List<View>();
		readonly Dictionary<View, (Context Owner, Action Back)> windows = new Dictionary<View, (Context, Action)>();
		public Display DefaultDisplay { get; } = new Display();
		public void AddView(View view, ViewGroup.LayoutParams p) => AddWindow(view, p, view.Context, null);
		public void AddWindow(View view, ViewGroup.LayoutParams p, Context owner, Action back)
		{
			view.LayoutParameters = p;
			// Android throws when the view is already added. Here the view is moved to the end of
			// Views and its owner and back action are replaced.
			lock (Views) { Views.Remove(view); Views.Add(view); windows[view] = (owner, back); }
			view.DispatchAttached(true);
		}
		/// <summary>
		/// A view that was never added is ignored here, whereas Android throws.
		/// </summary>
		public void RemoveView(View view) { bool removed; lock (Views) { removed = Views.Remove(view); windows.Remove(view); } if (removed) view.DispatchAttached(false); }
		/// <summary>The context the window was shown from (its activity, for a dialog or popup), or null.</summary>
		public Context OwnerOf(View window) { lock (Views) return windows.TryGetValue(window, out var w) ? w.Owner : null; }
		/// <summary>What the back key does on the window (cancel a dialog, dismiss a popup or menu), or null.</summary>
		public Action BackOf(View window) { lock (Views) return windows.TryGetValue(window, out var w) ? w.Back : null; }
		public void RemoveViewImmediate(View view) => RemoveView(view);
		public void UpdateViewLayout(View view, ViewGroup.LayoutParams p) => view.LayoutParameters = p;
	}

	/// <summary>An activity's or dialog's window: flags and attributes kept; content goes into the decor view's content frame.</summary>
	public class Window : Java.Lang.Object
	{
		public const int IdAndroidContent = 16908290;
		public const int FeatureNoTitle = 1, FeatureActionBar = 8;
		readonly Android.Widget.FrameLayout decor;
		readonly Android.Widget.FrameLayout content;
		public Window(Context context)
		{
			Context = context;
			decor = new Android.Widget.FrameLayout(context);
			content = new Android.Widget.FrameLayout(context) { Id = IdAndroidContent };
			decor.AddView(content, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			// The decor counts as attached from construction, while on Android views attach only
			// once the window is added to the window manager.
			decor.DispatchAttached(true);
		}
		/// <summary>Takes the window's views off the screen (OnDetachedFromWindow runs), as when its activity is destroyed.</summary>
		public void Detach() => decor.DispatchAttached(false);
		public Context Context { get; }
		public View DecorView => decor;
		public ViewGroup ContentFrame => content;
		public View CurrentFocus => decor.FindFocus();
		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
		public IWindowManager WindowManager => WindowManagerStandIn.Instance;
		public Color StatusBarColor { get; private set; }
		public Color NavigationBarColor { get; private set; }
		public Drawable BackgroundDrawable { get; private set; }
		public readonly HashSet<WindowFeatures> Features = new HashSet<WindowFeatures>();
		public View FindViewById(int id) => decor.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => decor.FindViewById<T>(id);
		public void SetContentView(View view) { content.RemoveAllViews(); content.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)); }
		public void SetContentView(View view, ViewGroup.LayoutParams p) { content.RemoveAllViews(); content.AddView(view, p); }
		public void SetContentView(int layoutResID) { content.RemoveAllViews(); LayoutInflater.From(Context).Inflate(layoutResID, content, true); }
		public void AddContentView(View view, ViewGroup.LayoutParams p) => content.AddView(view, p);
		public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
		public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
		public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
		public void SetSoftInputMode(SoftInput mode) => Attributes.SoftInputMode = mode;
		public void SetLayout(int width, int height) { Attributes.Width = width; Attributes.Height = height; }
		public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
		public void SetDimAmount(float amount) => Attributes.DimAmount = amount;
		public void SetStatusBarColor(Color color) => StatusBarColor = color;
		public void SetNavigationBarColor(Color color) => NavigationBarColor = color;
		public void SetBackgroundDrawable(Drawable d) => BackgroundDrawable = d;
		/// <summary>
		/// The resource id is ignored and BackgroundDrawable is left as it is, unlike Android,
		/// which sets that drawable as the window background.
		/// </summary>
		public void SetBackgroundDrawableResource(int resId) { }
		public void SetWindowAnimations(int resId) => Attributes.WindowAnimations = resId;
		/// <summary>
		/// This returns whether the feature was newly added. Android also throws once content has
		/// been set, which this stub never checks.
		/// </summary>
		public bool RequestFeature(WindowFeatures featureId) => Features.Add(featureId);
		public void SetType(WindowManagerTypes type) => Attributes.Type = type;
		public void SetFormat(Android.Graphics.Format format) => Attributes.Format = format;
		public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
		public bool IsActive { get; set; }
	}
}
