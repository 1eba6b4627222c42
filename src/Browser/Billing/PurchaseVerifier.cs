using System.Threading.Tasks;
using Lanrabex.Browser.Billing.Abstractions;

namespace Lanrabex.Browser.Billing
{
	/// <summary>
	/// Verifies a store purchase's signature. The store's public key is one of the hidden strings
	/// and is absent, so no signature verifies.
	/// </summary>
	public class PurchaseVerifier : IInAppBillingVerifyPurchase
	{
		public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
		{
			return Task.FromResult(false);
		}
	}
}
