/*
 * Carries a key code and key state to subscribers; any one of them can call SetHandled, and
 * nothing here clears the flag again.
 */
using Android.Views;
using Lanrabex.Browser.Enterprise.KeyModel;

namespace Lanrabex.Browser.Views
{
	public class KeyPressMessage
	{
		public Keycode Keycode { get; }
		public KeyState State { get; }

		public bool Handled { get; private set; }

		public void SetHandled()
        {
			this.Handled = true;
        }

		public KeyPressMessage(Keycode keycode, KeyState state)
		{
			this.Keycode = keycode;
			this.State = state;
		}
	}
}
