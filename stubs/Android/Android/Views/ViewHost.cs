// The host's side of the screen (not an Android API): the top window (the newest dialog, popup or menu shown over the activity),
// a plain layout pass at the screen's size, finding views by id name or shown text, tap, long press, type, press keys and print
// the visible tree, as the device's screen and keys would drive the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
	public static class ViewHost
	{
		/// <summary>The id number of an id name from the app's Resource designer (0 when unknown).</summary>
		public static int IdOf(string idName) => Application.Context.Resources.GetIdentifier(idName, "id", null);

		/// <summary>The id name of a view's id, or null.</summary>
		public static string IdName(View v)
		{
			if (v.Id == View.NoId) return null;
			if (v.Id == Window.IdAndroidContent) return "android:content";
			try { return Application.Context.Resources.GetResourceEntryName(v.Id); } catch (Android.Content.Res.Resources.NotFoundException) { return "0x" + v.Id.ToString("x"); }
		}

		/// <summary>The activity's view with the id name, seen or not (to read its state).</summary>
		public static View Find(Activity activity, string idName) => activity.Window.DecorView.FindViewById(IdOf(idName));
		/// <summary>The first view of the window with the id name that a user sees (see Seen).</summary>
		public static View Find(View window, string idName) => Shown(window).FirstOrDefault(v => v.Id == IdOf(idName));

		/// <summary>The shown view whose text (or content description) is the given text, else the first that contains it.</summary>
		public static View FindText(View window, string text)
		{
			var shown = Shown(window).ToList();
			string Of(View v) => v is Android.Webkit.WebView ? null : (v as TextView)?.Text is string t && t.Length > 0 ? t : v.ContentDescription;
			return shown.Where(v => Of(v) == text).OrderBy(Covered).FirstOrDefault()
				?? shown.Where(v => Of(v)?.Contains(text, StringComparison.OrdinalIgnoreCase) == true).OrderBy(Covered).FirstOrDefault();
		}

		/// <summary>Whether a view drawn later (a later sibling of the view or of a parent) lies over the view's centre, as an overlay does; a plain view
		/// that is not clickable (such as the dimmer) takes no touches, so as on Android it lets them through to the views below.</summary>
		static bool Covered(View view)
		{
			var loc = new int[2];
			view.GetLocationInWindow(loc);
			float x = loc[0] + view.Width / 2f, y = loc[1] + view.Height / 2f;
			for (var v = view; v.Parent is ViewGroup g; v = g)
				for (int i = g.IndexOfChild(v) + 1; i < g.ChildCount; i++)
				{
					var s = g.GetChildAt(i);
					s.GetLocationInWindow(loc);
					if (s.Visibility == ViewStates.Visible && (s is ViewGroup || s.Clickable || s.LongClickable) && x >= loc[0] && y >= loc[1] && x < loc[0] + s.Width && y < loc[1] + s.Height) return true;
				}
			return false;
		}

		/// <summary>The shown view of the named class nearest to the view (in the row or group that holds it), such as the switch beside a label.</summary>
		public static View FindBeside(View view, string className)
		{
			var type = LayoutInflater.FindViewType(className);
			for (var g = view.Parent as ViewGroup; g != null && type != null; g = g.Parent as ViewGroup)
				if (Shown(g).FirstOrDefault(v => v != view && type.IsInstanceOfType(v)) is View found) return found;
			return null;
		}

		/// <summary>Whether a user sees the view: it and each parent visible and not transparent (alpha 0), and some of it on the screen and
		/// inside each parent, where their translations moved them (content a scrolling parent or pager holds counts: the user scrolls or swipes to it).</summary>
		public static bool Seen(View view)
		{
			var chain = new List<View>();
			for (var v = view; v != null; v = v.Parent as View) chain.Insert(0, v);
			float x = 0, y = 0, l = 0, t = 0, r = Display.Width, b = Display.Height;
			foreach (var v in chain)
			{
				if (v.Visibility != ViewStates.Visible || v.Alpha <= 0) return false;
				x += v.Left + v.TranslationX; y += v.Top + v.TranslationY;
				l = Math.Max(l, x); t = Math.Max(t, y); r = Math.Min(r, x + v.Width); b = Math.Min(b, y + v.Height);
				if (l >= r || t >= b) return false;
				if (v is Android.Widget.ScrollView || v is HorizontalScrollView || v is AbsListView || v is Android.Support.V7.Widget.RecyclerView || v is Android.Support.V4.View.ViewPager)
					(l, t, r, b) = (float.MinValue, float.MinValue, float.MaxValue, float.MaxValue);
				x -= v.ScrollX; y -= v.ScrollY;
			}
			return true;
		}

		/// <summary>The views of a window a user sees (see Seen), parents first.</summary>
		public static IEnumerable<View> Shown(View root)
		{
			if (!Seen(root)) yield break;
			yield return root;
			if (root is ViewGroup g && !(root is Android.Webkit.WebView))
				for (int i = 0; i < g.ChildCount; i++) foreach (var v in Shown(g.GetChildAt(i))) yield return v;
		}

		static Activity ActivityOf(Context c) { while (!(c is Activity) && c is ContextWrapper w && w.BaseContext != c) c = w.BaseContext; return c as Activity; }

		/// <summary>The windows of the activity's screen, bottom first: its own, then the dialogs, popups and menus shown from it (or from no activity).</summary>
		public static List<View> Windows(Activity activity)
		{
			var wm = WindowManagerStandIn.Instance;
			var list = new List<View>();
			if (activity != null) list.Add(activity.Window.DecorView);
			View[] views; lock (wm.Views) views = wm.Views.ToArray();
			foreach (var v in views)
			{
				var owner = ActivityOf(wm.OwnerOf(v));
				if (v.Visibility == ViewStates.Visible && (owner == null || owner == activity && !owner.IsDestroyed)) list.Add(v);
			}
			return list;
		}

		/// <summary>The window that input goes to: the newest dialog, popup or menu shown over the activity, else the activity's own.</summary>
		public static View TopWindow(Activity activity) => Windows(activity).LastOrDefault();

		/// <summary>Measures and lays out each window of the activity's screen at the screen's size (a window that wraps its content takes what it needs).</summary>
		public static void LayOut(Activity activity)
		{
			View.LayoutPending = false;
			LayingOut = true;
			try
			{
				foreach (var w in Windows(activity))
				{
					int Spec(int? size, int screen) => MeasureSpecFor(size ?? ViewGroup.LayoutParams.MatchParent, screen);
					w.Measure(Spec(w.LayoutParameters?.Width, Display.Width), Spec(w.LayoutParameters?.Height, Display.Height));
					w.Layout(0, 0, w.MeasuredWidth, w.MeasuredHeight);
				}
			}
			finally { LayingOut = false; }
		}
		internal static bool LayingOut;

		/// <summary>A layout request is met on the main loop as Android's next frame meets it: what was posted before runs first, what is
		/// posted after finds the views laid out.</summary>
		internal static void LayOutNext()
		{
			if (Android.OS.Looper.MainLooper is Android.OS.Looper main)
				new Android.OS.Handler(main).Post(() => { if (View.LayoutPending && ActivityThread.Current is Activity a) LayOut(a); });
		}
		static int MeasureSpecFor(int size, int screen) => size >= 0 ? View.MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly)
			: View.MeasureSpec.MakeMeasureSpec(screen, size == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);

		/// <summary>Whether a view asked for layout since the last pass.</summary>
		public static bool LayoutPending => View.LayoutPending;

		/// <summary>A tap: a touch down and up at the view's centre, dispatched from its window (so parents, touch listeners and lists see it; a
		/// parent that is clickable, or the list row, takes a tap on a view that is not). A view no touch reaches (not laid out, or scrolled
		/// out of its parent) gets the click of its nearest clickable ancestor, or the item click of its list row. A view a user doesn't see takes none.</summary>
		public static bool Tap(Activity activity, View view)
		{
			if (!Seen(view)) return false;
			var loc = new int[2];
			view.GetLocationInWindow(loc);
			float x = loc[0] + view.Width / 2f, y = loc[1] + view.Height / 2f;
			if (view.Width > 0 && view.Height > 0 && view.IsShown && Reachable(view, x, y))
			{
				var root = view.RootView;
				long t = Android.OS.SystemClock.UptimeMillis();
				bool Dispatch(MotionEvent e) => root == activity?.Window.DecorView ? activity.DispatchTouchEvent(e) : root.DispatchTouchEvent(e);
				ViewGroup.Aim = view;
				try
				{
					Dispatch(MotionEvent.Obtain(t, t, MotionEventActions.Down, x, y, 0));
					return Dispatch(MotionEvent.Obtain(t, t + 50, MotionEventActions.Up, x, y, 0));
				}
				finally { ViewGroup.Aim = null; }
			}
			for (var v = view; v != null; v = v.Parent as View)
			{
				if (v.HasOnClickListeners || v.Clickable && v.Enabled) return v.PerformClick();
				if (Row(v, out var list, out var row) && row == v) { int p = list.GetPositionForView(row); return list.PerformItemClick(row, p, list.GetItemIdAtPosition(p)); }
			}
			return view.PerformClick();
		}

		/// <summary>Whether the point (in window coordinates) lies inside the view and each of its parents, as a touch must to reach it.</summary>
		static bool Reachable(View view, float x, float y)
		{
			var loc = new int[2];
			for (var v = view; v != null; v = v.Parent as View)
			{
				v.GetLocationInWindow(loc);
				if (x < loc[0] || y < loc[1] || x >= loc[0] + v.Width || y >= loc[1] + v.Height) return false;
			}
			return true;
		}

		/// <summary>A long press: a row of a list view raises the list's item long click (else the row's context menu), any other view (or its
		/// nearest long-clickable parent) PerformLongClick.</summary>
		public static bool LongPress(View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
			{
				if (Row(v, out var list, out var row) && row == v) { int p = list.GetPositionForView(row); return list.PerformItemLongClick(row, p, list.GetItemIdAtPosition(p)) || row.ShowContextMenu(); }
				if (v.LongClickable || v.ContextMenuOwner != null) return v.PerformLongClick();
			}
			return view.PerformLongClick();
		}

		/// <summary>A long press on the link or image of a page shown in the window that shows the text: the WebView's hit test result then
		/// names it, and the view is long-pressed. False when no page shows it.</summary>
		public static bool LongPressPage(View window, string text)
		{
			var page = Shown(window).OfType<Android.Webkit.WebView>().FirstOrDefault(w => w.IsShown && w.Width > 0 && w.HitTest(text));
			if (page == null) return false;
			LongPress(page);
			return true;
		}

		/// <summary>A tap on the button or link, or typing into the field, of a page shown in the window that shows the text (see
		/// WebView.TouchPage); the main loop runs meanwhile. False when no page shows it.</summary>
		public static bool TouchPage(View window, string text, string typed = null)
		{
			foreach (var page in Shown(window).OfType<Android.Webkit.WebView>().Where(w => w.IsShown && w.Width > 0))
			{
				var touched = page.TouchPage(text, typed);
				while (!touched.IsCompleted) if (Android.OS.Looper.Pump() == 0) System.Threading.Thread.Sleep(5);
				if (touched.Result) return true;
			}
			return false;
		}

		/// <summary>Whether the view is (inside) a row of an adapter view (ListView, ExpandableListView ...), whose row is then given.</summary>
		static bool Row(View view, out AdapterView list, out View row)
		{
			row = view; list = null;
			while (row?.Parent is View p && !(p is AdapterView)) row = p;
			list = row?.Parent as AdapterView;
			return list != null;
		}

		/// <summary>Typing into a text view: focus, then the text replaces what it held (text-changed callbacks run).</summary>
		public static void Type(TextView view, string text) { view.RequestFocus(); view.Text = text; if (view is EditText e) e.SetSelection(text.Length); }

		/// <summary>A hardware key press (down, then up) through the activity, as the device delivers it.</summary>
		public static bool Key(Activity activity, Keycode key)
		{
			bool down = activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, key));
			bool up = activity.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, key));
			// Media keys the activity leaves go to the active media session, as Android routes them.
			if (!down && !up && key.ToString().StartsWith("Media") && Android.Media.Session.MediaSession.Current is Android.Media.Session.MediaSession session)
				return session.DispatchMediaButton(key) | session.DispatchMediaButton(key, KeyEventActions.Up);
			return down || up;
		}

		/// <summary>A key press to the top window that takes keys (a dialog, menu or focusable popup: back cancels it), else to the activity.</summary>
		public static bool Key(Activity activity, View window, Keycode key)
		{
			var back = WindowManagerStandIn.Instance.BackOf(window);
			if (window == activity?.Window.DecorView || back == null) return activity != null && Key(activity, key);
			bool down = window.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, key));
			bool up = window.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, key));
			if (!up && key == Keycode.Back) { back(); return true; }
			return down || up;
		}

		/// <summary>The view tree a user sees: one line per view with its class, id name, text and state; WebViews with url and title.</summary>
		public static string Dump(View root)
		{
			var sb = new StringBuilder();
			void Walk(View v, int depth)
			{
				if (!Seen(v)) return;
				sb.Append(' ', depth * 2).Append(v.GetType().Name);
				if (IdName(v) is string id) sb.Append(" #").Append(id);
				if (v is Android.Webkit.WebView w) sb.Append(" url=").Append(w.Url).Append(" title=\"").Append(w.Title).Append('"');
				else if (v is TextView t && t.Text.Length > 0) sb.Append(" \"").Append(t.Text.Replace("\n", "\\n")).Append('"');
				if (v is ICheckable c) sb.Append(c.Checked ? " [x]" : " [ ]");
				if (!v.Enabled) sb.Append(" (disabled)");
				if (v.IsFocused) sb.Append(" (focused)");
				sb.AppendLine();
				if (v is ViewGroup g && !(v is Android.Webkit.WebView)) for (int i = 0; i < g.ChildCount; i++) Walk(g.GetChildAt(i), depth + 1);
			}
			Walk(root, 0);
			return sb.ToString();
		}
	}
}
