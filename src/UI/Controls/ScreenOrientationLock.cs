using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Lanrabex.Browser;

namespace Lanrabex.UI.Controls
{
	/// <summary>
	/// A button shown for a moment when the device is turned, with a lock symbol and a caption
	/// saying what a tap does; tapping it asks for the screen orientation lock to be toggled.
	/// </summary>
	public class ScreenOrientationLock : FrameLayout
	{
		public ScreenOrientationLock(Context context) : this(context, null)
		{
		}

		public ScreenOrientationLock(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Visibility = ViewStates.Gone;
			Inflate(context, Resource.Layout.ScreenOrientationLock, this);
			symbolView = FindViewById<TextView>(Resource.Id.ScreenOrientationLock_Symbol_TextView);
			captionView = FindViewById<TextView>(Resource.Id.ScreenOrientationLock_Caption_TextView);
			Click += (sender, e) => ToggleOrientationLock?.Invoke(this, new ToggleOrientationLockEventArgs());
		}

		readonly TextView symbolView, captionView;

		public event EventHandler<ToggleOrientationLockEventArgs> ToggleOrientationLock;

		/// <summary>
		/// Shows the button for three seconds.
		/// </summary>
		public void Show()
		{
			// Locked, a tap unlocks (open lock); unlocked, a tap locks.
			bool locked = AppSettings.Instance.LockOrientation;
			symbolView.Typeface = Dependency.Resolve<GlobalResources>().Fonts.MaterialIcons;
			symbolView.Text = locked ? "\uE898" : "\uE897";
			captionView.Text = locked ? AppResources.MainView_OrientationOverlay_Unlock : AppResources.MainView_OrientationOverlay_Lock;
			Visibility = ViewStates.Visible;
			PostDelayed(() => Visibility = ViewStates.Gone, 3000);
		}

		public class ToggleOrientationLockEventArgs : EventArgs
		{
		}
	}
}
