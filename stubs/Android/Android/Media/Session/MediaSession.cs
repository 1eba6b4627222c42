// Stand-in for Android.Media.Session.MediaSession: keeps its flags, callback and active state; DispatchMediaButton sends a
// media-button intent to the callback as Android does for a headset key.
using System;
using Android.Content;
using Android.Views;

namespace Android.Media.Session
{
	[Flags] public enum MediaSessionFlags { HandlesMediaButtons = 1, HandlesTransportControls = 2 }
	public class MediaSession : Java.Lang.Object
	{
		/// <summary>The session that gets media buttons (the last one made active).</summary>
		public static MediaSession Current { get; private set; }
		public MediaSession(Context context, string tag) { Tag = tag; }
		public string Tag { get; }
		public MediaSessionFlags Flags { get; private set; }
		public Callback SessionCallback { get; private set; }
		bool active;
		public bool Active { get => active; set { active = value; if (value) Current = this; else if (Current == this) Current = null; } }
		public void SetFlags(MediaSessionFlags flags) => Flags = flags;
		public void SetCallback(Callback callback) => SessionCallback = callback;
		/// <summary>
		/// The handler is ignored, whereas Android delivers the callbacks on that handler's thread.
		/// </summary>
		public void SetCallback(Callback callback, Android.OS.Handler handler) => SessionCallback = callback;
		public void SetPlaybackState(PlaybackState state) => PlaybackState = state;
		public PlaybackState PlaybackState { get; private set; }
		public void Release() => Active = false;
		public bool DispatchMediaButton(Keycode key, KeyEventActions action = KeyEventActions.Down)
			=> SessionCallback?.OnMediaButtonEvent(new Intent(Intent.ActionMediaButton).PutExtra(Intent.ExtraKeyEvent, new KeyEvent(action, key))) ?? false;
		public abstract class Callback : Java.Lang.Object
		{
			public virtual bool OnMediaButtonEvent(Intent mediaButtonIntent) => false;
			public virtual void OnPlay() { }
			public virtual void OnPause() { }
			public virtual void OnStop() { }
			public virtual void OnSkipToNext() { }
			public virtual void OnSkipToPrevious() { }
		}
	}
	public class PlaybackState : Java.Lang.Object
	{
		public const int StateNone = 0, StateStopped = 1, StatePaused = 2, StatePlaying = 3;
		public int State { get; private set; }
		public class Builder : Java.Lang.Object
		{
			readonly PlaybackState s = new PlaybackState();
			/// <summary>
			/// Position and speed are dropped, and SetActions keeps nothing, unlike Android's
			/// builder, which stores both.
			/// </summary>
			public Builder SetState(int state, long position, float playbackSpeed) { s.State = state; return this; }
			public Builder SetActions(long actions) => this;
			public PlaybackState Build() => s;
		}
	}
}
