// The host's side of the screen (not an Android API): find views by id name, tap, type, press keys and print the visible tree,
// as the device's screen and keys would drive the app.
using System;
using System.Text;
using Android.App;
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

		public static View Find(Activity activity, string idName) => activity.Window.DecorView.FindViewById(IdOf(idName));

		/// <summary>A tap: a touch down and up at the view's centre, dispatched from the window (so parents and touch listeners see it);
		/// a view no touch reaches (not laid out) gets PerformClick.</summary>
		public static bool Tap(Activity activity, View view)
		{
			var loc = new int[2];
			view.GetLocationInWindow(loc);
			if (view.Width > 0 && view.Height > 0 && view.IsShown)
			{
				long t = Android.OS.SystemClock.UptimeMillis();
				float x = loc[0] + view.Width / 2f, y = loc[1] + view.Height / 2f;
				activity.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, x, y, 0));
				return activity.DispatchTouchEvent(MotionEvent.Obtain(t, t + 50, MotionEventActions.Up, x, y, 0));
			}
			if (!view.HasOnClickListeners && Row(view, out var list, out var row)) { int p = list.GetPositionForView(row); return list.PerformItemClick(row, p, list.GetItemIdAtPosition(p)); }
			return view.PerformClick();
		}

		/// <summary>A long press: a row of a list view raises the list's item long click (else the row's context menu), any other view PerformLongClick.</summary>
		public static bool LongPress(View view)
		{
			if (Row(view, out var list, out var row)) { int p = list.GetPositionForView(row); return list.PerformItemLongClick(row, p, list.GetItemIdAtPosition(p)) || row.ShowContextMenu(); }
			return view.PerformLongClick();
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
			return down || up;
		}

		/// <summary>The visible view tree: one line per view with its class, id name, text and state; WebViews with url and title.</summary>
		public static string Dump(View root)
		{
			var sb = new StringBuilder();
			void Walk(View v, int depth)
			{
				if (v.Visibility != ViewStates.Visible) return;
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
