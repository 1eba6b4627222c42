/*
 * Reads the current network state from INetworkConnectionService into JSNetworkChangedArgs and
 * publishes it to the page as networking.onConnectionChanged. The payload is camelCase JSON,
 * Base64-encoded so it fits inside the double-quoted script literal. It runs on network changes
 * and on application activation. Unlike the scan, button and NFC handlers, it does not check that
 * the page is visible, so a hidden page is still told. The page's return value is ignored, and a
 * failed invoke is only logged.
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
        /// Inject the Network Reception javascript event.
        /// </summary>
        private async Task SendNetworkAvailabilityChangedMessage()
        {
            // NOTE WELL: THIS METHOD IS CALLED ON A BACKGROUND THREAD

            var vm = this.BrowserViewModel;

            if (vm == null)
            {
                return;
            }

            // The service is resolved on every call, so each event reports the state at the time
            // it is sent.
            var networkConnectionService = Dependency.Resolve<INetworkConnectionService>();

            var jsonObject = new JSNetworkChangedArgs
            {
                Connected = networkConnectionService.Connected,
                Ssid = networkConnectionService.Ssid,
                WifiEnabled = networkConnectionService.WifiEnabled,
                Roaming = networkConnectionService.Roaming,
                LimitData = networkConnectionService.LimitData,
                ApproachingDataLimit = networkConnectionService.ApproachingDataLimit,
                NetworkConnectionType = (int)networkConnectionService.NetworkConnectionType
            };

            var json = JsonConvert.SerializeObject(jsonObject, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            var eventName = "networking.onConnectionChanged";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{eventName}\", \"{base64}\")";

            // vm was already checked for null; this guards against a view model that has no proxy
            // yet.
            if (vm?.browserProxy != null)
            {
                try
                {
                    // Nothing is read from the page's reply; this event is notification only.
                    await vm.browserProxy.InvokeScriptAsync(javascript);
                }
                catch (Exception error)
                {
                    this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 {json}", error);
                }
            }
        }

        /// <summary>
        /// Serialized camelCase; NetworkConnectionType is sent as the numeric enum value.
        /// </summary>
        private class JSNetworkChangedArgs
        {
            public string Ssid { get; set; }
            public bool Connected { get; set; }
            public bool WifiEnabled { get; set; }
            public bool Roaming { get; set; }
            public bool LimitData { get; set; }
            public bool ApproachingDataLimit { get; set; }
            public int NetworkConnectionType { get; set; }
        }
    }
}
