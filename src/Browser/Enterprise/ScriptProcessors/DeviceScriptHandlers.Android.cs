/*
 * Android half of the device handlers. It reads and changes window brightness, ringer mode,
 * per-stream volume, screen-off timeout and screen lock, and it collects build and display
 * details. The Activity property resolves the current Activity from the dependency container on
 * each access, and system services are reached through it. Brightness reads block on SafeExecutor
 * until the window attributes are copied. Brightness writes are handed to BeginSafeInvoke and not
 * awaited.
 */
using System;
using System.Diagnostics;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors;
partial class DeviceScriptHandlers
{
    /// <summary>
    /// Copies the window attributes into a separate LayoutParams and returns its ScreenBrightness.
    /// On Android a negative value means the window follows the system brightness setting.
    /// </summary>
    public float GetBrightness()
    {
        var activity = Calcium.Dependency.Resolve<Android.App.Activity>();
        var attributes = new Android.Views.WindowManagerLayoutParams();
        SafeExecutor.InvokeIfRequiredAsync(async () =>
        {
            var window = activity.Window!;
            attributes.CopyFrom(window.Attributes!);
        }).Wait();
        return attributes.ScreenBrightness;
    }

    public void SetBrightness(float brightness)
    {
        // Limits the value to 0.1 through 1.0. For example, 0 becomes 0.1 and 1.5 becomes 1.0.
        var clampedBrightness = MathExtras.Clamp(brightness, 0.1f, 1.0f);
        var activity = Calcium.Dependency.Resolve<Android.App.Activity>();
        SafeExecutor.BeginSafeInvoke(() =>
        {
            var window = activity.Window!;
            var lp = new Android.Views.WindowManagerLayoutParams();
            lp.CopyFrom(window.Attributes!);
            lp.ScreenBrightness = clampedBrightness;
            // Assigning Attributes is what applies the new brightness; changing the copied object
            // alone would not reach the window.
            window.Attributes = lp;
        });
    }

    internal Lanrabex.Device.RingerMode GetRingerMode()
    {
        // ToFrameworkMode maps the Android ringer mode onto the framework's own enum.
        var fwMode = AudioManager!.RingerMode.ToFrameworkMode();
        return fwMode;
    }

    public void SetRingerMode(Lanrabex.Device.RingerMode mode)
    {
        var androidMode = mode.ToAndroidMode();
        AudioManager!.RingerMode = androidMode;
    }


    public int GetVolume(Lanrabex.Device.VolumeStream streamType)
    {
        var androidStreamFlag = streamType.ToAndroidStream();
        var volume = AudioManager!.GetStreamVolume(androidStreamFlag);
        return volume;
    }

    public void SetVolume(Lanrabex.Device.VolumeStream streamType, int volume)
    {
        var androidStreamFlag = streamType.ToAndroidStream();
        // The volume is an index within the stream's range, from 0 to GetMaxVolume. PlaySound asks
        // the system to play a feedback sound when the volume changes.
        AudioManager!.SetStreamVolume(androidStreamFlag, volume, flags:Android.Media.VolumeNotificationFlags.PlaySound);
    }

    public int GetMaxVolume(Lanrabex.Device.VolumeStream streamType)
    {
        var androidStreamFlag = streamType.ToAndroidStream();
        var volume = AudioManager!.GetStreamMaxVolume(androidStreamFlag);
        return volume;
    }

    Android.App.Activity Activity => Calcium.Dependency.Resolve<Android.App.Activity>();

    /// <summary>
    /// Looked up by service name on each access, through the Activity resolved at that moment.
    /// </summary>
    Android.Media.AudioManager AudioManager => GetSystemService<Android.Media.AudioManager>("audio");

    T GetSystemService<T>(string serviceName) where T:Java.Lang.Object => (T)Activity.GetSystemService(serviceName);

    public int GetScreenTimeoutMS()
    {
        var timeout = Android.Provider.Settings.System.GetInt(Activity.ContentResolver,
            Android.Provider.Settings.System.ScreenOffTimeout);
        return timeout;
    }

