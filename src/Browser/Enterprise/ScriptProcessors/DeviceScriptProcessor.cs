/*
 * Routes device script calls by method name to a new DeviceScriptHandlers, built for each call
 * from the extension argument. Loosely typed parameters are converted to ints, uints, floats and
 * enums, and returned values are wrapped in a ScriptCallResult flagged true. Setters return a
 * default ScriptCallResult. An unknown name gives a null value flagged false.
 * HandleBrowserLoadedAsync does nothing.
 */
using System;
using System.Threading.Tasks;
using Lanrabex.Browser.Enterprise.ScriptProcessors.Extensions;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors;
internal class DeviceScriptProcessor : IScriptCallProcessor
{
    /// <summary>
    /// ProcessCall works from its own extension parameter, not from this field.
    /// </summary>
    readonly EnterpriseExtension extension;

    public DeviceScriptProcessor(EnterpriseExtension extension)
    {
        this.extension = Calcium.AssertArg.IsNotNull(extension, nameof(extension));
    }

    public BrowserModel.ScriptCallResult ProcessCall(string methodName, BrowserModel.ScriptGetResultParameter message, EnterpriseExtension extension)
    {
        var handlers = new DeviceScriptHandlers(extension);
        var promiseFulfiller = new BrowserModel.Scripting.PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

        BrowserModel.ScriptCallResult result;
        switch (methodName)
        {
            case "getRingerMode":
                {
                    var mode = handlers.GetRingerMode();
                    // The ringer mode goes back to the script as its integer value.
                    result = new BrowserModel.ScriptCallResult((int)mode, true);
                    break;
                }
            case "setRingerMode":
                {
                    // Convert.ToInt32 turns a null parameter into 0 and throws on non-numeric
                    // text. The enum cast does not check that the value is a defined member.
                    var mode = (Lanrabex.Device.RingerMode)Convert.ToInt32(message.Parameter01);
                    handlers.SetRingerMode(mode);
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "getVolume":
                {
                    // The same integer-to-VolumeStream conversion is used by getVolume, setVolume
                    // and getMaxVolume.
                    var streamType = (Lanrabex.Device.VolumeStream)Convert.ToInt32(message.Parameter01);
                    var volume = handlers.GetVolume(streamType);
                    result = new BrowserModel.ScriptCallResult(volume, true);
                    break;
                }
            case "setVolume":
                {
                    var streamType = (Lanrabex.Device.VolumeStream)Convert.ToInt32(message.Parameter01);
                    var volume = Convert.ToInt32(message.Parameter02);
                    handlers.SetVolume(streamType, volume);
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "getMaxVolume":
                {
                    var streamType = (Lanrabex.Device.VolumeStream)Convert.ToInt32(message.Parameter01);
                    var volume = handlers.GetMaxVolume(streamType);
                    result = new BrowserModel.ScriptCallResult(volume, true);
                    break;
                }
            case "beep":
                {
                    // ToUint32 keeps a missing parameter as null, so Beep falls back to the
                    // configured duration and frequency instead of receiving 0.
                    handlers.Beep(durationMS: message.Parameter01.ToUint32(), toneFrequency: message.Parameter02.ToUint32());
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "soundToneFollowedBySilence":
                {
                    // All four parameters are required. Convert.ToUInt32 turns a null into 0 and
                    // throws on negative numbers.
                    handlers.SoundToneFollowedBySilence(Convert.ToUInt32(message.Parameter01), Convert.ToUInt32(message.Parameter02), Convert.ToUInt32(message.Parameter03), Convert.ToUInt32(message.Parameter04));
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "vibrate":
                {
                    var durationMS = message.Parameter01;
                    var intervalMS = message.Parameter02;
                    var count = message.Parameter03;
                    // Named arguments reorder the script's duration, interval and count parameters
                    // to match Vibrate's signature. A null count becomes one vibration.
                    handlers.Vibrate(durationMS: durationMS.ToUint32(), count: count.ToUint32(), intervalMS: intervalMS.ToUint32());
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "getPower":
                {
                    var jsPower = handlers.GetDevicePower();
                    result = new BrowserModel.ScriptCallResult(jsPower, true);
                    break;
                }
            case "getSystemInfo":
                {
                    var jsSysInfo = handlers.GetSystemInfo();
                    result = new BrowserModel.ScriptCallResult(jsSysInfo, true);
                    break;
                }
            case "setBrightness":
                {
                    // The float is clamped to 0.1 through 1.0 by SetBrightness.
                    handlers.SetBrightness(Convert.ToSingle(message.Parameter01));
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "getBrightness":
                {
                    var jsBrightness = handlers.GetBrightness();
                    result = new BrowserModel.ScriptCallResult(jsBrightness, true);
                    break;
                }
            case "getScreenTimeoutMS":
                {
                    var timeout = handlers.GetScreenTimeoutMS();
                    result = new BrowserModel.ScriptCallResult(timeout, true);
                    break;
                }
            case "setScreenTimeoutMS":
                {
                    // The value is in milliseconds and written straight to the system setting.
                    handlers.SetScreenTimeoutMS(Convert.ToInt32(message.Parameter01));
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "isScreenLocked":
                {
                    var isLocked = handlers.IsScreenLocked();
                    result = new BrowserModel.ScriptCallResult(isLocked, true);
                    break;
                }
            case "lockScreen":
                {
                    handlers.LockScreen();
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "unlockScreen":
                {
                    handlers.UnlockScreen();
                    result = new BrowserModel.ScriptCallResult();
                    break;
                }
            case "isPackageInstalled":
                {
                    var packageName = message.Parameter01.ToString();
                    // Reports whether the given package name is installed and returns the result
                    // as a boolean.
                    var isInstalled = Lanrabex.Browser.Services.PackageManagerUtility.IsPackageInstalled(packageName);
                    result = new BrowserModel.ScriptCallResult(isInstalled, true);
                    break;
                }
            default:
                // The false flag tells the caller that no device method matched the name.
                result = new BrowserModel.ScriptCallResult(null, false);
                break;
        }
        return result;
    }

    /// <summary>
    /// Special magic function run when a browser has completed loaded the current URL.
    /// </summary>
    public Task HandleBrowserLoadedAsync()
    {
        // No device state needs refreshing on load, so an already completed task is returned.
        return Task.CompletedTask;
    }
}
