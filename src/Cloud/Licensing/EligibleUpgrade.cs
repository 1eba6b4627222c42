using Lanrabex.Cryptography;

namespace Lanrabex.Cloud.Licensing
{
	/// <summary>
	/// Asks the cloud whether the user qualifies for a free upgrade from the given licence type.
	/// </summary>
	public class EligibleUpgradeQuery
	{
		public short ApplicationId { get; set; }
		public string UserToBeUpgradedAnonymousId { get; set; }
		public short FromAppLicenseTypeId { get; set; }
	}

	/// <summary>
	/// The cloud's answer; it is trusted only when its hash verifies over the signature below.
	/// </summary>
	public class EligibleUpgradeResponse : IHashableSignature
	{
		public bool QualifiedForUpgrade { get; set; }
		public bool UpgradeOfferAvailable { get; set; }
		public short ToAppLicenseTypeId { get; set; }
		public int UpgradeOfferId { get; set; }
		public byte[] Hash { get; set; }

		public string GetHashSalt() => UpgradeOfferId.ToString();

		public string GetHashableSignature() => $"{QualifiedForUpgrade}|{UpgradeOfferAvailable}|{ToAppLicenseTypeId}|{UpgradeOfferId}";
	}

	public class FriendInstallResponse
	{
		public FriendInstallResponseValue FriendInstallResponseValue { get; set; }
	}
}