    public void SetScreenTimeoutMS(int timeoutMS)
    {
        // Writing system settings needs the app to hold Android's write-settings permission.
        Android.Provider.Settings.System.PutInt(Activity.ContentResolver,
            Android.Provider.Settings.System.ScreenOffTimeout, timeoutMS);
    }

    public SystemInfo GetSystemInfo()
    {
        var displayMetrics = new Android.Util.DisplayMetrics();
        // GetRealMetrics reports the full physical display size, including areas taken by system
        // bars.
        Activity.WindowManager!.DefaultDisplay!.GetRealMetrics(displayMetrics);
        var info = new SystemInfo()
        {
            Manufacturer = Android.OS.Build.Manufacturer,
            Brand = Android.OS.Build.Brand,
            Model = Android.OS.Build.Model,
            Board = Android.OS.Build.Board,
            Hardware = Android.OS.Build.Hardware,
            Serial = Android.OS.Build.Serial,
            DeviceId = Lanrabex.Licensing.UserIdentifiers.GetDeviceId(),
            ApiLevel = (int)Android.OS.Build.VERSION.SdkInt,
            Sdk = Android.OS.Build.VERSION.Sdk,
            BuildId = Android.OS.Build.Id,
            BuildTime = Android.OS.Build.Time,
            BuildVersion = Android.OS.Build.VERSION.Release,
            DisplayInfo = new DisplayInfo()
            {
                WidthPixels = displayMetrics.WidthPixels,
                HeightPixels = displayMetrics.HeightPixels,
                Density = displayMetrics.Density,
                ScaledDensity = displayMetrics.ScaledDensity,
                WidthDpi = displayMetrics.Xdpi,
                HeightDpi = displayMetrics.Ydpi,
                DensityDpi = (int)displayMetrics.DensityDpi
            }
        };
        return info;
    }

    public void LockScreen()
    {
        var activity = Activity;
        // LockNow works only while the app is an active device administrator; otherwise Android
        // throws a SecurityException.
        var devicePolicyManager = (Android.App.Admin.DevicePolicyManager)activity.GetSystemService(Android.Content.Context.DevicePolicyService)!;
        devicePolicyManager.LockNow();
    }

    public void UnlockScreen()
    {
        var activity = Activity;
        var powerManager = (Android.OS.PowerManager)activity.GetSystemService(Android.Content.Context.PowerService)!;

        var isScreenLocked = IsScreenLocked(powerManager);
        // Flags and wake locks are applied only when the screen is off or non-interactive;
        // otherwise nothing happens.
        if(isScreenLocked)
        {
            var window = activity.Window!;
            // Together these flags dismiss a non-secure keyguard, show the window over the lock
            // screen and turn the screen on.
            window.AddFlags(Android.Views.WindowManagerFlags.DismissKeyguard);
            window.AddFlags(Android.Views.WindowManagerFlags.ShowWhenLocked);
            window.AddFlags(Android.Views.WindowManagerFlags.TurnScreenOn);

            // A full wake lock with AcquireCausesWakeup turns the screen on. Both locks have a
            // 10-second timeout, so they release themselves even though neither is kept.
            var wakeLock = powerManager.NewWakeLock(Android.OS.WakeLockFlags.Full | Android.OS.WakeLockFlags.AcquireCausesWakeup | Android.OS.WakeLockFlags.OnAfterRelease, "Airlock_DeviceScripts");
            wakeLock.Acquire(10_000);
            var wakeLock2 = powerManager.NewWakeLock(Android.OS.WakeLockFlags.Partial, "Airlock_DeviceScripts");
            wakeLock2.Acquire(10_000);
        }
    }

    public bool IsScreenLocked()
    {
        var powerManager = (Android.OS.PowerManager)Activity.GetSystemService(Android.Content.Context.PowerService)!;
        return IsScreenLocked(powerManager);
    }

    bool IsScreenLocked(Android.OS.PowerManager powerManager)
    {
        // Uses IsInteractive on API level 20 (KitkatWatch) and above, and IsScreenOn below it.
        // "Locked" here means the screen is non-interactive or off; keyguard state is not checked.
        return !((Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.KitkatWatch && powerManager.IsInteractive) || (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.KitkatWatch && powerManager.IsScreenOn));
    }
}
