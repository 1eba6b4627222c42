using System;
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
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

		/// <summary>When false the pager takes no swipes: its pages get every touch.</summary>
		public bool SwipeSwitchesTabs { get; set; } = true;

		float downX, downY;

		/// <summary>A horizontal drag longer than the touch slop is the pager's (when it switches tabs by swiping).</summary>
		bool IsHorizontalSwipe(MotionEvent e)
		{
			float dx = Math.Abs(e.GetX() - downX), dy = Math.Abs(e.GetY() - downY);
			return dx > ViewConfiguration.Get(Context).ScaledTouchSlop && dx > dy;
		}

		public override bool OnInterceptTouchEvent(MotionEvent e)
		{
			if (!SwipeSwitchesTabs)
				return false;
			if (e.ActionMasked == MotionEventActions.Down)
			{
				downX = e.GetX();
				downY = e.GetY();
			}
			else if (IsHorizontalSwipe(e))
				return true;
			return base.OnInterceptTouchEvent(e);
		}

		/// <summary>A swipe past the first page (to the right) or the last page (to the left) is a swipe out.</summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (!SwipeSwitchesTabs)
				return false;
			if (e.ActionMasked == MotionEventActions.Down)
			{
				downX = e.GetX();
				downY = e.GetY();
			}
			else if (e.ActionMasked == MotionEventActions.Up && IsHorizontalSwipe(e))
			{
				bool toTheRight = e.GetX() > downX;
				if (toTheRight && CurrentItem <= 0)
					OnSwipeOut(SwipeDirection.Right);
				else if (!toTheRight && CurrentItem >= (Adapter?.Count ?? 0) - 1)
					OnSwipeOut(SwipeDirection.Left);
			}
			base.OnTouchEvent(e);
			return true;
		}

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
