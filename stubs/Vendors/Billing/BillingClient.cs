// Stand-in for the Play Billing library (Android.BillingClient.Api): a store that answers unpaid. It
// lists a product asked for, with no offer; its purchase flow ends cancelled; it holds no purchase
// unless a test adds one to Purchases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Android.BillingClient.Api
{
	public enum BillingResponseCode { Ok = 0, UserCancelled = 1, ItemNotOwned = 8 }

	public enum PurchaseState { Unspecified = 0, Purchased = 1, Pending = 2 }

	public class BillingResult
	{
		public BillingResponseCode ResponseCode { get; set; }

		internal static BillingResult Of(BillingResponseCode code) => new BillingResult { ResponseCode = code };
	}

	public interface IPurchasesUpdatedListener { void OnPurchasesUpdated(BillingResult p0, IList<Purchase> p1); }

	public interface IBillingClientStateListener { void OnBillingServiceDisconnected(); void OnBillingSetupFinished(BillingResult p0); }

	public interface IConsumeResponseListener { void OnConsumeResponse(BillingResult p0, string p1); }

	public class Purchase
	{
		public PurchaseState PurchaseState { get; set; }
		public IList<string> Products { get; set; } = new List<string>();
		public string ProductType { get; set; }
		public string OrderId { get; set; }
		public string PurchaseToken { get; set; }
		public string DeveloperPayload { get; set; }
		public bool IsAutoRenewing { get; set; }
		public long PurchaseTime { get; set; }
	}

	public class BillingClient : IDisposable
	{
		public static class SkuType { public const string Inapp = "inapp"; public const string Subs = "subs"; }

		/// <summary>What the store holds for this user: nothing, unless a test adds a purchase.</summary>
		public static readonly List<Purchase> Purchases = new List<Purchase>();

		private IPurchasesUpdatedListener listener;

		public bool IsReady { get; private set; }

		public static Builder NewBuilder(Context context) => new Builder();

		public class Builder
		{
			private IPurchasesUpdatedListener listener;
			public Builder EnablePendingPurchases() => this;
			public Builder SetListener(IPurchasesUpdatedListener value) { listener = value; return this; }
			/// <summary>
			/// Build succeeds with no listener set, unlike the Play Billing library, which throws
			/// when no purchases-updated listener was given; EnablePendingPurchases changes nothing
			/// here.
			/// </summary>
			public BillingClient Build() => new BillingClient { listener = listener };
		}

		public Task<BillingResult> StartConnectionAsync(Action onDisconnected)
		{
			// The client is ready at once with Ok, and onDisconnected is never called, unlike the
			// library, whose setup can fail and whose connection can later drop.
			IsReady = true;
			return Task.FromResult(BillingResult.Of(BillingResponseCode.Ok));
		}

		public void EndConnection() => IsReady = false;

		public void Dispose() => EndConnection();

		/// <summary>
		/// Each product asked for comes back whatever its id or type, with the id as its Name and
		/// no Description; the library returns only products the store knows.
		/// </summary>
		public Task<QueryProductDetailsResult> QueryProductDetailsAsync(QueryProductDetailsParams queryParams) =>
			Task.FromResult(new QueryProductDetailsResult
			{
				Result = BillingResult.Of(BillingResponseCode.Ok),
				ProductDetails = queryParams.Products.Select(p => new ProductDetails { ProductId = p.ProductId, Name = p.ProductId }).ToList()
			});

		public Task<QueryPurchasesResult> QueryPurchasesAsync(QueryPurchasesParams queryParams)
		{
			lock (Purchases)
				return Task.FromResult(new QueryPurchasesResult
				{
					Result = BillingResult.Of(BillingResponseCode.Ok),
					Purchases = Purchases.Where(p => p.ProductType == queryParams.ProductType).ToList()
				});
		}

		/// <summary>The buyer doesn't pay: the flow starts, then reports a cancelled purchase.</summary>
		public BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams flowParams)
		{
			// The listener runs inside this call, before Ok is returned, and activity and
			// flowParams are ignored; in the library the update arrives later.
			listener?.OnPurchasesUpdated(BillingResult.Of(BillingResponseCode.UserCancelled), null);
			return BillingResult.Of(BillingResponseCode.Ok);
		}

		public Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams)
		{
			lock (Purchases)
			{
				bool held = Purchases.RemoveAll(p => p.PurchaseToken == consumeParams.PurchaseToken) > 0;
				return Task.FromResult(new ConsumeResult
				{
					BillingResult = BillingResult.Of(held ? BillingResponseCode.Ok : BillingResponseCode.ItemNotOwned),
					PurchaseToken = consumeParams.PurchaseToken
				});
			}
		}
	}

	public class QueryProductDetailsResult { public BillingResult Result { get; set; } public IList<ProductDetails> ProductDetails { get; set; } }

	public class QueryPurchasesResult { public BillingResult Result { get; set; } public IList<Purchase> Purchases { get; set; } }

	public class ConsumeResult { public BillingResult BillingResult { get; set; } public string PurchaseToken { get; set; } }

	public class ProductDetails
	{
		public string ProductId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

		/// <summary>No offer: the store names no price.</summary>
		public IList<SubscriptionOfferDetails> GetSubscriptionOfferDetails() => new List<SubscriptionOfferDetails>();

		/// <summary>
		/// This is null for every product, while the library gives a one-time product its offer
		/// details.
		/// </summary>
		public OneTimePurchaseOfferDetails GetOneTimePurchaseOfferDetails() => null;

		public class SubscriptionOfferDetails { public PricingPhases PricingPhases { get; set; } }
		public class PricingPhases { public IList<PricingPhase> PricingPhaseList { get; set; } }
		public class PricingPhase { public string FormattedPrice { get; set; } public long PriceAmountMicros { get; set; } public string PriceCurrencyCode { get; set; } }
		public class OneTimePurchaseOfferDetails { public string FormattedPrice { get; set; } public long PriceAmountMicros { get; set; } public string PriceCurrencyCode { get; set; } }
	}

	public class QueryProductDetailsParams
	{
		internal IList<Product> Products = new List<Product>();

		public static Builder NewBuilder() => new Builder();

		public class Builder
		{
			private readonly QueryProductDetailsParams built = new QueryProductDetailsParams();
			public Builder SetProductList(IList<Product> products) { built.Products = products; return this; }
			public QueryProductDetailsParams Build() => built;
		}

		public class Product
		{
			internal string ProductId, ProductType;

			public static Builder NewBuilder() => new Builder();

			public class Builder
			{
				private readonly Product built = new Product();
				public Builder SetProductId(string id) { built.ProductId = id; return this; }
				public Builder SetProductType(string type) { built.ProductType = type; return this; }
				public Product Build() => built;
			}
		}
	}

	public class QueryPurchasesParams
	{
		internal string ProductType;

		public static Builder NewBuilder() => new Builder();

		public class Builder
		{
			private readonly QueryPurchasesParams built = new QueryPurchasesParams();
			public Builder SetProductType(string type) { built.ProductType = type; return this; }
			public QueryPurchasesParams Build() => built;
		}
	}

	public class BillingFlowParams
	{
		internal IList<ProductDetailsParams> Products;

		public static Builder NewBuilder() => new Builder();

		public class Builder
		{
			private readonly BillingFlowParams built = new BillingFlowParams();
			public Builder SetProductDetailsParamsList(IList<ProductDetailsParams> list) { built.Products = list; return this; }
			public BillingFlowParams Build() => built;
		}

		public class ProductDetailsParams
		{
			internal ProductDetails Details;

			public static Builder NewBuilder() => new Builder();

			public class Builder
			{
				private readonly ProductDetailsParams built = new ProductDetailsParams();
				public Builder SetProductDetails(ProductDetails details) { built.Details = details; return this; }
				public ProductDetailsParams Build() => built;
			}
		}
	}

	public class ConsumeParams
	{
		internal string PurchaseToken;

		public static Builder NewBuilder() => new Builder();

		public class Builder
		{
			private readonly ConsumeParams built = new ConsumeParams();
			public Builder SetPurchaseToken(string token) { built.PurchaseToken = token; return this; }
			public ConsumeParams Build() => built;
		}
	}
}
