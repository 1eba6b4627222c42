namespace Lanrabex.Licensing
{
	/// <summary>
	/// Store ids of the app's own in-app products; each donation option starts with the donation prefix.
	/// </summary>
	static class KnownInAppPurchaseProductIds
	{
		public const string QualifiedForFreeUpgradeToStandardVersion = "QualifiedForFreeUpgradeToStandardVersion";

		public static class Donations
		{
			public const string ProductIdPrefix = "Donate";
			public const string DonateOption01 = ProductIdPrefix + "01";
			public const string DonateOption02 = ProductIdPrefix + "02";
			public const string DonateOption03 = ProductIdPrefix + "03";
			public const string DonateOption04 = ProductIdPrefix + "04";
		}
	}
}
