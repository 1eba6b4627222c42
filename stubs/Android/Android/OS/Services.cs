// Stand-in for android.os Environment (external storage under the run's folder), PowerManager, Vibrator,
// UserHandle and ResultReceiver.
using System;
using Android.App;

namespace Android.OS
{
	public static class Environment
	{
		public const string DirectoryDownloads = "Download", DirectoryDocuments = "Documents", DirectoryPictures = "Pictures",
			DirectoryMusic = "Music", DirectoryMovies = "Movies", DirectoryDcim = "DCIM", DirectoryAlarms = "Alarms",
			DirectoryNotifications = "Notifications", DirectoryRingtones = "Ringtones", DirectoryPodcasts = "Podcasts";
		public const string MediaMounted = "mounted", MediaUnmounted = "unmounted", MediaRemoved = "removed";

		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(HostSettings.Folder("sdcard"));
		public static Java.IO.File DataDirectory => new Java.IO.File(HostSettings.DataFolder);
		public static Java.IO.File RootDirectory => new Java.IO.File(HostSettings.Folder("system"));
		public static Java.IO.File DownloadCacheDirectory => new Java.IO.File(HostSettings.Folder("cache"));
		/// <summary>
		/// Always mounted here, whatever state the folder is in, while Android reports the medium's
		/// actual state.
		/// </summary>
		public static string ExternalStorageState => MediaMounted;
		public static bool IsExternalStorageEmulated => true;
		public static bool IsExternalStorageRemovable => false;
		public static bool IsExternalStorageManager => true;
		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(ExternalStorageDirectory.Path, type));
		public static string GetExternalStorageState(Java.IO.File path) => MediaMounted;
	}

	[Flags]
	public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26, ProximityScreenOff = 32, AcquireCausesWakeup = 268435456, OnAfterRelease = 536870912 }

	public class PowerManager : Java.Lang.Object
	{
		/// <summary>Screen state of the stand-in device (the host may change it).</summary>
		public static bool ScreenOn { get; set; } = true;

		public bool IsScreenOn => ScreenOn;
		public bool IsInteractive => ScreenOn;
		public bool IsPowerSaveMode => false;
		public bool IsDeviceIdleMode => false;
		public bool IsIgnoringBatteryOptimizations(string packageName) => true;
		public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(levelAndFlags, tag);
		/// <summary>
		/// Does nothing here, while Android reboots the device or throws without the reboot
		/// permission.
		/// </summary>
		public void Reboot(string reason) { }

		public class WakeLock : Java.Lang.Object
		{
			internal WakeLock(WakeLockFlags flags, string tag) { Flags = flags; Tag = tag; }
			internal WakeLockFlags Flags { get; }
			internal string Tag { get; }
			int count;
			public bool IsHeld => count > 0;
			public void Acquire() { count++; if ((Flags & WakeLockFlags.AcquireCausesWakeup) != 0) ScreenOn = true; }
			/// <summary>
			/// The timeout is ignored, so the lock stays held until Release, while Android releases
			/// it by itself once the timeout passes.
			/// </summary>
			public void Acquire(long timeout) => Acquire();
			public void Release() { if (count == 0) throw new Java.Lang.RuntimeException("WakeLock under-locked " + Tag); count--; }
			/// <summary>
			/// Ignored: each Acquire still needs its own Release, while an Android lock that is not
			/// reference counted is freed by a single Release.
			/// </summary>
			public void SetReferenceCounted(bool value) { }
		}
	}

	public class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;
		internal long[] Timings;
		public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect { Timings = new[] { 0, milliseconds } };
		public static VibrationEffect CreateWaveform(long[] timings, int repeat) => new VibrationEffect { Timings = timings };
	}

	public class Vibrator : Java.Lang.Object
	{
		/// <summary>Total milliseconds of vibration asked for (for the host and tests).</summary>
		public static long VibratedMillis { get; set; }
		public bool HasVibrator => true;
		public void Vibrate(long milliseconds) => VibratedMillis += milliseconds;
		public void Vibrate(long[] pattern, int repeat) { for (int i = 1; i < pattern.Length; i += 2) VibratedMillis += pattern[i]; }
		public void Vibrate(VibrationEffect effect) => Vibrate(effect.Timings, -1);
		public void Cancel() { }
	}

	public sealed class UserHandle : Java.Lang.Object, IParcelable
	{
		public static UserHandle Current { get; } = new UserHandle();
	}

	public class ResultReceiver : Java.Lang.Object, IParcelable
	{
		readonly Handler handler;
		public ResultReceiver(Handler handler) { this.handler = handler; }
		protected ResultReceiver(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		protected virtual void OnReceiveResult(int resultCode, Bundle resultData) { }
		public void Send(int resultCode, Bundle resultData)
		{
			if (handler != null) handler.Post(() => OnReceiveResult(resultCode, resultData));
			else OnReceiveResult(resultCode, resultData);
		}
	}

	public enum BatteryStatus { Unknown = 1, Charging = 2, Discharging = 3, NotCharging = 4, Full = 5 }

	[Flags]
	public enum BatteryPlugged { None = 0, Ac = 1, Usb = 2, Wireless = 4 }

	public class BatteryManager : Java.Lang.Object
	{
		public const string ExtraLevel = "level", ExtraScale = "scale", ExtraStatus = "status", ExtraPlugged = "plugged", ExtraPresent = "present",
			ExtraTemperature = "temperature", ExtraVoltage = "voltage", ExtraHealth = "health", ExtraTechnology = "technology";
		public bool IsCharging => false;
	}
}
