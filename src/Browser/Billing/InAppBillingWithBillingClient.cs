/*
 * Implements in-app billing on top of the Google Play BillingClient. ConnectAsync builds the
 * client and starts its connection. It wires in a NativeBillingListener so that purchase updates
 * and disconnects flow back into OnPurchasesUpdated and OnBillingServiceDisconnected. The query,
 * purchase and consume methods all use that client, so ConnectAsync must run before any of them.
 * The created flag, guarded by locker, records whether a connection attempt is live and is shared
 * by ConnectAsync, DisconnectAsync and the disconnect paths. Completed purchases are not returned
 * by PurchaseAsync; the listener callback reports them to the Google Play licensing service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Android.App;
using Android.BillingClient.Api;
using Android.Content;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Java.Lang;
using Newtonsoft.Json.Linq;
using Lanrabex.Browser.Billing.Abstractions;
using Lanrabex.Browser.Enterprise.Licensing;
using Lanrabex.Browser.Services;
using Environment = System.Environment;
using PurchaseState = Lanrabex.Browser.Billing.Abstractions.PurchaseState;

namespace Lanrabex.Browser.Billing
{
	/// <summary>
	/// Keeps the linker from removing members, including the internal callbacks that are reached
	/// only through the listener.
	/// </summary>
	[Android.Runtime.Preserve(AllMembers = true)]
	public class InAppBillingWithBillingClient : InAppBillingBase
	{
		public InAppBillingWithBillingClient()
		{
			// The listener holds a reference back to this instance and forwards every native
			// callback to the internal On methods below.
			nativeBillingListener = new NativeBillingListener(this);
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		private readonly NativeBillingListener nativeBillingListener;
		/// <summary>
		/// Built anew by each ConnectAsync that passes the created check; it stays null until then,
		/// so the query methods fail if they are called first.
		/// </summary>
		private BillingClient billingClient;
		/// <summary>
		/// Set from the start of a connection attempt until DisconnectAsync, a service disconnect
		/// or the StartConnectionAsync callback clears it; it is only touched under locker.
		/// </summary>
		private bool created;
		private readonly object locker = new object();

		protected override void Dispose(bool disposing)
		{
			// Any exception while ending or disposing the client is swallowed so that base.Dispose
			// always runs.
			try
			{
				if (billingClient != null)
				{
					billingClient?.EndConnection();
					billingClient?.Dispose();
				}
			}
			catch (System.Exception)
			{
			}

			base.Dispose(disposing);
		}

		internal void OnPurchasesUpdated(BillingResult p0, IList<Purchase> p1)
		{
			// Catches and logs everything so that no exception propagates back into the native
			// listener callback.
			try
			{
				OnPurchasesUpdatedCore(p0, p1);
			}
			catch (System.Exception ex)
			{
				Dependency.Resolve<ILog>().Error($"OnPurchasesUpdateCore threw exception.", ex);
			}
		}

        void OnPurchasesUpdatedCore(BillingResult p0, IList<Purchase> p1)
		{
			// Ignores any non-Ok result and a null list; nothing is reported in that case.
			if (p0.ResponseCode != BillingResponseCode.Ok || p1 == null)
			{
				return;
			}

			var state = PurchaseState.Unknown;
			foreach (var purchase in p1)
			{
				switch (purchase.PurchaseState)
				{
					case Android.BillingClient.Api.PurchaseState.Pending:
						state = PurchaseState.PaymentPending;
						break;
					case Android.BillingClient.Api.PurchaseState.Purchased:
						state = PurchaseState.Purchased;
						break;
					case Android.BillingClient.Api.PurchaseState.Unspecified:
						state = PurchaseState.Unknown;
						break;
				}

				if (state == PurchaseState.Purchased)
				{
					foreach (var product in purchase.Products)
					{
						// Each product in a multi-product purchase is reported separately under
						// the same order id. A thank-you message is shown once per product, and
						// the dialog task is not awaited.
						var licensingService = Dependency.Resolve<IGooglePlayLicensingService>();
						licensingService.ReceivePurchase(purchase.OrderId, product,
							0L, string.Empty);
						
						Dependency.Resolve<IDialogService>().ShowMessageAsync(AppResources.Purchase_ThankYouForYourPurchase);
					}
				}
			}
		}

		internal void OnBillingServiceDisconnected()
		{
			lock (locker)
			{
				// Lets the next ConnectAsync build a new client instead of returning early.
				created = false;
			}
		}

		internal void OnBillingSetupFinished(BillingResult p0)
		{
		}

		internal void OnConsumeResponse(BillingResult p0, string p1)
		{
		
		}

		public override bool InTestingMode { get; set; }

		public async override Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase)
		{
			lock (locker)
			{
				// The flag is set before the client exists, so a concurrent caller gets true at
				// once even though the connection may not be ready yet.
				if (created)
				{
					return true;
				}
				created = true;
			}

			var context = Dependency.Resolve<Context>();

			// EnablePendingPurchases allows purchases to arrive in the Pending state, and the
			// listener receives the purchase updates for this client.
			billingClient = BillingClient.NewBuilder(context)
				.EnablePendingPurchases().SetListener(nativeBillingListener).Build();

			// The callback given to StartConnectionAsync clears created, so a later ConnectAsync
			// builds a fresh client.
			await billingClient.StartConnectionAsync(() =>
			{
				lock (locker)
				{
					created = false;
				}
			});

			// Returns true whenever no exception was thrown; setup success is not checked here.
			return true;
		}

		public override Task DisconnectAsync()
		{
			lock (locker)
			{
				// Calling this twice, or before connecting, does nothing.
				if (!created)
				{
					return Task.CompletedTask;
				}

				created = false;
				// The client is ended but kept; the next ConnectAsync replaces it.
				billingClient?.EndConnection();
			}

			return Task.CompletedTask;
		}

		private string GetProductType(ItemType itemType)
		{
			// Maps to the Play product type strings; any other ItemType throws before a query is
			// sent.
			switch (itemType)
			{
				case ItemType.InAppPurchase:
					return BillingClient.SkuType.Inapp;
				case ItemType.Subscription:
					return BillingClient.SkuType.Subs;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(itemType), $"Unknown ItemType: '{itemType}'");
			}
		}

		public async override Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
		{
			var productType = GetProductType(itemType);

			// All ids share one product type, so in-app and subscription ids need separate calls.
			var prods = new List<QueryProductDetailsParams.Product>();
			foreach (string productId in productIds)
			{
				var prod = QueryProductDetailsParams.Product.NewBuilder().SetProductId(productId)
					.SetProductType(productType).Build();
				
				prods.Add(prod);
			}

			var skuDetailsParams = QueryProductDetailsParams.NewBuilder().SetProductList(prods).Build();

			var productDetails = await billingClient.QueryProductDetailsAsync(skuDetailsParams);

			// A non-Ok response code or a missing list becomes a BillingException rather than an
			// empty result.
			if (productDetails.Result.ResponseCode != BillingResponseCode.Ok)
			{
				throw new BillingException(
					$"Failed to get billing details. response code:{productDetails.Result.ResponseCode}.");
			}

			if (productDetails.ProductDetails == null)
			{
				throw new BillingException("Failed to get billing details. ProductDetails was null.");
			}

			var products = new List<InAppBillingProduct>();
			foreach (var productDetail in productDetails.ProductDetails)
			{
				var product = new InAppBillingProduct()
				{
					Name = productDetail.Name,
					Description = productDetail.Description,
					ProductId = productDetail.ProductId
				};


				if (itemType == ItemType.Subscription)
				{
					// The break keeps only the first pricing phase of each offer, and each later
					// offer overwrites the one before it. With two offers, for example, the price
					// comes from the second offer's first phase.
					foreach (var offer in productDetail.GetSubscriptionOfferDetails())
					{
						foreach (var phase in offer.PricingPhases.PricingPhaseList)
						{
							product.LocalizedPrice = phase.FormattedPrice;
							// Micros are millionths of the currency unit, so 1990000 means 1.99.
							product.MicrosPrice = phase.PriceAmountMicros;
							product.CurrencyCode = phase.PriceCurrencyCode;

							break;
						}
					}
					
					
				}
				else if (itemType == ItemType.InAppPurchase)
				{
					var details = productDetail.GetOneTimePurchaseOfferDetails();
					if (details == null)
					{
						throw new BillingException("GetOneTimePurchaseOfferDetails resulted in null");
					}

					product.MicrosPrice = details.PriceAmountMicros;
					product.LocalizedPrice = details.FormattedPrice;
					product.CurrencyCode = details.PriceCurrencyCode;
				}
				else
				{
					throw new System.ArgumentOutOfRangeException(nameof(itemType), $"Unknown ItemType: '{itemType}'");
				}

				products.Add(product);
			}

			return products;
		}

		public async override Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType,
			IInAppBillingVerifyPurchase verifyPurchase = null)
		{
			var productType = GetProductType(itemType);

			var paramsBuilder = QueryPurchasesParams.NewBuilder().SetProductType(productType);
			var purchases = await billingClient.QueryPurchasesAsync(paramsBuilder.Build());

			if (purchases == null)
			{
				throw new BillingException("QueryPurchasesAsync resulted in null.");
			}

			if (purchases.Result.ResponseCode != BillingResponseCode.Ok)
			{
				throw new BillingException("QueryPurchasesAsync returned non-Ok response code: " +
				                           purchases.Result.ResponseCode);
			}

			// A null list means there are no purchases, so an empty sequence is returned instead
			// of an exception.
			if (purchases.Purchases == null)
			{
				return Enumerable.Empty<InAppBillingPurchase>();
			}

			var results = new List<InAppBillingPurchase>();
			foreach (var purchase in purchases.Purchases)
			{
				var item = new InAppBillingPurchase();
				
				// Only the first product id of each purchase is kept.
				foreach (var product in purchase.Products)
				{
					item.ProductId = product;
					break;
				}
				   
				item.AutoRenewing = purchase.IsAutoRenewing;
				item.Id = purchase.OrderId;
				item.Payload = purchase.DeveloperPayload;
				item.TransactionDateUtc = ToUTcTime(purchase.PurchaseTime);

				// Unspecified, and any other state, map to Unknown.
				item.State = purchase.PurchaseState switch
				{
					Android.BillingClient.Api.PurchaseState.Purchased => PurchaseState.Purchased,
					Android.BillingClient.Api.PurchaseState.Pending => PurchaseState.PaymentPending,
					_ => PurchaseState.Unknown
				};
				
				results.Add(item);
			}
			
			return results;
		}

		/// <summary>
		/// Returns a DateTime of kind Utc; for example, 1500 gives one and a half seconds after the
		/// Unix epoch.
		/// </summary>
		private DateTime ToUTcTime(long unixMS)
		{
			// Unix time stamp is milliseconds past epoch
			System.DateTime dateTime = DateTimeOffset.FromUnixTimeMilliseconds(unixMS).UtcDateTime;
			return dateTime;
		}

		public async override Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType,
			string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
		{
			var productType = GetProductType(itemType);

			var productDetailsParams = QueryProductDetailsParams.Product.NewBuilder()
				.SetProductType(productType)
				.SetProductId(productId)
				.Build();

			var productDetailsQueryParams = QueryProductDetailsParams.NewBuilder()
				.SetProductList(new [] {productDetailsParams})
				.Build();
			
			// Looks up the single product so that its details can be handed to the billing flow;
			// the first returned entry is used.
			var productDetails = await billingClient.QueryProductDetailsAsync(productDetailsQueryParams);
			
			if (productDetails == null)
			{
				throw new BillingException("QueryProductDetailsAsync returned null");
			}
			
			if (productDetails.Result == null)
			{
				throw new BillingException("productDetails.Result is null");
			}

			if (productDetails.Result.ResponseCode != BillingResponseCode.Ok)
			{
				throw new BillingException("QueryProductDetailsAsync response code was: " + productDetails.Result.ResponseCode); 
			}
			
			var productDetail = productDetails.ProductDetails.FirstOrDefault();
			if (productDetail == null)
			{
				throw new BillingException("productDetails.ProductDetails.FirstOrDefault() is null.");
			}

			var detailsParms = BillingFlowParams.ProductDetailsParams.NewBuilder()
				.SetProductDetails(productDetail)
				.Build();

			var flowParams = BillingFlowParams.NewBuilder()
				.SetProductDetailsParamsList(new[] {detailsParms})
				.Build();

			// The flow is shown over the Activity resolved from the container, so one must be
			// registered.
			var activity = Dependency.Resolve<Activity>();
			var result = billingClient.LaunchBillingFlow(activity, flowParams);
			if (result == null)
			{
				throw new BillingException("LaunchBillingFlow returned null.");
			}
			
			if (result.ResponseCode != BillingResponseCode.Ok)
			{
				throw new BillingException("LaunchBillingFlow returned null.");
			}

			// The outcome of the flow is delivered later through OnPurchasesUpdated, not through
			// this method's return value.
			return null;
		}

		public async override Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken)
		{
			// The token identifies the purchase to consume; the product id is only copied into the
			// result.
			var consumeParams = ConsumeParams.NewBuilder().SetPurchaseToken(purchaseToken).Build();
			var consumeResult = await billingClient.ConsumeAsync(consumeParams);
			if (consumeResult == null)
			{
				throw new BillingException("ConsumeAsync returned null result.");
			}

			if (consumeResult.BillingResult == null)
			{
				throw new BillingException("consumeResult.BillingResult is null");
			}

			if (consumeResult.BillingResult.ResponseCode != BillingResponseCode.Ok)
			{
				throw new BillingException(
					"Expected consumeResult.BillingResult.ResponseCode to be 'Ok'. Actual: " +
					consumeResult.BillingResult.ResponseCode);
			}

			// The result is built locally, and its transaction time is the moment of consumption,
			// not the original purchase time.
			return new InAppBillingPurchase
			{
				ConsumptionState = ConsumptionState.Consumed,
				State = PurchaseState.Purchased,
				TransactionDateUtc = DateTime.UtcNow,
				ProductId = productId,
				Payload = string.Empty,
				AutoRenewing = false,
				PurchaseToken = purchaseToken
			};
		}

		public async override Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, ItemType itemType,
			string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
		{
			// Unlike the other methods, this one checks readiness first and reports
			// ServiceUnavailable.
			if (!billingClient.IsReady)
			{
				throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable,
					"BillingClient is not ready.");
			}

			Calcium.AssertArg.IsNotNull(payload, nameof(payload));

			var purchases = await GetPurchasesAsync(itemType, verifyPurchase);
			// Prefers a matching purchase that is not yet consumed, then falls back to any
			// purchase with the same product id and payload.
			var purchase = purchases.FirstOrDefault((p) => (p.ProductId == productId) && (p.Payload == payload) &&
			                                               (p.ConsumptionState == ConsumptionState.NoYetConsumed));

			if (purchase == null)
			{
				purchase = purchases.FirstOrDefault((p) => (p.ProductId == productId) && (p.Payload == payload));
			}

			if (purchase == null)
			{
				throw new InAppBillingPurchaseException(PurchaseError.NotOwned,
					"Unable to find a purchase with matching product id and payload");
			}

			// Delegates to the token-based overload, which performs the consume and builds the
			// result.
			return await ConsumePurchaseAsync(productId, purchase.PurchaseToken);
		}
	}
}
