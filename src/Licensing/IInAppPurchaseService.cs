/*
 * Checks whether the user owns an in-app product, buys one by id and lists owned products. Each
 * purchase reports a PurchaseAddInResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanrabex.InAppPurchasing;

namespace Lanrabex.Licensing
{
    internal interface IInAppPurchaseService
	{
        bool OwnsProduct(string productId);

        Task<PurchaseAddInResult> PurchaseProductAsync(string productId);

        /// <summary>
        /// This overload adds a package id alongside the product id.
        /// </summary>
        Task<PurchaseAddInResult> PurchaseProductAsync(string packageId, string productId);

        Task<IEnumerable<ProductListingForHostedApp>> GetOwnedProductsForHostedAppAsync(string productId);

        /// <summary>
        /// Takes a product id prefix rather than a complete id.
        /// </summary>
        Task<IEnumerable<ProductListing>> GetOwnedProductsAsync(string productIdPrefix);
    }
}
