// Stand-in for android.app.Activity's view side: window and content, FindViewById, key/touch dispatch, options and context menus.
using System;
using System.Collections.Generic;
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		Window window;
		readonly HashSet<View> contextMenuViews = new HashSet<View>();
		public virtual Window Window => window ??= new Window(this);
		public virtual IWindowManager WindowManager => WindowManagerStandIn.Instance;
		public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
		public virtual MenuInflater MenuInflater => new MenuInflater(this);
		public virtual View CurrentFocus => Window.CurrentFocus;

		public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
		public virtual void SetContentView(View view) => Window.SetContentView(view);
		public virtual void SetContentView(View view, ViewGroup.LayoutParams p) => Window.SetContentView(view, p);
		public virtual void AddContentView(View view, ViewGroup.LayoutParams p) => Window.AddContentView(view, p);
		public View FindViewById(int id) => Window.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);
		public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

		/// <summary>Key dispatch as Android does it: the focused view first, then the activity's OnKeyDown/OnKeyUp (Back ends in OnBackPressed).</summary>
		public virtual bool DispatchKeyEvent(KeyEvent e)
		{
			OnUserInteraction();
			if (Window.DecorView.DispatchKeyEvent(e)) return true;
			return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : e.Action == KeyEventActions.Up ? OnKeyUp(e.KeyCode, e) : OnKeyMultiple(e.KeyCode, e.RepeatCount, e);
		}
		public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;
		public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back && !e.IsCanceled) { OnBackPressed(); return true; }
			return false;
		}
		public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyMultiple(Keycode keyCode, int repeatCount, KeyEvent e) => false;
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down) OnUserInteraction();
			return Window.DecorView.DispatchTouchEvent(e) || OnTouchEvent(e);
		}
		public virtual bool OnTouchEvent(MotionEvent e) => false;
		public virtual bool DispatchGenericMotionEvent(MotionEvent e) => false;

		// options menu
		/// <summary>The options menu as the activity builds it now (OnCreateOptionsMenu, OnPrepareOptionsMenu), or null when it shows none;
		/// tap an item with MenuItemStandIn.PerformClick (it reaches OnOptionsItemSelected).</summary>
		public MenuStandIn OptionsMenu
		{
			get
			{
				var m = new MenuStandIn(this) { ItemSelected = OnOptionsItemSelected };
				return OnCreateOptionsMenu(m) && OnPrepareOptionsMenu(m) ? m : null;
			}
		}
		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual void OnOptionsMenuClosed(IMenu menu) { }
		public virtual bool OnMenuOpened(int featureId, IMenu menu) => true;

		// context menu
		/// <summary>The context menu open now (by a long press on a registered view or OpenContextMenu), or null.</summary>
		public ContextMenuStandIn OpenedContextMenu { get; private set; }
		public virtual void RegisterForContextMenu(View view) { contextMenuViews.Add(view); view.LongClickable = true; view.ContextMenuOwner = this; }
		public virtual void UnregisterForContextMenu(View view) { contextMenuViews.Remove(view); view.ContextMenuOwner = null; }
		public virtual void OpenContextMenu(View view) => view.ShowContextMenu();
		public virtual void CloseContextMenu()
		{
			var m = OpenedContextMenu; if (m == null) return;
			OpenedContextMenu = null;
			WindowManagerStandIn.Instance.RemoveView(contextMenuWindow);
			OnContextMenuClosed(m);
		}
		View contextMenuWindow;
		/// <summary>Opens the menu in a window of its own over the view's window (a tap on an item, or back, closes it); this activity, which
		/// registered the view, gets the menu's callbacks.</summary>
		internal void ShowContextMenuFor(View view, ContextMenuStandIn menu)
		{
			menu.ItemSelected = item => { var r = OnContextItemSelected(item); CloseContextMenu(); return r; };
			OnCreateContextMenu(menu, view, null);
			if (menu.Size() == 0) return;
			CloseContextMenu();
			OpenedContextMenu = menu;
			contextMenuWindow = menu.CreateView(CloseContextMenu);
			WindowManagerStandIn.Instance.AddWindow(contextMenuWindow, new WindowManagerLayoutParams(), view.Context ?? this, CloseContextMenu);
		}
		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected(IMenuItem item) => false;
		public virtual void OnContextMenuClosed(IMenu menu) { }

		// action modes
		public virtual ActionMode StartActionMode(ActionMode.ICallback callback)
		{
			var mode = new ActionMode(callback, this);
			if (!callback.OnCreateActionMode(mode, mode.Menu)) return null;
			OnActionModeStarted(mode);
			return mode;
		}
		public virtual ActionMode StartActionMode(ActionMode.ICallback callback, ActionModeType type) => StartActionMode(callback);
		public virtual void OnActionModeStarted(ActionMode mode) { }
		public virtual void OnActionModeFinished(ActionMode mode) { }
		public virtual ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback) => null;
	}
}
