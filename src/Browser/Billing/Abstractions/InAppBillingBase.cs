/*
 * Common base for the store billing implementations: subclasses supply connecting, product and
 * purchase queries, purchasing and consuming, and override Dispose(bool) to release resources.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Billing.Abstractions
{
	/// <summary>
	/// Base of the billing implementations: Dispose calls Dispose(true) once.
	/// </summary>
	public abstract class InAppBillingBase : IInAppBilling
	{
		private bool disposed;

		public abstract bool InTestingMode { get; set; }
		public abstract Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);
		public abstract Task DisconnectAsync();
		public abstract Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
		public abstract Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
		public abstract Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);
		public abstract Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken);
		public abstract Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);

		public void Dispose()
		{
			// The flag is set before Dispose(true), so repeated or re-entrant calls return at once
			// and subclasses release resources only once.
			if (disposed)
				return;
			disposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
