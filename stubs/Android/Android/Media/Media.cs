// Stand-in for Android.Media: AudioManager keeps stream volumes and the ringer mode; ToneGenerator, AudioTrack and MediaPlayer
// keep what they were asked to play (nothing sounds); MediaSession keeps its callback so the host can send media buttons.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Media
{
	public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5, Dtmf = 8, NotificationDefault = -1 }
	public enum RingerMode { Silent = 0, Vibrate = 1, Normal = 2 }
	[Flags] public enum VolumeNotificationFlags { None = 0, ShowUi = 1, AllowRingerModes = 2, PlaySound = 4, RemoveSoundAndVibrate = 8, Vibrate = 16 }
	public enum Adjust { Lower = -1, Same = 0, Raise = 1, Mute = -100, Unmute = 100, ToggleMute = 101 }
	public enum Encoding { Default = 1, Pcm16bit = 2, Pcm8bit = 3, PcmFloat = 4 }
	public enum ChannelOut { Default = 1, Mono = 4, Stereo = 12 }
	public enum AudioTrackMode { Static = 0, Stream = 1 }
	public enum AudioFocus { Gain = 1, GainTransient = 2, GainTransientMayDuck = 3, Loss = -1, LossTransient = -2, LossTransientCanDuck = -3 }
	public enum AudioFocusRequest { Failed = 0, Granted = 1, Delayed = 2 }

	public class AudioManager : Java.Lang.Object
	{
		public static readonly AudioManager Instance = new AudioManager();
		readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();
		static readonly Dictionary<Stream, int> max = new Dictionary<Stream, int> { [Stream.VoiceCall] = 5, [Stream.System] = 7, [Stream.Ring] = 7, [Stream.Music] = 15, [Stream.Alarm] = 7, [Stream.Notification] = 7, [Stream.Dtmf] = 15 };
		public const string ActionAudioBecomingNoisy = "android.media.AUDIO_BECOMING_NOISY";
		public virtual RingerMode RingerMode { get; set; } = RingerMode.Normal;
		public virtual int GetStreamMaxVolume(Stream streamType) => max.TryGetValue(Norm(streamType), out var m) ? m : 15;
		/// <summary>
		/// A stream never set reads as half its maximum, rounded down (Music: 15 / 2 = 7), whereas
		/// Android reports the device's current volume.
		/// </summary>
		public virtual int GetStreamVolume(Stream streamType) => volumes.TryGetValue(Norm(streamType), out var v) ? v : GetStreamMaxVolume(streamType) / 2;
		public virtual void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) => volumes[Norm(streamType)] = Math.Max(0, Math.Min(index, GetStreamMaxVolume(streamType)));
		/// <summary>
		/// Only Raise and Lower move the volume, by one step clamped to 0..max; Mute, Unmute and
		/// ToggleMute are ignored here, though Android mutes or unmutes the stream for them.
		/// </summary>
		public virtual void AdjustStreamVolume(Stream streamType, Adjust direction, VolumeNotificationFlags flags) { if (direction == Adjust.Raise || direction == Adjust.Lower) SetStreamVolume(streamType, GetStreamVolume(streamType) + (int)direction, flags); }
		static Stream Norm(Stream s) => s == Stream.NotificationDefault ? Stream.Notification : s;
		/// <summary>
		/// Always false, whereas Android reports whether music is playing.
		/// </summary>
		public virtual bool IsMusicActive => false;
		public virtual bool SpeakerphoneOn { get; set; }
		public virtual bool MicrophoneMute { get; set; }
		/// <summary>
		/// Focus is always granted and the listener is never called, whereas Android can refuse
		/// focus and calls the listener on loss or regain.
		/// </summary>
		public virtual AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint) => AudioFocusRequest.Granted;
		public virtual AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener l) => AudioFocusRequest.Granted;
		public interface IOnAudioFocusChangeListener : Android.Runtime.IJavaObject { void OnAudioFocusChange(AudioFocus focusChange); }
		public virtual void PlaySoundEffect(SoundEffect effectType) { }
	}
	public enum SoundEffect { KeyClick = 0 }

	public enum Tone { Dtmf0 = 0, Dtmf1 = 1, PropBeep = 24, PropAck = 25, PropNack = 26, PropPrompt = 27, PropBeep2 = 28, CdmaOneMinBeep = 88, CdmaAlertCallGuard = 93, SupError = 21, SupConfirm = 32 }
	public class ToneGenerator : Java.Lang.Object
	{
		/// <summary>Every tone started on any generator: (stream, tone, duration ms).</summary>
		public static readonly List<(Stream Stream, Tone Tone, int DurationMs)> Played = new List<(Stream, Tone, int)>();
		public const int MaxVolume = 100, MinVolume = 0;
		public ToneGenerator(Stream streamType, int volume) { StreamType = streamType; Volume = volume; }
		public Stream StreamType { get; }
		public int Volume { get; }
		public bool StartTone(Tone toneType) => StartTone(toneType, -1);
		public bool StartTone(Tone toneType, int durationMs) { lock (Played) Played.Add((StreamType, toneType, durationMs)); return true; }
		public void StopTone() { }
		public void Release() { }
	}

	public class AudioTrack : Java.Lang.Object
	{
		/// <summary>Every track played: its stream, sample rate and the bytes written.</summary>
		public static readonly List<AudioTrack> Played = new List<AudioTrack>();
		public class MarkerReachedEventArgs : EventArgs { public MarkerReachedEventArgs(AudioTrack track) { Track = track; } public AudioTrack Track { get; } }
		public class PeriodicNotificationEventArgs : EventArgs { }
		public event EventHandler<MarkerReachedEventArgs> MarkerReached;
		public event EventHandler<PeriodicNotificationEventArgs> PeriodicNotification;
		readonly System.IO.MemoryStream data = new System.IO.MemoryStream();
		public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode) { StreamType = streamType; SampleRate = sampleRateInHz; Channel = channelConfig; Format = audioFormat; Mode = mode; }
		public Stream StreamType { get; } public int SampleRate { get; } public ChannelOut Channel { get; } public Encoding Format { get; } public AudioTrackMode Mode { get; }
		public byte[] Data => data.ToArray();
		public int NotificationMarkerPosition { get; private set; }
		public PlayState PlayState { get; private set; } = PlayState.Stopped;
		public bool Released { get; private set; }
		/// <summary>
		/// A fixed size whatever the rate, channels or format, whereas Android's result depends on
		/// them.
		/// </summary>
		public static int GetMinBufferSize(int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat) => 4096;
		public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes) { data.Write(audioData, offsetInBytes, sizeInBytes); return sizeInBytes; }
		public int Write(short[] audioData, int offsetInShorts, int sizeInShorts) { for (int i = 0; i < sizeInShorts; i++) { data.WriteByte((byte)audioData[offsetInShorts + i]); data.WriteByte((byte)(audioData[offsetInShorts + i] >> 8)); } return sizeInShorts; }
		public TrackStatus SetNotificationMarkerPosition(int markerInFrames) { NotificationMarkerPosition = markerInFrames; return TrackStatus.Success; }
		public TrackStatus SetVolume(float gain) => TrackStatus.Success;
		public TrackStatus SetLoopPoints(int startInFrames, int endInFrames, int loopCount) { LoopCount = loopCount; return TrackStatus.Success; }
		public int LoopCount { get; private set; }
		/// <summary>Plays at once (nothing sounds): the marker, if set, is reached on the main loop.</summary>
		public void Play()
		{
			PlayState = PlayState.Playing;
			lock (Played) Played.Add(this);
			// The marker fires as soon as play starts, for any nonzero position, whereas Android
			// raises it when the playhead reaches that frame.
			if (NotificationMarkerPosition > 0) new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => MarkerReached?.Invoke(this, new MarkerReachedEventArgs(this)));
		}
		public void Pause() => PlayState = PlayState.Paused;
		public void Stop() => PlayState = PlayState.Stopped;
		public void Flush() { }
		public void Release() => Released = true;
	}
	public enum PlayState { Stopped = 1, Paused = 2, Playing = 3 }
	public enum TrackStatus { Success = 0, Error = -1 }

	public enum MediaError { Unknown = 1, ServerDied = 100 }
	public class MediaPlayer : Java.Lang.Object
	{
		public class ErrorEventArgs : EventArgs { public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; } public bool Handled { get; set; } public MediaPlayer Mp { get; } public MediaError What { get; } public int Extra { get; } }
		public class PreparedEventArgs : EventArgs { }
		public event EventHandler Completion;
		public event EventHandler Prepared;
		public event EventHandler<ErrorEventArgs> Error;
		public event EventHandler SeekComplete;
		public MediaPlayer() { }
		public static MediaPlayer Create(Context context, Android.Net.Uri uri) { var p = new MediaPlayer(); p.SetDataSource(context, uri); p.Prepare(); return p; }
		public static MediaPlayer Create(Context context, int resid) { var p = new MediaPlayer { Source = "res:" + resid }; p.Prepare(); return p; }
		public string Source { get; private set; }
		public int AudioSessionId { get; } = 1;
		public int CurrentPosition { get; private set; }
		public int Duration { get; set; } = 0;
		public bool IsPlaying { get; private set; }
		public bool Looping { get; set; }
		public bool IsPrepared { get; private set; }
		public Stream AudioStream { get; private set; } = Stream.Music;
		public float LeftVolume { get; private set; } = 1f;
		public float RightVolume { get; private set; } = 1f;
		public void SetDataSource(string path) => Source = path;
		public void SetDataSource(Context context, Android.Net.Uri uri) => Source = uri?.ToString();
		public void SetDataSource(Context context, Android.Net.Uri uri, IDictionary<string, string> headers) => Source = uri?.ToString();
		public void SetAudioStreamType(Stream streamtype) => AudioStream = streamtype;
		public void SetVolume(float leftVolume, float rightVolume) { LeftVolume = leftVolume; RightVolume = rightVolume; }
		public void Prepare() => IsPrepared = true;
		public void PrepareAsync() { IsPrepared = true; new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => Prepared?.Invoke(this, EventArgs.Empty)); }
		/// <summary>
		/// No state check: starting an unprepared player just sets IsPlaying, whereas Android
		/// reports an error.
		/// </summary>
		public void Start() => IsPlaying = true;
		public void Pause() => IsPlaying = false;
		public void Stop() { IsPlaying = false; IsPrepared = false; }
		/// <summary>
		/// Raises SeekComplete at once on the calling thread, whereas Android reports seek
		/// completion asynchronously.
		/// </summary>
		public void SeekTo(int msec) { CurrentPosition = msec; SeekComplete?.Invoke(this, EventArgs.Empty); }
		public void Reset() { Stop(); Source = null; CurrentPosition = 0; }
		public void Release() { Stop(); }
		/// <summary>What reaching the end does: stops and raises Completion (the host or a test calls it).</summary>
		public void Complete() { IsPlaying = false; CurrentPosition = Duration; Completion?.Invoke(this, EventArgs.Empty); }
		public bool RaiseError(MediaError what, int extra) { var a = new ErrorEventArgs(true, this, what, extra); Error?.Invoke(this, a); return a.Handled; }
	}
}
