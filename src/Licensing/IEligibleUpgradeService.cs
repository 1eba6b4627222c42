/*
 * Converts FriendInstallInfo to and from encrypted text and handles a launch-protocol string. It
 * also checks upgrade qualification and fetches upgrade offers asynchronously.
 */
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Cloud.Licensing;

namespace Lanrabex.Licensing
{
    internal interface IEligibleUpgradeService
	{
        FriendInstallInfo DecryptFriendInstallInfo(string encryptedText);
		string EncryptFriendInstallInfo(FriendInstallInfo plainText);
		/// <summary>
		/// The nullable result lets this call finish without producing a response value.
		/// </summary>
		Task<FriendInstallResponseValue?> ProcessLaunchProtocol(string friendInstallInfo);
		Task DetectQualifiedForUpgradeAsync();
        Task<EligibleUpgradeResponse> GetUpgradeOfferAsync();
	}
}
