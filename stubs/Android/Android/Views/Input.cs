// Stand-in for Android.Views.KeyEvent, Keycode, MotionEvent and their enums: plain value holders.
using System;
using Android.OS;

namespace Android.Views
{
	public enum Keycode
	{
		Unknown = 0, SoftLeft, SoftRight, Home, Back, Call, Endcall, Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, Star, Pound,
		DpadUp, DpadDown, DpadLeft, DpadRight, DpadCenter, VolumeUp, VolumeDown, Power, Camera, Clear,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Comma, Period, AltLeft, AltRight, ShiftLeft, ShiftRight, Tab, Space, Sym, Explorer, Envelope, Enter, Del, Grave, Minus, Equals,
		LeftBracket, RightBracket, Backslash, Semicolon, Apostrophe, Slash, At, Num, Headsethook, Focus, Plus, Menu, Notification, Search,
		MediaPlayPause, MediaStop, MediaNext, MediaPrevious, MediaRewind, MediaFastForward, Mute, PageUp, PageDown, PictSymbols, SwitchCharset,
		ButtonA, ButtonB, ButtonC, ButtonX, ButtonY, ButtonZ, ButtonL1, ButtonR1, ButtonL2, ButtonR2, ButtonThumbl, ButtonThumbr, ButtonStart, ButtonSelect, ButtonMode,
		Escape, ForwardDel, CtrlLeft, CtrlRight, CapsLock, ScrollLock, MetaLeft, MetaRight, Function, Sysrq, Break, MoveHome, MoveEnd, Insert, Forward,
		MediaPlay, MediaPause, MediaClose, MediaEject, MediaRecord,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, NumLock,
		Numpad0, Numpad1, Numpad2, Numpad3, Numpad4, Numpad5, Numpad6, Numpad7, Numpad8, Numpad9, NumpadDivide, NumpadMultiply, NumpadSubtract, NumpadAdd, NumpadDot, NumpadComma, NumpadEnter, NumpadEquals, NumpadLeftParen, NumpadRightParen,
		VolumeMute, Info, ChannelUp, ChannelDown, ZoomIn, ZoomOut, Tv, Window, Guide, Dvr, Bookmark, Captions, Settings, TvPower, TvInput, StbPower, StbInput, AvrPower, AvrInput,
		ProgRed, ProgGreen, ProgYellow, ProgBlue, AppSwitch,
		Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, Button10, Button11, Button12, Button13, Button14, Button15, Button16,
		LanguageSwitch, MannerMode, Mode3d, Contacts, Calendar, Music, Calculator, ZenkakuHankaku, Eisu, Muhenkan, Henkan, KatakanaHiragana, Yen, Ro, Kana, Assist,
		BrightnessDown, BrightnessUp, MediaAudioTrack, Sleep, Wakeup, Pairing, MediaTopMenu, Num11, Num12, LastChannel, TvDataService, VoiceAssist,
		/// <summary>
		/// Android's codes 232 to 275 have no name here, so such a number cast to Keycode prints as
		/// the bare number.
		/// </summary>
		SoftSleep = 276, Cut = 277, Copy = 278, Paste = 279, SystemNavigationUp = 280, SystemNavigationDown = 281, SystemNavigationLeft = 282, SystemNavigationRight = 283, AllApps = 284, Refresh = 285
	}
	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }
	[Flags] public enum MetaKeyStates { None = 0, ShiftOn = 1, AltOn = 2, SymOn = 4, CtrlOn = 4096 }
	[Flags] public enum KeyEventFlags { None = 0, SoftKeyboard = 2, KeepTouchMode = 4, FromSystem = 8, EditorAction = 16, Canceled = 32, LongPress = 128 }
	[Flags] public enum InputSourceType { Unknown = 0, Keyboard = 257, Dpad = 513, Touchscreen = 4098, Mouse = 8194 }

	public class KeyEvent : Java.Lang.Object, Android.OS.IParcelable
	{
		public const int MaxKeyCode = 288;
		public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; EventTime = DownTime = SystemClock.UptimeMillis(); }
		public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat) : this(action, code) { DownTime = downTime; EventTime = eventTime; RepeatCount = repeat; }
		public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState) : this(downTime, eventTime, action, code, repeat) { MetaState = metaState; }
		public KeyEvent(long downTime, string characters, int deviceId, KeyEventFlags flags) : this(KeyEventActions.Multiple, Keycode.Unknown) { DownTime = downTime; Characters = characters; DeviceId = deviceId; Flags = flags; }
		public KeyEvent(KeyEvent origEvent) : this(origEvent.DownTime, origEvent.EventTime, origEvent.Action, origEvent.KeyCode, origEvent.RepeatCount, origEvent.MetaState) { Characters = origEvent.Characters; DeviceId = origEvent.DeviceId; ScanCode = origEvent.ScanCode; Flags = origEvent.Flags; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public int RepeatCount { get; }
		public MetaKeyStates MetaState { get; }
		public long DownTime { get; }
		public long EventTime { get; }
		public string Characters { get; }
		public int DeviceId { get; set; }
		public int ScanCode { get; set; }
		public KeyEventFlags Flags { get; set; }
		public InputSourceType Source { get; set; } = InputSourceType.Keyboard;
		public bool IsLongPress => (Flags & KeyEventFlags.LongPress) != 0;
		public bool IsCanceled => (Flags & KeyEventFlags.Canceled) != 0;
		public bool IsShiftPressed => (MetaState & MetaKeyStates.ShiftOn) != 0;
		public bool IsAltPressed => (MetaState & MetaKeyStates.AltOn) != 0;
		public bool IsCtrlPressed => (MetaState & MetaKeyStates.CtrlOn) != 0;
		public bool IsPrintingKey => UnicodeChar != 0;
		public int UnicodeChar => GetUnicodeChar(MetaState);
		/// <summary>
		/// Unlike Android, which asks the device's key character map, only letters, digits and the
		/// eight keys in the switch print here, and Shift changes only letters: Num1 with ShiftOn
		/// gives '1', not '!', and Equals gives 0.
		/// </summary>
		public int GetUnicodeChar(MetaKeyStates meta)
		{
			bool shift = (meta & MetaKeyStates.ShiftOn) != 0;
			if (KeyCode >= Keycode.A && KeyCode <= Keycode.Z) return (shift ? 'A' : 'a') + (KeyCode - Keycode.A);
			if (KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9) return '0' + (KeyCode - Keycode.Num0);
			switch (KeyCode) { case Keycode.Space: return ' '; case Keycode.Period: return '.'; case Keycode.Comma: return ','; case Keycode.Minus: return '-'; case Keycode.Slash: return '/'; case Keycode.Enter: return '\n'; case Keycode.Tab: return '\t'; case Keycode.At: return '@'; }
			return 0;
		}
		public char DisplayLabel => (char)GetUnicodeChar(MetaKeyStates.ShiftOn);
		/// <summary>
		/// The CtrlLeft to MetaRight range also takes in CapsLock and ScrollLock, which Android
		/// does not count as modifier keys.
		/// </summary>
		public static bool IsModifierKey(Keycode keyCode) => keyCode >= Keycode.AltLeft && keyCode <= Keycode.ShiftRight || keyCode == Keycode.Sym || keyCode >= Keycode.CtrlLeft && keyCode <= Keycode.MetaRight || keyCode == Keycode.Function;
		public static KeyEvent ChangeAction(KeyEvent e, KeyEventActions action) => new KeyEvent(e.DownTime, e.EventTime, action, e.KeyCode, e.RepeatCount, e.MetaState) { DeviceId = e.DeviceId, ScanCode = e.ScanCode, Flags = e.Flags };
		/// <summary>
		/// Names are uppercased without underscores, so DpadUp gives KEYCODE_DPADUP where Android
		/// writes KEYCODE_DPAD_UP. KeyCodeFromString drops underscores, so both spellings parse
		/// back.
		/// </summary>
		public static string KeyCodeToString(Keycode keyCode) => "KEYCODE_" + keyCode.ToString().ToUpperInvariant();
		public static Keycode KeyCodeFromString(string symbolicName) { var s = symbolicName.StartsWith("KEYCODE_") ? symbolicName.Substring(8).Replace("_", "") : symbolicName; return Enum.TryParse<Keycode>(s, true, out var k) ? k : Keycode.Unknown; }
		public override string ToString() => $"KeyEvent {{ action={Action}, keyCode={KeyCode} }}";
	}

	public enum KeyboardType { Numeric = 1, Predictive = 2, Alpha = 3, Full = 4, SpecialFunction = 5, BuiltInKeyboard = 0, VirtualKeyboard = -1 }
	/// <summary>The built-in key map: letters, digits and the keys KeyEvent prints; other characters travel as one Multiple event.</summary>
	public class KeyCharacterMap : Java.Lang.Object
	{
		public static KeyCharacterMap Load(KeyboardType deviceId) => new KeyCharacterMap();
		/// <summary>
		/// Android returns null when a character cannot be typed and adds Shift key presses around
		/// an uppercase letter. Here such a character becomes a Multiple event, and 'A' gives only
		/// a down and an up of A with ShiftOn in the meta state.
		/// </summary>
		public KeyEvent[] GetEvents(char[] chars)
		{
			var list = new System.Collections.Generic.List<KeyEvent>();
			foreach (char c in chars)
			{
				var lower = char.ToLowerInvariant(c);
				var code = lower >= 'a' && lower <= 'z' ? Keycode.A + (lower - 'a') : c >= '0' && c <= '9' ? Keycode.Num0 + (c - '0') : Keycode.Unknown;
				for (var k = Keycode.Comma; code == Keycode.Unknown && k <= Keycode.At; k++) if (new KeyEvent(KeyEventActions.Down, k).UnicodeChar == c) code = k;
				if (code == Keycode.Unknown) { list.Add(new KeyEvent(SystemClock.UptimeMillis(), c.ToString(), 0, KeyEventFlags.None)); continue; }
				var meta = char.IsUpper(c) ? MetaKeyStates.ShiftOn : MetaKeyStates.None;
				long t = SystemClock.UptimeMillis();
				list.Add(new KeyEvent(t, t, KeyEventActions.Down, code, 0, meta));
				list.Add(new KeyEvent(t, t, KeyEventActions.Up, code, 0, meta));
			}
			return list.ToArray();
		}
	}

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, HoverMove = 7, Scroll = 8, HoverEnter = 9, HoverExit = 10, Mask = 255, PointerIndexMask = 65280, PointerIndexShift = 8 }

	public class MotionEvent : Java.Lang.Object
	{
		float x, y;
		public MotionEventActions Action { get; set; }
		public MotionEventActions ActionMasked => (MotionEventActions)((int)Action & 255);
		public int ActionIndex => ((int)Action & 65280) >> 8;
		public long DownTime { get; private set; }
		public long EventTime { get; private set; }
		public MetaKeyStates MetaState { get; private set; }
		public int DeviceId { get; set; }
		public InputSourceType Source { get; set; } = InputSourceType.Touchscreen;
		public int PointerCount => 1;
		public float RawX { get; private set; }
		public float RawY { get; private set; }
		public float GetX() => x;
		public float GetY() => y;
		public float GetX(int pointerIndex) => x;
		public float GetY(int pointerIndex) => y;
		public int GetPointerId(int pointerIndex) => 0;
		public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
		public float GetPressure() => 1f;
		public int HistorySize => 0;
		/// <summary>
		/// Gives 0 for every axis, even X and Y, which in Android return the same as GetX and GetY.
		/// </summary>
		public float GetAxisValue(Axis axis) => 0;
		public void OffsetLocation(float dx, float dy) { x += dx; y += dy; }
		public void SetLocation(float nx, float ny) { x = nx; y = ny; }
		public void Recycle() { }
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) => new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, RawX = x, RawY = y, MetaState = metaState };
		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => Obtain(downTime, eventTime, action, x, y, (MetaKeyStates)metaState);
		public static MotionEvent Obtain(MotionEvent o) => new MotionEvent { DownTime = o.DownTime, EventTime = o.EventTime, Action = o.Action, x = o.x, y = o.y, RawX = o.RawX, RawY = o.RawY, MetaState = o.MetaState, DeviceId = o.DeviceId, Source = o.Source };
		public static MotionEvent ObtainNoHistory(MotionEvent o) => Obtain(o);
		public override string ToString() => $"MotionEvent {{ action={Action}, x={x}, y={y} }}";
	}
	public enum Axis { X = 0, Y = 1, Vscroll = 9, Hscroll = 10 }

	public class VelocityTracker : Java.Lang.Object
	{
		public static VelocityTracker Obtain() => new VelocityTracker();
		public void AddMovement(MotionEvent e) { }
		public void ComputeCurrentVelocity(int units) { }
		public void ComputeCurrentVelocity(int units, float maxVelocity) { }
		public float XVelocity => 0;
		public float YVelocity => 0;
		public void Clear() { }
		public void Recycle() { }
	}

	public class ViewConfiguration : Java.Lang.Object
	{
		public static ViewConfiguration Get(Android.Content.Context context) => new ViewConfiguration();
		public int ScaledTouchSlop => 8;
		public int ScaledDoubleTapSlop => 100;
		public int ScaledMinimumFlingVelocity => 50;
		public int ScaledMaximumFlingVelocity => 8000;
		public int ScaledPagingTouchSlop => 16;
		public bool HasPermanentMenuKey => false;
		public static int LongPressTimeout => 500;
		public static int TapTimeout => 100;
		public static int DoubleTapTimeout => 300;
		public static int ScrollBarFadeDuration => 250;
	}
}
