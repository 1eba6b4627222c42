// Stand-in for Android.Views menus (IMenu, IMenuItem, IContextMenu, ISubMenu, ActionMode): plain item lists that keep what is set.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
	/// <summary>
	/// Menu items and menus that keep every value set on them, with items held in order. A tap
	/// through PerformClick runs the item's own listener, then its MenuItemClick handlers, then the
	/// menu's ItemSelected. A submenu forwards ItemSelected to its parent menu, and an ActionMode
	/// sends it to its callback's OnActionItemClicked.
	/// </summary>
	[Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }
	public enum ActionModeType { Primary = 0, Floating = 1 }
	public static class Menu { public const int None = 0, First = 1, CategoryContainer = 65536, CategorySystem = 131072, CategorySecondary = 196608, CategoryAlternative = 262144; }
	public interface IMenuItemOnMenuItemClickListener { bool OnMenuItemClick(IMenuItem item); }
	public interface IContextMenuContextMenuInfo { }
	public class MenuItemOnMenuItemClickEventArgs : EventArgs { public MenuItemOnMenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; } public bool Handled { get; set; } public IMenuItem Item { get; } }

	public interface IMenuItem
	{
		int ItemId { get; }
		int GroupId { get; }
		int Order { get; }
		string Title { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		bool IsVisible { get; }
		bool IsEnabled { get; }
		bool IsChecked { get; }
		bool IsCheckable { get; }
		Drawable Icon { get; }
		Intent Intent { get; }
		ISubMenu SubMenu { get; }
		bool HasSubMenu { get; }
		View ActionView { get; }
		IContextMenuContextMenuInfo MenuInfo { get; }
		IMenuItem SetTitle(string title);
		IMenuItem SetTitle(int resId);
		IMenuItem SetTitle(Java.Lang.ICharSequence title);
		IMenuItem SetVisible(bool visible);
		IMenuItem SetEnabled(bool enabled);
		IMenuItem SetChecked(bool isChecked);
		IMenuItem SetCheckable(bool checkable);
		IMenuItem SetIcon(int iconRes);
		IMenuItem SetIcon(Drawable icon);
		IMenuItem SetIntent(Intent intent);
		IMenuItem SetActionView(View view);
		IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
		void SetShowAsAction(ShowAsAction actionEnum);
		IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener listener);
	}
	public interface IMenu
	{
		int Size();
		IMenuItem GetItem(int index);
		IMenuItem FindItem(int id);
		IMenuItem Add(string title);
		IMenuItem Add(Java.Lang.ICharSequence title);
		IMenuItem Add(int titleRes);
		IMenuItem Add(int groupId, int itemId, int order, string title);
		IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
		IMenuItem Add(int groupId, int itemId, int order, int titleRes);
		ISubMenu AddSubMenu(string title);
		ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
		void RemoveItem(int id);
		void RemoveGroup(int groupId);
		void Clear();
		void Close();
		bool HasVisibleItems { get; }
		void SetGroupVisible(int group, bool visible);
		void SetGroupEnabled(int group, bool enabled);
		void SetGroupCheckable(int group, bool checkable, bool exclusive);
		bool PerformIdentifierAction(int id, int flags);
	}
	public interface ISubMenu : IMenu { IMenuItem Item { get; } ISubMenu SetHeaderTitle(string title); ISubMenu SetIcon(int iconRes); }
	public interface IContextMenu : IMenu
	{
		IContextMenu SetHeaderTitle(string title);
		IContextMenu SetHeaderTitle(int titleRes);
		IContextMenu SetHeaderTitle(Java.Lang.ICharSequence title);
		IContextMenu SetHeaderIcon(int iconRes);
		IContextMenu SetHeaderIcon(Drawable icon);
		IContextMenu SetHeaderView(View view);
		void ClearHeader();
		string HeaderTitle { get; }
	}

	/// <summary>A menu item that keeps what is set on it; <see cref="PerformClick"/> does what a tap on it does.</summary>
	public class MenuItemStandIn : Java.Lang.Object, IMenuItem
	{
		readonly MenuStandIn menu;
		IMenuItemOnMenuItemClickListener listener;
		internal MenuItemStandIn(MenuStandIn menu, int groupId, int itemId, int order, string title) { this.menu = menu; GroupId = groupId; ItemId = itemId; Order = order; Title = title; }
		public int ItemId { get; }
		public int GroupId { get; }
		public int Order { get; }
		public string Title { get; private set; }
		public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String(Title);
		public bool IsVisible { get; private set; } = true;
		public bool IsEnabled { get; private set; } = true;
		public bool IsChecked { get; private set; }
		public bool IsCheckable { get; private set; }
		public Drawable Icon { get; private set; }
		public int IconResource { get; private set; }
		public Intent Intent { get; private set; }
		public ISubMenu SubMenu { get; internal set; }
		public bool HasSubMenu => SubMenu != null;
		public View ActionView { get; private set; }
		public IContextMenuContextMenuInfo MenuInfo => null;
		public ShowAsAction ShowAsAction { get; private set; }
		public IMenuItem SetTitle(string title) { Title = title; return this; }
		public IMenuItem SetTitle(int resId) { Title = menu.Context?.Resources?.GetString(resId); return this; }
		public IMenuItem SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
		public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
		public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
		public IMenuItem SetChecked(bool isChecked) { IsChecked = isChecked; return this; }
		public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
		/// <summary>
		/// Android loads the drawable for this id and Icon then returns it. In this stub Icon keeps
		/// its old value, and only IconResource records the id.
		/// </summary>
		public IMenuItem SetIcon(int iconRes) { IconResource = iconRes; return this; }
		public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
		public IMenuItem SetIntent(Intent intent) { Intent = intent; return this; }
		public IMenuItem SetActionView(View view) { ActionView = view; return this; }
		public IMenuItem SetShowAsActionFlags(ShowAsAction a) { ShowAsAction = a; return this; }
		public void SetShowAsAction(ShowAsAction a) => ShowAsAction = a;
		public IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener l) { listener = l; return this; }
		public event EventHandler<MenuItemOnMenuItemClickEventArgs> MenuItemClick;
		/// <summary>Taps the item: its own listener first, then the menu's owner (e.g. the activity's OnContextItemSelected).</summary>
		public bool PerformClick()
		{
			if (!IsEnabled) return false;
			if (listener != null && listener.OnMenuItemClick(this)) return true;
			if (MenuItemClick != null) { var a = new MenuItemOnMenuItemClickEventArgs(true, this); MenuItemClick(this, a); if (a.Handled) return true; }
			// Android starts the item's Intent when nothing else handled the tap. In this stub,
			// SetIntent only stores the intent and nothing starts it.
			return menu.ItemSelected?.Invoke(this) ?? false;
		}
		public override string ToString() => Title;
	}

	/// <summary>A menu that keeps its items in order; the host shows them and taps one through <see cref="MenuItemStandIn.PerformClick"/>.</summary>
	public class MenuStandIn : Java.Lang.Object, IContextMenu, ISubMenu
	{
		public readonly List<MenuItemStandIn> Items = new List<MenuItemStandIn>();
		public MenuStandIn(Context context) { Context = context; }
		public Context Context { get; }
		/// <summary>Called when an item is tapped and its own listener did not handle it.</summary>
		public Func<IMenuItem, bool> ItemSelected { get; set; }
		public bool IsClosed { get; private set; }
		public string HeaderTitle { get; private set; }
		public IMenuItem Item { get; internal set; }
		public int Size() => Items.Count;
		public IMenuItem GetItem(int index) => Items[index];
		public IMenuItem FindItem(int id) { foreach (var i in Items) { if (i.ItemId == id) return i; if (i.SubMenu?.FindItem(id) is IMenuItem s) return s; } return null; }
		public IMenuItem Add(string title) => Add(0, 0, 0, title);
		public IMenuItem Add(Java.Lang.ICharSequence title) => Add(0, 0, 0, title?.ToString());
		public IMenuItem Add(int titleRes) => Add(0, 0, 0, Context?.Resources?.GetString(titleRes));
		public IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title) => Add(groupId, itemId, order, title?.ToString());
		public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(groupId, itemId, order, Context?.Resources?.GetString(titleRes));
		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			var item = new MenuItemStandIn(this, groupId, itemId, order, title);
			int i = Items.FindLastIndex(x => x.Order <= order);
			Items.Insert(i + 1, item);
			return item;
		}
		public ISubMenu AddSubMenu(string title) => AddSubMenu(0, 0, 0, title);
		public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
		{
			var item = (MenuItemStandIn)Add(groupId, itemId, order, title);
			var sub = new MenuStandIn(Context) { Item = item, ItemSelected = i => ItemSelected?.Invoke(i) ?? false };
			item.SubMenu = sub;
			return sub;
		}
		public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
		public void RemoveGroup(int groupId) => Items.RemoveAll(i => i.GroupId == groupId);
		public void Clear() => Items.Clear();
		public void Close() { IsClosed = true; Closed?.Invoke(this, EventArgs.Empty); }
		public event EventHandler Closed;
		public bool HasVisibleItems => Items.Exists(i => i.IsVisible);
		public void SetGroupVisible(int group, bool visible) { foreach (var i in Items) if (i.GroupId == group) i.SetVisible(visible); }
		public void SetGroupEnabled(int group, bool enabled) { foreach (var i in Items) if (i.GroupId == group) i.SetEnabled(enabled); }
		/// <summary>
		/// Android makes items in an exclusive group uncheck one another when one is checked. This
		/// stub ignores exclusive, so SetChecked changes only the one item.
		/// </summary>
		public void SetGroupCheckable(int group, bool checkable, bool exclusive) { foreach (var i in Items) if (i.GroupId == group) i.SetCheckable(checkable); }
		public bool PerformIdentifierAction(int id, int flags) => (FindItem(id) as MenuItemStandIn)?.PerformClick() ?? false;
		public IContextMenu SetHeaderTitle(string title) { HeaderTitle = title; return this; }
		ISubMenu ISubMenu.SetHeaderTitle(string title) { HeaderTitle = title; return this; }
		public ISubMenu SetIcon(int iconRes) { (Item as MenuItemStandIn)?.SetIcon(iconRes); return this; }
		public IContextMenu SetHeaderTitle(int titleRes) => SetHeaderTitle(Context?.Resources?.GetString(titleRes));
		public IContextMenu SetHeaderTitle(Java.Lang.ICharSequence title) => SetHeaderTitle(title?.ToString());
		/// <summary>
		/// Android keeps the header icon and header view and shows them in the header. This stub
		/// drops these arguments and keeps only the title.
		/// </summary>
		public IContextMenu SetHeaderIcon(int iconRes) => this;
		public IContextMenu SetHeaderIcon(Drawable icon) => this;
		public IContextMenu SetHeaderView(View view) => this;
		public void ClearHeader() => HeaderTitle = null;

		/// <summary>The menu as its window shows it: the header, then a row per visible item; a tap on a row taps the item, then the menu closes.</summary>
		public View CreateView(Action close)
		{
			var list = new Android.Widget.LinearLayout(Context) { Orientation = Android.Widget.Orientation.Vertical };
			if (HeaderTitle != null) list.AddView(new Android.Widget.TextView(Context) { Text = HeaderTitle });
			foreach (var item in Items.ToArray())
			{
				if (!item.IsVisible) continue;
				var row = new Android.Widget.TextView(Context) { Text = item.Title, Clickable = true, Enabled = item.IsEnabled };
				row.Click += (s, e) => { item.PerformClick(); close(); };
				list.AddView(row);
			}
			return list;
		}
	}
	public class ContextMenuStandIn : MenuStandIn { public ContextMenuStandIn(Context context) : base(context) { } }

	public class ActionMode : Java.Lang.Object
	{
		public interface ICallback
		{
			bool OnCreateActionMode(ActionMode mode, IMenu menu);
			bool OnPrepareActionMode(ActionMode mode, IMenu menu);
			bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			void OnDestroyActionMode(ActionMode mode);
		}
		public abstract class Callback2 : Java.Lang.Object, ICallback
		{
			public abstract bool OnCreateActionMode(ActionMode mode, IMenu menu);
			public abstract bool OnPrepareActionMode(ActionMode mode, IMenu menu);
			public abstract bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			public abstract void OnDestroyActionMode(ActionMode mode);
			public virtual void OnGetContentRect(ActionMode mode, View view, Android.Graphics.Rect outRect) { }
		}
		readonly ICallback callback;
		readonly MenuStandIn menu;
		public ActionMode(ICallback callback, Context context)
		{
			this.callback = callback;
			menu = new MenuStandIn(context);
			menu.ItemSelected = i => callback.OnActionItemClicked(this, i);
		}
		public ActionMode() { }
		public virtual IMenu Menu => menu;
		public virtual string Title { get; set; }
		public virtual string Subtitle { get; set; }
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual View CustomView { get; set; }
		public virtual ActionModeType Type { get; set; }
		public bool IsFinished { get; private set; }
		public virtual MenuInflater MenuInflater => new MenuInflater(menu?.Context);
		public virtual void Invalidate() => callback?.OnPrepareActionMode(this, menu);
		public virtual void InvalidateContentRect() { }
		public virtual void Finish() { if (IsFinished) return; IsFinished = true; callback?.OnDestroyActionMode(this); }
		public virtual void SetTitle(string title) => Title = title;
	}

	public class MenuInflater : Java.Lang.Object
	{
		public MenuInflater(Context context) { }
		/// <summary>
		/// Android reads the menu resource and adds its items to the menu. In this stub Inflate
		/// adds nothing.
		/// </summary>
		public virtual void Inflate(int menuRes, IMenu menu) { }
	}
}
