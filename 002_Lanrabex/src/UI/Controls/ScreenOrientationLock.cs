using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lanrabex.UI.Controls
{
	/// <summary>
	/// A button shown for a moment when the device is turned; tapping it asks for the screen
	/// orientation lock to be toggled.
	/// </summary>
	public class ScreenOrientationLock : FrameLayout
	{
		public ScreenOrientationLock(Context context) : this(context, null)
		{
		}

		public ScreenOrientationLock(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Visibility = ViewStates.Gone;
			Click += (sender, e) => ToggleOrientationLock?.Invoke(this, new ToggleOrientationLockEventArgs());
		}

		public event EventHandler<ToggleOrientationLockEventArgs> ToggleOrientationLock;

		/// <summary>
		/// Shows the button for three seconds.
		/// </summary>
		public void Show()
		{
			Visibility = ViewStates.Visible;
			PostDelayed(() => Visibility = ViewStates.Gone, 3000);
		}

		public class ToggleOrientationLockEventArgs : EventArgs
		{
		}
	}
}
