namespace Lanrabex.Browser
{
	/// <summary>
	/// The app's hidden strings, with the members the code reads. Their values stay hidden: none is
	/// decoded or written out in plain text, so each is empty. With no licence public key no licence
	/// token verifies.
	/// </summary>
	internal static class EncryptedStrings
	{
		internal static readonly string PaidAppProductId = string.Empty;
		internal static readonly string CloudFriendInstallRequestPassword = string.Empty;
		internal static readonly string CloudFriendInstallRequestSalt = string.Empty;
		internal static readonly string CloudHtmlAppsDownloadUrl = string.Empty;
		internal static readonly string StoreRedirectUrlForFreeUpgrade = string.Empty;
		internal static readonly string YTWatchUrl = string.Empty;

		internal static class Licensing
		{
			internal static readonly string LiciumPublicKey = string.Empty;
			internal static readonly string IndustrialBrowserProductId = string.Empty;
			internal static readonly string LimiterApiKey = string.Empty;
			internal static readonly string DevicesEndpoint = string.Empty;
		}

		internal static class GooglePlayConsumer
		{
			internal static readonly string SubscriptionMonthly = string.Empty;
		}

		internal static class GooglePlayEnterprise
		{
			internal static readonly string SubscriptionYearly = string.Empty;
			internal static readonly string SubscriptionMonthly = string.Empty;
		}

		internal static class GoogleAnalytics
		{
			internal static readonly string Consumer = string.Empty;
			internal static readonly string Industrial = string.Empty;
		}

		internal static class UserAgents
		{
			internal static readonly string Windows8 = string.Empty;
		}
	}
}
