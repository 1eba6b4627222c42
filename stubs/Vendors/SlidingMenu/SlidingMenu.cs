// Stand-in for SlidingMenuSharp (the sliding side-menu library): an activity whose content can slide aside to show a
// menu behind it. The menu keeps its views and state, and is in the window while it shows; showing it or the content
// raises Opened or Closed.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SlidingMenuSharp
{
	public enum MenuMode { Left, Right, LeftRight }

	public enum TouchMode { Margin, Fullscreen, None }

	public class PageScrolledEventArgs : EventArgs
	{
		public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
		{
			Position = position;
			PositionOffset = positionOffset;
			PositionOffsetPixels = positionOffsetPixels;
		}

		public int Position { get; }
		public float PositionOffset { get; }
		public int PositionOffsetPixels { get; }
	}

	/// <summary>The content above the menu; PageScrolled tells how far it has slid.</summary>
	public class CustomViewAbove : FrameLayout
	{
		public CustomViewAbove(Context context) : base(context) { }

		public event EventHandler<PageScrolledEventArgs> PageScrolled;

		internal void OnPageScrolled(int offsetPixels) => PageScrolled?.Invoke(this, new PageScrolledEventArgs(0, 0, offsetPixels));
	}

	public class SlidingMenu : FrameLayout
	{
		public SlidingMenu(Context context) : base(context)
		{
			ViewAbove = new CustomViewAbove(context);
			AddView(ViewAbove);
		}

		public CustomViewAbove ViewAbove { get; }
		public View Menu { get; set; }
		public MenuMode Mode { get; set; }
		public TouchMode TouchModeAbove { get; set; }
		public int ShadowWidthRes { get; set; }
		public int ShadowDrawableRes { get; set; }
		public float FadeDegree { get; set; }
		public int BehindOffset { get; set; }
		public int BehindOffsetRes { set => BehindOffset = Context.Resources.GetDimensionPixelSize(value); }
		public bool IsSlidingEnabled { get; set; } = true;
		public bool IsMenuShowing { get; private set; }
		public bool IsSecondaryMenuShowing { get; private set; }

		public event EventHandler Opened;
		public event EventHandler Closed;

		/// <summary>The menu's view is in the activity's window (over the slid-aside content) while the menu shows.</summary>
		void ShowMenuView(bool showing)
		{
			if (Menu == null) return;
			if (showing && Menu.Parent == null && Context is Android.App.Activity activity && activity.Window.DecorView is ViewGroup decor)
				decor.AddView(Menu, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			Menu.Visibility = showing ? ViewStates.Visible : ViewStates.Gone;
		}

		public void ShowMenu(bool animate = true) => Show(true, false);
		public void ShowSecondaryMenu(bool animate = true) => Show(false, true);
		public void ShowContent(bool animate = true) => Show(false, false);

		void Show(bool menu, bool secondaryMenu)
		{
			bool wasShowing = IsMenuShowing || IsSecondaryMenuShowing;
			IsMenuShowing = menu;
			IsSecondaryMenuShowing = secondaryMenu;
			ShowMenuView(menu);
			ViewAbove.OnPageScrolled(menu || secondaryMenu ? Width - BehindOffset : 0);
			if (menu || secondaryMenu)
				Opened?.Invoke(this, EventArgs.Empty);
			else if (wasShowing)
				Closed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace SlidingMenuSharp.App
{
	/// <summary>A fragment activity with a sliding menu: SetBehindContentView gives the menu's view.</summary>
	public class SlidingFragmentActivity : Android.Support.V4.App.FragmentActivity
	{
		SlidingMenu slidingMenu;

		public SlidingMenu SlidingMenu => slidingMenu ??= new SlidingMenu(this);
		public bool RespondsToBackButton { get; set; } = true;

		public void SetBehindContentView(View view) => SlidingMenu.Menu = view;
	}
}
