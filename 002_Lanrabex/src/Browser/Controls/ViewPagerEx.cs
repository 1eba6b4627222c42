using System;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// A view pager that can be kept from switching pages by swiping, and that tells when the
	/// user swipes past its first or last page.
	/// </summary>
	public class ViewPagerEx : ViewPager
	{
		public ViewPagerEx(Context context) : base(context)
		{
		}

		public ViewPagerEx(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public bool SwipeSwitchesTabs { get; set; } = true;

		public event EventHandler<SwipeOutEventArgs> SwipeOut;

		protected void OnSwipeOut(SwipeDirection swipeDirection)
		{
			SwipeOut?.Invoke(this, new SwipeOutEventArgs(swipeDirection));
		}

		public class SwipeOutEventArgs : EventArgs
		{
			public SwipeOutEventArgs(SwipeDirection swipeDirection)
			{
				SwipeDirection = swipeDirection;
			}

			public SwipeDirection SwipeDirection { get; }
		}
	}
}
