// Stand-in for Android.Views.InputMethods: the soft keyboard's state is kept (shown, for which view).
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
	[Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
	[Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
	[Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }
	[Flags] public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255 }
	[Flags] public enum ImeFlags { None = 0, NoFullscreen = 33554432, NavigatePrevious = 67108864, NavigateNext = 134217728, NoExtractUi = 268435456, NoAccessoryAction = 536870912, NoEnterAction = 1073741824 }
	public class EditorInfo : Java.Lang.Object { public ImeAction ImeOptions; public Android.Text.InputTypes InputType; }
	public interface IInputConnection { bool CommitText(Java.Lang.ICharSequence text, int newCursorPosition); }

	public class InputMethodManager : Java.Lang.Object
	{
		public static readonly InputMethodManager Instance = new InputMethodManager();
		public bool KeyboardShown { get; private set; }
		public View ServedView { get; private set; }
		public bool IsActive => ServedView != null;
		public bool IsAcceptingText => KeyboardShown && ServedView is Android.Widget.TextView;
		public bool IsActiveView(View view) => ServedView == view;
		public bool ShowSoftInput(View view, ShowFlags flags) => ShowSoftInput(view, flags, null);
		/// <summary>
		/// Always returns true and marks the keyboard shown for any view, where Android returns
		/// false unless the view is the focused, served editor.
		/// </summary>
		public bool ShowSoftInput(View view, ShowFlags flags, ResultReceiver resultReceiver)
		{
			bool was = KeyboardShown; KeyboardShown = true; ServedView = view;
			resultReceiver?.Send(was ? 0 : 2, null);
			return true;
		}
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => HideSoftInputFromWindow(windowToken, flags, null);
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags, ResultReceiver resultReceiver)
		{
			bool was = KeyboardShown; KeyboardShown = false; ServedView = null;
			resultReceiver?.Send(was ? 3 : 1, null);
			return was;
		}
		public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => KeyboardShown = !KeyboardShown;
		public void RestartInput(View view) { }
		public void ShowInputMethodPicker() { }
	}
}
