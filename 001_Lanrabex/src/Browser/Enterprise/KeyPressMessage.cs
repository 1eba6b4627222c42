using Android.Views;
using Lanrabex.Browser.Enterprise.KeyModel;

namespace Lanrabex.Browser.Enterprise
{
	/// <summary>
	/// A hardware key press, offered to the enterprise extensions first and then to the main view
	/// model until one of them marks it handled.
	/// </summary>
	public class KeyPressMessage
	{
		public KeyPressMessage(Keycode keycode, KeyState state)
		{
			Keycode = keycode;
			State = state;
		}

		public Keycode Keycode { get; }

		public KeyState State { get; }

		public bool Handled { get; private set; }

		public void SetHandled() => Handled = true;
	}
}
