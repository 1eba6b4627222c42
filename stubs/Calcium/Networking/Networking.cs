// Stands in for Calcium's networking types: connection info and its change message, URL/HTML
// encoding helpers, and a network connection service that polls this machine's network state.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Calcium.Messaging;
using Calcium.Networking;

namespace Calcium.Networking
{
	/// <summary>Values match the page script API: 0 none, 1 LAN, 2 mobile broadband.</summary>
	public enum NetworkConnectionType { None, Lan, MobileBroadband }

	public class NetworkConnectionInfo
	{
		public NetworkConnectionType NetworkConnectionType { get; set; }
		public bool LimitData { get; set; }
	}

	/// <summary>Published when the connection type changes; the payload is the new connection.</summary>
	public class NetworkAvailabilityChangedMessage : MessageBase<NetworkConnectionInfo>
	{
		public NetworkAvailabilityChangedMessage(object sender, NetworkConnectionInfo info) : base(sender, info) { }
	}

	public static class WebUtilityExtended
	{
		public static string UrlEncode(string value) => WebUtility.UrlEncode(value);
		public static string UrlDecode(string value) => WebUtility.UrlDecode(value);
		public static string HtmlEncode(string value) => WebUtility.HtmlEncode(value);
		public static string HtmlDecode(string value) => WebUtility.HtmlDecode(value);
	}
}

namespace Calcium.Services
{
	public class WirelessNetwork
	{
		public string Bssid { get; set; }
		public string Ssid { get; set; }
		public string Capabilities { get; set; }
		public bool IsPasspointNetwork { get; set; }
		public int Level { get; set; }
		public string OperatorFriendlyName { get; set; }
	}

	public interface INetworkConnectionService
	{
		bool Connected { get; }
		NetworkConnectionType NetworkConnectionType { get; }
		string Ssid { get; }
		bool WifiEnabled { get; set; }
		bool Roaming { get; }
		bool LimitData { get; }
		bool ApproachingDataLimit { get; }
		Task<IEnumerable<WirelessNetwork>> GetWirelessNetworksAsync();
	}

	/// <summary>
	/// Checks the network every <c>pollIntervalMs</c> milliseconds and publishes a
	/// NetworkAvailabilityChangedMessage when the connection type changes.
	/// </summary>
	public class NetworkConnectionService : INetworkConnectionService
	{
		readonly Timer timer;
		NetworkConnectionType type;

		public NetworkConnectionService(int pollIntervalMs)
		{
			type = Detect();
			timer = new Timer(_ => Poll(), null, pollIntervalMs, pollIntervalMs);
		}

		static NetworkConnectionType Detect()
			=> NetworkInterface.GetIsNetworkAvailable() ? NetworkConnectionType.Lan : NetworkConnectionType.None;

		void Poll()
		{
			var now = Detect();
			if (now != type)
			{
				type = now;
				Dependency.Resolve<IMessenger>().PublishAsync(new NetworkAvailabilityChangedMessage(this,
					new NetworkConnectionInfo { NetworkConnectionType = now, LimitData = LimitData }));
			}
		}

		public bool Connected => type != NetworkConnectionType.None;
		public NetworkConnectionType NetworkConnectionType => type;
		/// <summary>This machine has no Wi-Fi radio the app can see, so there is no SSID.</summary>
		public string Ssid => null;
		public bool WifiEnabled { get; set; }
		public bool Roaming => false;
		public bool LimitData => false;
		public bool ApproachingDataLimit => false;
		public Task<IEnumerable<WirelessNetwork>> GetWirelessNetworksAsync() => Task.FromResult<IEnumerable<WirelessNetwork>>(Array.Empty<WirelessNetwork>());
	}
}
