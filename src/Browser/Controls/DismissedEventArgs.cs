using System;
using Android.Views;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// Raised when a view shown full screen is dismissed; View is the dismissed view.
	/// </summary>
	public class FullScreenViewDismissedEventArgs : EventArgs
	{
		public FullScreenViewDismissedEventArgs(View view)
		{
			View = view;
		}

		public View View { get; }
	}

	/// <summary>
	/// Raised when a full-screen dialog is dismissed.
	/// </summary>
	public class FullScreenDialogDismissedEventArgs : EventArgs
	{
	}
}
