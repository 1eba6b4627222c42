/*
 * Answers networking calls from page script by reading and changing the device's network state
 * through INetworkConnectionService, which is resolved afresh on each call. Network status is
 * copied into JSNetworkInfo, a flat object of booleans, a string and an int that can be handed
 * back to script.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Calcium;
using Calcium.Concurrency;
using Calcium.Services;

using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    internal class NetworkingScriptHandlers
    {
        private EnterpriseExtension extension;
        private BrowserViewModel VM => extension.BrowserViewModel;

        private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();

        public NetworkingScriptHandlers(EnterpriseExtension extension)
        {
            this.extension = extension;
        }

        public JSNetworkInfo GetNetworkInfo()
        {
            return NetworkServiceToJSNetworkInfoConverter.Convert(Dependency.Resolve<INetworkConnectionService>());
        }

        public bool IsWifiEnabled()
        {
            var networkService = Dependency.Resolve<INetworkConnectionService>();
            return networkService.WifiEnabled;
        }

        /// <summary>
        /// Wi-Fi is switched by assigning the service property, and nothing here waits for the
        /// change to take effect.
        /// </summary>
        public void SetWifiEnabled(bool wifiEnabled)
        {
            var networkService = Dependency.Resolve<INetworkConnectionService>();
            networkService.WifiEnabled = wifiEnabled;
        }

        public async Task<IEnumerable<WirelessNetwork>> GetWirelessNetworksAsync()
        {
            var networkService = Dependency.Resolve<INetworkConnectionService>();
            return await networkService.GetWirelessNetworksAsync();
        }
    }

    public class NetworkServiceToJSNetworkInfoConverter
    {
        public static JSNetworkInfo Convert(INetworkConnectionService service)
        {
            // Each value is read from the service once, so the result is a snapshot. The
            // connection type enum is cast to its integer so the script side receives a number.
            return new JSNetworkInfo()
            {
                ApproachingDataLimit = service.ApproachingDataLimit,
                Connected = service.Connected,
                LimitData = service.LimitData,
                NetworkConnectionType = (int) service.NetworkConnectionType,
                Roaming = service.Roaming,
                Ssid = service.Ssid,
                WifiEnabled = service.WifiEnabled
            };
        }
    }

    /// <summary>
    /// The property names match what the converter fills, and no value tracks later changes in the
    /// service.
    /// </summary>
    public class JSNetworkInfo
    {
        public bool ApproachingDataLimit { get; set; }
        public bool Connected { get; set; }
        public bool LimitData { get; set; }
        public int NetworkConnectionType { get; set; }
        public bool Roaming { get; set; }
        public string Ssid { get; set; }
        public bool WifiEnabled { get; set; }
    }
}
