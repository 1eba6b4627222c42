/*
 * Publishes the current power state to the page as device.onPowerChanged. It builds JSPowerArgs
 * from the resolved IPowerService, serializes it to camel-case JSON, Base64-encodes it for a
 * double-quoted script literal and calls publishNativeEvent_HSV12. The battery and power-source
 * handlers in the main file invoke it. Nothing is sent while the browser is absent or hidden, and
 * script failures are logged.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension
    {
        /// <summary>
        /// Injects the device.onPowerChanged javascript event.
        /// </summary>
        private async Task InvokeBatteryJavaScriptEvent()
        {
            var vm = this.BrowserViewModel;
            if (vm == null || !vm.Visible)
            {
                return;
            }

            var powerService = Dependency.Resolve<IPowerService>();
            var jsPowerEvent = JSPowerArgs.CreateUsingPowerService(powerService);

            var json = JsonConvert.SerializeObject(jsPowerEvent, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            var jsEventName = "device.onPowerChanged";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{jsEventName}\", \"{base64}\")";

            try
            {
                await vm.browserProxy.InvokeScriptAsync(javascript);
            }
            catch (Exception error)
            {
                this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 {json}", error);
            }
        }
    }
}
