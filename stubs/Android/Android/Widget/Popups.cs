// Stand-in for Android.Widget Toast, PopupWindow, ListPopupWindow, PopupMenu and MediaController: each keeps what it was
// given and whether it is showing; a shown popup is a window of the window manager (Toast.Shown lists every toast shown).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// Toast.Cancel has an empty body in this stub, so a cancelled toast's text stays in Shown,
	/// unlike Android, where cancel hides the toast or stops it from showing.
	/// </summary>
	public enum ToastLength { Short = 0, Long = 1 }
	public class Toast : Java.Lang.Object
	{
		/// <summary>The text of every toast shown, in order.</summary>
		public static readonly List<string> Shown = new List<string>();
		public Toast(Context context) { Context = context; }
		public Context Context { get; }
		public string Text { get; private set; }
		public ToastLength Duration { get; set; }
		public View View { get; set; }
		public GravityFlags Gravity { get; private set; }
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
		public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
		public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);
		public void SetText(string s) => Text = s;
		/// <summary>
		/// The offsets are ignored in this stub and only the gravity is kept, unlike Android, which
		/// also stores the x and y offsets.
		/// </summary>
		public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;
		public void Show() { lock (Shown) Shown.Add(Text ?? (View as TextView)?.Text ?? ""); }
		public void Cancel() { }
	}

	public class PopupWindow : Java.Lang.Object
	{
		public PopupWindow() { }
		public PopupWindow(Context context) { Context = context; }
		Context Context { get; }
		public PopupWindow(View contentView) { ContentView = contentView; }
		public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }
		public PopupWindow(View contentView, int width, int height, bool focusable) { ContentView = contentView; Width = width; Height = height; Focusable = focusable; }
		/// <summary>
		/// Both arguments are ignored in this stub, so Context stays null, unlike Android, which
		/// builds the popup with the given context.
		/// </summary>
		public PopupWindow(Context context, IAttributeSet attrs) { }
		public class DismissEventArgs : EventArgs { }
		public interface IOnDismissListener { void OnDismiss(); }
		public event EventHandler DismissEvent;
		IOnDismissListener dismissListener;
		public virtual void SetOnDismissListener(IOnDismissListener l) => dismissListener = l;
		public virtual View ContentView { get; set; }
		public virtual int Width { get; set; }
		public virtual int Height { get; set; }
		public virtual bool Focusable { get; set; }
		public virtual bool Touchable { get; set; } = true;
		public virtual bool OutsideTouchable { get; set; }
		public virtual int AnimationStyle { get; set; }
		public virtual float Elevation { get; set; }
		public virtual Drawable BackgroundDrawable { get; set; }
		public virtual void SetBackgroundDrawable(Drawable d) => BackgroundDrawable = d;
		public virtual SoftInput SoftInputMode { get; set; }
		public virtual int InputMethodMode { get; set; }
		public bool IsShowing { get; private set; }
		public View Anchor { get; private set; }
		public virtual void ShowAsDropDown(View anchor) => ShowAsDropDown(anchor, 0, 0);
		/// <summary>
		/// The offsets are ignored in this stub, unlike Android, which shifts the drop-down by
		/// them.
		/// </summary>
		public virtual void ShowAsDropDown(View anchor, int xoff, int yoff) => Show(anchor);
		public virtual void ShowAsDropDown(View anchor, int xoff, int yoff, GravityFlags gravity) => Show(anchor);
		public virtual void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Show(parent);
		void Show(View anchor)
		{
			if (IsShowing) return;
			Anchor = anchor; IsShowing = true;
			if (ContentView != null) WindowManagerStandIn.Instance.AddWindow(ContentView, new WindowManagerLayoutParams(Width, Height), anchor?.Context ?? Context, Focusable ? Dismiss : (Action)null);
		}
		public virtual void Update() { }
		public virtual void Update(int width, int height) { Width = width; Height = height; }
		public virtual void Update(View anchor, int width, int height) { Width = width; Height = height; }
		/// <summary>
		/// Only the size is stored in this stub, and a showing window is neither moved nor resized,
		/// unlike Android, which updates the popup on screen.
		/// </summary>
		public virtual void Update(int x, int y, int width, int height) { Width = width; Height = height; }
		public virtual void Dismiss()
		{
			if (!IsShowing) return;
			IsShowing = false;
			if (ContentView != null) WindowManagerStandIn.Instance.RemoveView(ContentView);
			dismissListener?.OnDismiss(); DismissEvent?.Invoke(this, EventArgs.Empty);
		}
	}

	public class ListPopupWindow : Java.Lang.Object
	{
		readonly Context context;
		public ListPopupWindow(Context context) { this.context = context; }
		public ListPopupWindow(Context context, IAttributeSet attrs) : this(context) { }
		public virtual IListAdapter Adapter { get; private set; }
		public virtual void SetAdapter(IListAdapter adapter) => Adapter = adapter;
		public virtual View AnchorView { get; set; }
		public virtual int Width { get; set; }
		public virtual int Height { get; set; }
		public virtual int HorizontalOffset { get; set; }
		public virtual int VerticalOffset { get; set; }
		public virtual bool Modal { get; set; }
		public virtual void SetModal(bool modal) => Modal = modal;
		public virtual void SetContentWidth(int width) => Width = width;
		/// <summary>
		/// Both setters have empty bodies in this stub, unlike Android, which applies the
		/// background and the drop-down gravity.
		/// </summary>
		public virtual void SetBackgroundDrawable(Drawable d) { }
		public virtual void SetDropDownGravity(GravityFlags g) { }
		public virtual ListView ListView { get; private set; }
		public bool IsShowing { get; private set; }
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
		public event EventHandler DismissEvent;
		public virtual void Show()
		{
			if (IsShowing) return;
			IsShowing = true;
			ListView = new ListView(context);
			ListView.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
			ListView.Adapter = Adapter;
			WindowManagerStandIn.Instance.AddWindow(ListView, new WindowManagerLayoutParams(Width == 0 ? ViewGroup.LayoutParams.WrapContent : Width, ViewGroup.LayoutParams.WrapContent), AnchorView?.Context ?? context, Dismiss);
		}
		public virtual void Dismiss() { if (!IsShowing) return; IsShowing = false; WindowManagerStandIn.Instance.RemoveView(ListView); DismissEvent?.Invoke(this, EventArgs.Empty); }
		public virtual bool PerformItemClick(int position) => ListView?.PerformItemClick(ListView.GetChildAt(position), position, Adapter.GetItemId(position)) ?? false;
	}

	public class PopupMenu : Java.Lang.Object
	{
		readonly MenuStandIn menu;
		View window;
		public PopupMenu(Context context, View anchor) { menu = new MenuStandIn(context); menu.ItemSelected = i => { if (MenuItemClick == null) return false; var a = new MenuItemClickEventArgs(true, i); MenuItemClick(this, a); return a.Handled; }; }
		public class MenuItemClickEventArgs : EventArgs { public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; } public bool Handled { get; set; } public IMenuItem Item { get; } }
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public event EventHandler DismissEvent;
		public IMenu Menu => menu;
		public MenuInflater MenuInflater => new MenuInflater(menu.Context);
		/// <summary>
		/// The resource is ignored in this stub, so the menu stays as built, unlike Android, which
		/// inflates the menu resource's items into Menu.
		/// </summary>
		public void Inflate(int menuRes) { }
		public bool IsShowing { get; private set; }
		/// <summary>Shows the menu's items in a window of its own over the activity.</summary>
		public void Show()
		{
			if (IsShowing) return;
			IsShowing = true;
			window = menu.CreateView(Dismiss);
			WindowManagerStandIn.Instance.AddWindow(window, new WindowManagerLayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent), menu.Context, Dismiss);
		}
		public void Dismiss() { if (!IsShowing) return; IsShowing = false; WindowManagerStandIn.Instance.RemoveView(window); DismissEvent?.Invoke(this, EventArgs.Empty); }
	}

	public class MediaController : FrameLayout
	{
		protected MediaController(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public interface IMediaPlayerControl
		{
			bool CanPause(); bool CanSeekBackward(); bool CanSeekForward(); void Pause(); void SeekTo(int pos); void Start();
			int AudioSessionId { get; } int BufferPercentage { get; } int CurrentPosition { get; } int Duration { get; } bool IsPlaying { get; }
		}
		public MediaController(Context context) : base(context) { }
		public MediaController(Context context, bool useFastForward) : base(context) { }
		public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public IMediaPlayerControl Player { get; private set; }
		public View AnchorView { get; private set; }
		public bool IsShowing { get; private set; }
		public virtual void SetMediaPlayer(IMediaPlayerControl player) => Player = player;
		public virtual void SetAnchorView(View view) => AnchorView = view;
		public virtual void Show() => IsShowing = true;
		/// <summary>
		/// The timeout is ignored in this stub, so the controller stays shown until Hide, unlike
		/// Android, which hides it after that many milliseconds.
		/// </summary>
		public virtual void Show(int timeout) => IsShowing = true;
		public virtual void Hide() => IsShowing = false;
		public virtual void SetPrevNextListeners(IOnClickListener next, IOnClickListener prev) { }
	}

	public class VideoView : View
	{
		protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public VideoView(Context context) : base(context) { }
		public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Android.Net.Uri VideoUri { get; private set; }
		public void SetVideoURI(Android.Net.Uri uri) => VideoUri = uri;
		/// <summary>
		/// The path is ignored in this stub and VideoUri is unchanged, unlike Android, which plays
		/// from the given path.
		/// </summary>
		public void SetVideoPath(string path) { }
		public void SetMediaController(MediaController c) { }
		public bool IsPlaying { get; private set; }
		public void Start() => IsPlaying = true;
		public void Pause() => IsPlaying = false;
		public void StopPlayback() => IsPlaying = false;
	}
}
