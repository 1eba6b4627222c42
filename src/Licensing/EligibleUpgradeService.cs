/*
 * Handles the friend-install upgrade offer. It asks a cloud service whether this user qualifies
 * for a free upgrade and verifies the response hash. If the user qualifies, it shows a dialog and
 * starts an in-app purchase. It also encrypts FriendInstallInfo into a URL-safe string for
 * sharing, and decrypts such strings before reporting the info to the cloud with this user's
 * anonymous id. A volatile flag guarded by a lock keeps at most one availability check running,
 * and a Resuming message starts a check in the background.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.ComponentModel;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Cloud;
using Lanrabex.Cloud.Licensing;
using Lanrabex.Cryptography;
using Lanrabex.ServiceModel;
using FriendInstallInfo = Lanrabex.Cloud.Licensing.FriendInstallInfo;
using EligibleUpgradeResponse = Lanrabex.Cloud.Licensing.EligibleUpgradeResponse;
using System.Threading;
using Lanrabex.Analytics;

namespace Lanrabex.Licensing
{
    class EligibleUpgradeService : ServiceBase, IEligibleUpgradeService, Calcium.Messaging.IMessageSubscriber<ApplicationLifeCycleMessage>
    {
        /// <summary>
        /// True while DetectUpgradeAvailabilityCoreAsync runs; volatile makes the unlocked
        /// fast-path read see the latest value.
        /// </summary>
        private volatile bool upgradeAvailableCheckInProgress;
        private readonly Object upgradeAvailableCheckInProgressLock = new object();

        public EligibleUpgradeService()
        {
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        Task Calcium.Messaging.IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            // All three guards must pass: cloud enabled, state Resuming, and an upgrade awaited in
            // settings.
            if (!DeploymentConfiguration.EnableCloud)
                return Task.CompletedTask;

            if (message.State != ApplicationLifeCycleState.Resuming)
                return Task.CompletedTask;

            if (!AppSettings.Instance.AwaitingFriendInstallUpgrade)
                return Task.CompletedTask;

            // The work is queued to the thread pool and then posted to the UI context. The handler
            // returns at once, while the check and any dialog it shows run on the UI context, and
            // failures there are logged instead of propagated.
            ThreadPool.QueueUserWorkItem(delegate
            {
                UISynchronizationContext.Post(async delegate
                {
                    try
                    {
                        await DetectUpgradeAvailabilityCoreAsync();
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("Unable to detect upgrade availability.", ex);
                    }
                });
            });
            return Task.CompletedTask;
        }

        async Task IEligibleUpgradeService.DetectQualifiedForUpgradeAsync()
        {
            await DetectUpgradeAvailabilityCoreAsync();
        }

        private async Task DetectUpgradeAvailabilityCoreAsync()
        {
            // Double-checked: the unlocked read returns early in the common case, and the locked
            // test-and-set lets only one caller claim the flag.
            if (upgradeAvailableCheckInProgress)
                return;
            lock (upgradeAvailableCheckInProgressLock)
            {
                if (!upgradeAvailableCheckInProgress)
                    upgradeAvailableCheckInProgress = true;
                else
                    return;
            }
            // The finally block clears the flag even if the query or the purchase throws, so later
            // checks are not blocked.
            try
            {
                EligibleUpgradeResponse response = await SendEligibleUpgradeQueryAsync();
                // A null response, including one rejected by hash verification, means no upgrade.
                if (response != null && response.QualifiedForUpgrade)
                    await PerformUpgradeAsync();
            }
            finally
            {
                lock (upgradeAvailableCheckInProgressLock)
                {
                    upgradeAvailableCheckInProgress = false;
                }
            }
        }

        /// <summary>
        /// Returns the verified response without acting on it; the in-progress flag does not apply
        /// here.
        /// </summary>
        async Task<EligibleUpgradeResponse> IEligibleUpgradeService.GetUpgradeOfferAsync()
        {
            var response = await SendEligibleUpgradeQueryAsync();
            return response;
        }

        private async Task PerformUpgradeAsync()
        {
            string dialogBody = AppResources.FreeUpgrade_YouveQualifiedDialog_Body;
            string caption = AppResources.FreeUpgrade_YouveQualifiedDialog_Caption;
            await Dependency.Resolve<IDialogService>().ShowMessageAsync(dialogBody, caption);
            // The purchase starts only after the dialog task completes.
            await Dependency.Resolve<IInAppPurchaseService>().PurchaseProductAsync(KnownInAppPurchaseProductIds.QualifiedForFreeUpgradeToStandardVersion);
        }

        async Task<Lanrabex.Cloud.Licensing.EligibleUpgradeResponse> SendEligibleUpgradeQueryAsync()
        {
            EligibleUpgradeQuery query = new EligibleUpgradeQuery();
            query.ApplicationId = DeploymentConfiguration.ApplicationId;
            string userAnonymousId = UserIdentifiers.GetUserId();
            // On an emulator, a missing user id is replaced with the emulator id; on a device it
            // is an error.
            if (string.IsNullOrWhiteSpace(userAnonymousId))
            {
                if (ExecutionEnvironment.UsingEmulator)
                {
                    userAnonymousId = CloudService.GetEmulatorAnonymousId();
                }
                else
                {
                    throw new Exception("SendEligibleUpgradeQueryAsync: userAnonymousIdentifier should not be null or white space.");
                }
            }
            query.UserToBeUpgradedAnonymousId = userAnonymousId;
            // The current license type is sent as its numeric value, cast to short.
            query.FromAppLicenseTypeId = (short)DeploymentConfiguration.GetAppLicenseType();
            ICloudService cloudService = Dependency.Resolve<ICloudService>();
            IAnalyticsService analyticsService = Dependency.Resolve<IAnalyticsService>();
            string message = string.Format("ApplicationId: {0} FromAppLicenseTypeId: {1}", query.ApplicationId, query.FromAppLicenseTypeId);
            analyticsService.SendEvent("Licensing", "Send Eligible Upgrade Query",message);
            EligibleUpgradeResponse response = await cloudService.SendEligibleUpgradeQueryAsync(query);

            // A response whose hash fails verification is logged and returned as null, so callers
            // treat it the same as no response.
            if (response!=null && !Dependency.Resolve<ICryptographyService>().VerifyHash(response))
            {
                Log.Warn("Task<EligibleUpgradeResponse> SendEligibleUpgradeQueryAsync - Hashes don't match");
                return null;
            }
            return response;
        }

        async Task<FriendInstallResponseValue?> IEligibleUpgradeService.ProcessLaunchProtocol(string encryptedFriendInstallInfo)
        {
            AssertArg.IsNotNull(encryptedFriendInstallInfo, "friendInstallInfo", "ProcessLaunchProtocol");

            // Only the free configuration handles friend-install links; any other configuration
            // returns null before decrypting.
            if (!DeploymentConfiguration.Free)
                return null;

            FriendInstallInfo info;
            try
            {
                info = DecryptFriendInstallInfoCore(encryptedFriendInstallInfo);
            }
            catch (Exception ex)
            {
                // Decryption and parsing failures are wrapped together with the raw parameter
                // text.
                throw new Exception("Unable to populate FriendInstallInfo from parameter value: " + encryptedFriendInstallInfo, ex);
            }

            string userAnonymousId = UserIdentifiers.GetUserId();
            if (string.IsNullOrWhiteSpace(userAnonymousId))
            {
                if (ExecutionEnvironment.UsingEmulator)
                {
                    userAnonymousId = CloudService.GetEmulatorAnonymousId();
                }
                else
                {
                    throw new Exception("ProcessLaunchProtocol: userAnonymousIdentifier should not be null or white space.");
                }
            }
            info.FriendAnonymousId = userAnonymousId;

            ICloudService cloudService = Dependency.Resolve<ICloudService>();
            // The device notification is best effort: a failure is logged and the friend-install
            // info is still sent.
            try
            {
                await cloudService.SendDeviceUpdateNotification();
            }
            catch (Exception ex)
            {
                Log.Warn("ProcessLaunchProtocol: Unable to send device update notification in response.", ex);
            }

            FriendInstallResponse response;
            // Unlike the notification, a failure here is logged and rethrown to the caller.
            try
            {
                response = await cloudService.SendFriendInstallInfoAsync(info);
            }
            catch (Exception ex)
            {
                Log.Warn("Unable to send friend install info.", ex);
                throw;
            }

            FriendInstallResponseValue result = response.FriendInstallResponseValue;
            // Only this outcome shows a dialog, but every outcome is returned.
            if (result==FriendInstallResponseValue.FriendHadAppPreviouslyInstalled)
            {
                await Dependency.Resolve<IDialogService>().ShowDialogAsync(
                    AppResources.FreeUpgrade_PreviouslyInstalled_Dialog_Body);
            }
            return result;
        }

        FriendInstallInfo IEligibleUpgradeService.DecryptFriendInstallInfo(string encryptedText)
        {
            AssertArg.IsNotNull(encryptedText, "encryptedText", "DecryptFriendInstallInfo");
            return DecryptFriendInstallInfoCore(encryptedText);
        }

        private FriendInstallInfo DecryptFriendInstallInfoCore(string encryptedText)
        {
            // Reverses the output of EncryptFriendInstallInfo: a leading "//" and one trailing "/"
            // are stripped, "-" and "_" map back to "+" and "/", and "=" padding is restored.
            if (encryptedText.StartsWith("//"))
                encryptedText = encryptedText.Substring(2);

            if (encryptedText.EndsWith("/"))
                encryptedText = encryptedText.Substring(0, encryptedText.Length - 1);

            encryptedText = encryptedText.Replace('-', '+').Replace('_', '/');
            var l = encryptedText.Length;
            // Pads to a multiple of four: for length 22, (4 - 22 % 4) % 4 = 2, so two "=" are
            // added; for length 24, the outer modulo gives 0.
            encryptedText = encryptedText.PadRight(l + (4 - l % 4) % 4, '=');

            // The password and salt must match the ones EncryptFriendInstallInfo uses.
            string encrypted = Dependency.Resolve<ICryptographyService>().DecryptString(
                encryptedText,
                EncryptedStrings.CloudFriendInstallRequestPassword,
                EncryptedStrings.CloudFriendInstallRequestSalt);

            FriendInstallInfo info = new FriendInstallInfo();
            // The decrypted text is parsed as URL parameters into the new info object.
            info.FromUrlParameter(encrypted);
            return info;
        }

        string IEligibleUpgradeService.EncryptFriendInstallInfo(FriendInstallInfo info)
        {
            ICryptographyService cs = Dependency.Resolve<ICryptographyService>();
            string text = info.ConvertToUrlParameterForSharing();
            string encrypted = cs.EncryptString(text,
                EncryptedStrings.CloudFriendInstallRequestPassword,
                EncryptedStrings.CloudFriendInstallRequestSalt,
                EncryptionOptions.EncodeAsAscii);

            // Makes the text URL-safe by dropping "=" padding and mapping "+" to "-" and "/" to
            // "_"; DecryptFriendInstallInfoCore undoes each step.
            return encrypted.Replace("=", string.Empty).Replace('+', '-').Replace('/', '_');
        }
    }
}
