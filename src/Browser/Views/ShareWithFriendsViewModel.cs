/*
 * Builds and shares a friend-install link for a free upgrade offer. The offer details come from
 * EligibleUpgradeResponse, which must be set before the command runs. They are combined with the
 * application and user identifiers, encrypted by the resolved IEligibleUpgradeService, URL-encoded
 * and appended to a store redirect URL. The share launcher then sends that URL with a localized
 * title and message.
 */
using System;
using System.Windows.Input;
using Calcium;
using Calcium.ComponentModel;
using Lanrabex.Browser;
using Lanrabex.Browser.Cloud;
using Calcium.LauncherModel.Launchers;
using Lanrabex.Cloud.Licensing;
using Lanrabex.Licensing;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public class ShareWithFriendsViewModel : CustomViewModel
    {
        private readonly ErrorHandlingCommand sendFriendInstallRequestCommand;
        private EligibleUpgradeResponse eligibleUpgradeResponse;

        public ShareWithFriendsViewModel()
        {
            sendFriendInstallRequestCommand = new ErrorHandlingCommand("Send Friend Install Request", SendFriendInstallRequest);
        }

		public ICommand SendFriendInstallRequestCommand 
		{ 
			get { return this.sendFriendInstallRequestCommand; }
		}

		private void SendFriendInstallRequest(object arg)
		{
		    var launcher = Dependency.Resolve<IShareLinkLauncher>();
		    // eligibleUpgradeResponse is dereferenced here, so running the command while it is
		    // null throws a NullReferenceException.
		    var info = new FriendInstallInfo
		    {
                CurrentApplicationId = DeploymentConfiguration.ApplicationId,
		        UpgradableApplicationId = DeploymentConfiguration.BetaConfiguration ? (short)3 : DeploymentConfiguration.ApplicationId,
                ToAppLicenseTypeId = eligibleUpgradeResponse.ToAppLicenseTypeId,
                UpgradeOfferId = eligibleUpgradeResponse.UpgradeOfferId,
                UserToBeUpgradedAnonymousId = UserIdentifiers.GetUserId(),
            };

		    // When no user id is available, an emulator run takes its id from
		    // CloudService.GetEmulatorAnonymousId. Anywhere else the request stops with an
		    // exception, and nothing is shared.
		    if (string.IsNullOrWhiteSpace(info.UserToBeUpgradedAnonymousId))
		    {
		        if (ExecutionEnvironment.UsingEmulator)
		        {
		            info.UserToBeUpgradedAnonymousId = CloudService.GetEmulatorAnonymousId();
		        }
		        else
		        {
		            throw new Exception("SendFriendInstallRequest: userAnonymousIdentifier should not be null or white space.");
		        }
		    }

		    var service = Dependency.Resolve<IEligibleUpgradeService>();
		    var encrypted = service.EncryptFriendInstallInfo(info);
		    
            service.DecryptFriendInstallInfo(encrypted);

		    // URL-encoding keeps any reserved characters in the encrypted text intact once it is
		    // appended to the redirect URL.
		    var escapedEncryptData = Calcium.Networking.WebUtilityExtended.UrlEncode(encrypted);
		    var url = EncryptedStrings.StoreRedirectUrlForFreeUpgrade + escapedEncryptData;

		    launcher.Description = string.Format(AppResources.FreeUpgrade_InstallRequest_ShareLink_Message_Format01, url);
		    launcher.LinkUri = new Uri(url, UriKind.Absolute);
            launcher.Title = AppResources.FreeUpgrade_InstallRequest_ShareLink_Title;

		    // The flag is set before the launcher is shown, so it stays on even if the share is
		    // then abandoned.
		    AppSettings.Instance.AwaitingFriendInstallUpgrade = true;

		    AnalyticsService.SendEvent("Licensing", "Sharing Friend Install Request", "UpgradeOfferId: " + info.UpgradeOfferId);

		    launcher.Show();
		}

        public EligibleUpgradeResponse EligibleUpgradeResponse
        {
            get { return this.eligibleUpgradeResponse; }
            set { Set(ref this.eligibleUpgradeResponse, value); }
        }
    }
}
