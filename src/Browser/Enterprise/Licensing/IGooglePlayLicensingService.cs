/*
 * A licensing service that takes in purchase records by purchase id, product id, microsPrice and
 * currency code, and inherits the cached flag and async check of ILicensedAware.
 */
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Enterprise.Licensing
{
	/// <summary>
	/// DefaultType names GooglePlayLicensingService as the implementation, shared as a singleton.
	/// </summary>
	[DefaultType(typeof(GooglePlay.GooglePlayLicensingService), Singleton = true)]
	interface IGooglePlayLicensingService : ILicensedAware
	{
		void ReceivePurchase(string purchaseId, string productId, long microsPrice, string currencyCode);
	}
}
