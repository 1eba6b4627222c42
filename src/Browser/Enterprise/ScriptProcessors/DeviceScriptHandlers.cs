/*
 * Platform-independent half of the device handlers. It runs vibration, beeps and power queries
 * through services resolved from the dependency container, and fills omitted arguments with
 * defaults from AppSettings. The constructor rejects a null extension.
 */
using System;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors;
internal partial class DeviceScriptHandlers
{
    readonly EnterpriseExtension extension;
    BrowserModel.BrowserViewModel VM => extension.BrowserViewModel;
    readonly Calcium.Services.IMessenger messenger = Calcium.Dependency.Resolve<Calcium.Services.IMessenger>();

    public DeviceScriptHandlers(EnterpriseExtension extension)
	{
        this.extension = Calcium.AssertArg.IsNotNull(extension, nameof(extension));
    }

    public void Vibrate(uint? durationMS, uint? intervalMS, uint? count)
    {
        var vibrateController = Calcium.Dependency.Resolve<Calcium.Services.IVibrateController>();
        var settings = AppSettings.Instance;
        // A missing count means one vibration; the controller receives repeats beyond the first,
        // so a count of 0 performs no vibration.
        var loops = count ?? 1;
        if (loops == 0)
        {
            return;
        }

        // Omitted duration falls back to the configured VibrateDurationMS, and omitted interval
        // falls back to 0.
        var durationActual = (int)(durationMS ?? settings.VibrateDurationMS);
        var intervalActual = intervalMS ?? 0;

        // Runs on the thread pool and returns at once. Failures are logged as warnings and never
        // reach the script.
        Task.Run(async () =>
        {
            try
            {
                // For example, a count of 3 passes 2 repeats.
                await vibrateController.VibrateAsync((uint)durationActual, intervalActual, loops - 1);
            }
            catch (Exception exc)
            {
                Calcium.Dependency.Resolve<Calcium.Logging.ILog>().Warn("Exception thrown vibrating in script handler.", exc);
            }
        });
    }

    public JSPowerArgs GetDevicePower()
    {
        var powerService = Calcium.Dependency.Resolve<Calcium.Services.IPowerService>();
        var jsPower = JSPowerArgs.CreateUsingPowerService(powerService);
        return jsPower;
    }

    public void Beep(uint? durationMS, uint? toneFrequency)
    {
        var settings = AppSettings.Instance;
        // Each omitted argument is replaced separately, so a script may give a duration and still
        // use the default frequency.
        var beepDurationMS = durationMS ?? settings.BeepDurationMS;
        var beepFrequency = toneFrequency ?? settings.BeepFrequency;

        var beeper = Calcium.Dependency.Resolve<Services.IBeepService>();
        beeper.SoundTone(beepDurationMS, beepFrequency);
    }

    public void SoundToneFollowedBySilence(uint soundMS, uint silenceMS, uint repetitions, uint frequencyOfTone)
    {
        var beepService = Calcium.Dependency.Resolve<Services.IBeepService>();
        beepService.SoundToneFollowedBySilence(soundMS, silenceMS, repetitions, frequencyOfTone);
    }
}
