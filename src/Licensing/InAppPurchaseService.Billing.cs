/*
 * Buys in-app products and lists the owned ones through the IInAppBilling service, opening a
 * connection for each operation and closing it in a finally block. Successful purchases and every
 * purchased item the store lists are recorded in licenseCache. OwnsProduct reads that cache
 * without contacting the store, so ownership only shows there after a purchase or a listing call.
 * Listings filter the purchased ids by a prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Billing.Abstractions;
using Lanrabex.InAppPurchasing;

namespace Lanrabex.Licensing
{
	/// <summary>
	/// The store side: purchases and ownership go through the billing service; a product counts as
	/// owned only when the store reports it purchased.
	/// </summary>
	partial class InAppPurchaseService
	{
		bool IInAppPurchaseService.OwnsProduct(string productId)
		{
			// Ids never cached read as not owned; entries are only ever set to true here.
			return licenseCache.TryGetValue(productId, out bool owned) && owned;
		}

		private async Task<PurchaseAddInResult> PurchaseProductCoreAsync(string productId)
		{
			var billing = Dependency.Resolve<IInAppBilling>();
			// A failed connect returns before the try, so no disconnect is attempted.
			if (!await billing.ConnectAsync(ItemType.InAppPurchase))
				return PurchaseAddInResult.Failed;
			try
			{
				var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase, UserIdentifiers.GetDeviceId());
				// Any state other than Purchased, or no result at all, counts as failed and leaves
				// the cache unchanged.
				if (purchase == null || purchase.State != PurchaseState.Purchased)
					return PurchaseAddInResult.Failed;

				licenseCache[productId] = true;
				await Messenger.PublishAsync(new InAppPurchaseMadeMessage(this, productId));
				return PurchaseAddInResult.Success;
			}
			catch (InAppBillingPurchaseException ex) when (ex.PurchaseError == PurchaseError.UserCancelled)
			{
				return PurchaseAddInResult.Cancelled;
			}
			catch (InAppBillingPurchaseException ex) when (ex.PurchaseError == PurchaseError.AlreadyOwned)
			{
				// Already owned is reported without marking the product in the cache.
				return PurchaseAddInResult.AlreadyOwned;
			}
			catch (Exception ex)
			{
				Log.Warn("Unable to purchase product " + productId, ex);
				return PurchaseAddInResult.Failed;
			}
			finally
			{
				await billing.DisconnectAsync();
			}
		}

		/// <summary>
		/// Product ids the store reports purchased, caching each as owned.
		/// </summary>
		private async Task<List<string>> GetPurchasedProductIdsAsync()
		{
			var billing = Dependency.Resolve<IInAppBilling>();
			if (!await billing.ConnectAsync(ItemType.InAppPurchase))
				return new List<string>();
			try
			{
				// Errors from the listing aren't caught here; they reach the caller after the
				// disconnect.
				var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
				var ids = purchases.Where(p => p.State == PurchaseState.Purchased).Select(p => p.ProductId).ToList();
				foreach (var id in ids)
					licenseCache[id] = true;
				return ids;
			}
			finally
			{
				await billing.DisconnectAsync();
			}
		}

		async Task<IEnumerable<ProductListingForHostedApp>> IInAppPurchaseService.GetOwnedProductsForHostedAppAsync(string packageId)
		{
			// The underscore keeps package app1 from matching app10_x; for app1_pro the listing
			// gets ProductId pro.
			string prefix = packageId + "_";
			return (await GetPurchasedProductIdsAsync()).Where(id => id.StartsWith(prefix))
				.Select(id => new ProductListingForHostedApp { ProductId = id.Substring(prefix.Length) }).ToList();
		}

		async Task<IEnumerable<ProductListing>> IInAppPurchaseService.GetOwnedProductsAsync(string productIdPrefix)
		{
			return (await GetPurchasedProductIdsAsync()).Where(id => id.StartsWith(productIdPrefix))
				.Select(id => new ProductListing { ProductId = id }).ToList();
		}
	}
}
