/*
 * Shows and hides the Android soft keyboard for a view and announces each change through
 * IMessenger as a KeyboardStateChangedMessage. When no view is given, both methods fall back to
 * the current activity's content view. KeyboardShowing records the last requested state, while
 * IsKeyboardShowing asks the input method manager instead.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Calcium;
using Calcium.Services;
using System;
using Lanrabex.Services;
using Android.App;

namespace Lanrabex.Services.Implementation
{
	public class KeyboardService : IKeyboardService
	{
		public void ShowKeyboard(object targetView = null, Action<int> receiveResultAction = null)
		{
			var activity = Dependency.Resolve<Activity>();

			// Without a target, the activity's root content view receives the keyboard.
			if (targetView == null)
				targetView = activity.FindViewById(global::Android.Resource.Id.Content);
			View view = AssertArg.IsNotNullAndOfType<View>(targetView, "targetView");

			var keyboardManager = (InputMethodManager)Dependency.Resolve<Context>().GetSystemService(Context.InputMethodService);
			if (receiveResultAction == null)
			{
				keyboardManager.ShowSoftInput(view, ShowFlags.Forced);
			}
			else
			{
				// The handler's callback does nothing; ResultReceiverEx passes the input method's
				// result code to receiveResultAction.
				var resultReceiver = new ResultReceiverEx(new Handler(m => { }), receiveResultAction);
				keyboardManager.ShowSoftInput(view, ShowFlags.Forced, resultReceiver);
			}

			// Set after the request whether or not the keyboard actually appeared.
			KeyboardShowing = true;

			Dependency.Resolve<IMessenger>().PublishAsync(new KeyboardStateChangedMessage(sender: this, keyboardState: KeyboardState.Open));
		}

		public void HideKeyboard(object targetView = null)
		{
			var activity = Dependency.Resolve<Activity>();
			View view = targetView as View;
			if (view == null)
				view = activity.FindViewById(global::Android.Resource.Id.Content);
			if (view == null)
				throw new Exception("Supplied targetView parameter is null and unable to locate content view for activity.");
			var keyboardManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
			keyboardManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
			// Also marks the window's soft input state as hidden.
			activity.Window.SetSoftInputMode(global::Android.Views.SoftInput.StateHidden);

			KeyboardShowing = false;

			Dependency.Resolve<IMessenger>().PublishAsync(new KeyboardStateChangedMessage(sender: this, keyboardState: KeyboardState.Closed));
		}

		public bool IsKeyboardShowing()
		{
			var keyboardManager = (InputMethodManager)Dependency.Resolve<Activity>().GetSystemService(Context.InputMethodService);

			// Reports whether the input method is accepting text, which can differ from
			// KeyboardShowing.
			return keyboardManager.IsAcceptingText;
		}
		
		public bool KeyboardShowing { get; set; }
	}
}
