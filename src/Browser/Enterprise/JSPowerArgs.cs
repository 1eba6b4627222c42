/*
 * Captures a snapshot of device power status in a serializable object, copied from an
 * IPowerService by a static factory method.
 */
using Calcium.Device;
using Calcium.Services;
using System;
using System.Reflection;

namespace Lanrabex.Browser.Enterprise
{
    [Serializable, Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class JSPowerArgs
    {
        public DevicePowerSource PowerSource { get; set; }
        public int RemainingBatteryMinutes { get; set; }
        public int RemainingBatteryPercent { get; set; }
        public BatteryState BatteryState { get; set; }

        public static JSPowerArgs CreateUsingPowerService(IPowerService powerService)
        {
            JSPowerArgs args = new JSPowerArgs
            {
                BatteryState = powerService.BatteryState,
                PowerSource = powerService.PowerSource,
                RemainingBatteryMinutes = (int)powerService.RemainingBatteryDischargeTime.TotalMinutes,
                RemainingBatteryPercent = powerService.RemainingBatteryChargePercent,
            };

            return args;
        }
    }
}
