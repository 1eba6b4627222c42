// Stand-in for android.view.KeyCharacterMap: characters to the key events that type them.
using System.Collections.Generic;

namespace Android.Views
{
	public enum KeyboardType { BuiltInKeyboard = 0 }

	public class KeyCharacterMap : Java.Lang.Object
	{
		public static KeyCharacterMap Load(KeyboardType deviceId) => new KeyCharacterMap();

		/// <summary>A key down and up per character (with shift where needed); null when a character has no key.</summary>
		public KeyEvent[] GetEvents(char[] chars)
		{
			var events = new List<KeyEvent>();
			foreach (var c in chars)
			{
				var found = false;
				for (var code = Keycode.Unknown + 1; code <= (Keycode)KeyEvent.MaxKeyCode && !found; code++)
					foreach (var meta in new[] { MetaKeyStates.None, MetaKeyStates.ShiftOn })
						if (new KeyEvent(KeyEventActions.Down, code).GetUnicodeChar(meta) == c)
						{
							long time = Android.OS.SystemClock.UptimeMillis();
							events.Add(new KeyEvent(time, time, KeyEventActions.Down, code, 0, meta));
							events.Add(new KeyEvent(time, time, KeyEventActions.Up, code, 0, meta));
							found = true;
							break;
						}
				if (!found) return null;
			}
			return events.ToArray();
		}
	}
}
