using System;
using System.Threading.Tasks;
using Lanrabex.Cloud;
using Lanrabex.Cloud.Licensing;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Cloud
{
	/// <summary>
	/// The app's cloud: device updates, friend installs and upgrade queries. This deployment has no
	/// cloud (DeploymentConfiguration.EnableCloud is false) and names no cloud address, so every call
	/// fails and no upgrade is ever granted.
	/// </summary>
	class CloudService : ServiceBase, ICloudService
	{
		/// <summary>
		/// The anonymous id used in place of the user's on the emulator, which has none.
		/// </summary>
		internal static string GetEmulatorAnonymousId() => "Emulator";

		private static Task<T> NotEnabled<T>() =>
			Task.FromException<T>(new InvalidOperationException("The cloud is not enabled in this deployment."));

		public Task<FriendInstallResponse> SendFriendInstallInfoAsync(FriendInstallInfo info) => NotEnabled<FriendInstallResponse>();

		public Task<EligibleUpgradeResponse> SendEligibleUpgradeQueryAsync(EligibleUpgradeQuery item) => NotEnabled<EligibleUpgradeResponse>();

		public Task AcquirePushChannelAsync() => NotEnabled<object>();

		public Task<DeviceUpdateResponse> SendDeviceUpdateNotification() => NotEnabled<DeviceUpdateResponse>();
	}
}
