/*
 * Runs the two in-app billing steps of a subscription donation: GetProduct fetches the
 * subscription product, and PurchaseSafelyAsync buys it and hands a completed purchase to the
 * licensing service. Each method resolves its own IInAppBilling and connects for subscriptions. It
 * disconnects in a finally block only if the connect succeeded, so no connection is left open on
 * any path. Failures never propagate to the caller; they become toasts and log warnings, and
 * GetProduct returns null. The product returned by GetProduct is what PurchaseSafelyAsync expects,
 * since its ProductId, MicrosPrice and CurrencyCode are passed on after purchase.
 */
using System;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UI.Data;
using Lanrabex.Browser.Billing;
using Lanrabex.Browser.Billing.Abstractions;
using System.Threading.Tasks;
using System.Linq;
using Lanrabex.Browser.Enterprise.Licensing;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Licensing;

namespace Lanrabex.Browser.Licensing
{
	class GooglePlayDonator
	{
		/// <summary>
		/// Both fields stay null until first read through the Log and DialogService properties,
		/// which resolve them from Dependency once and cache them.
		/// </summary>
		private ILog log_UseProperty = null;
		private IDialogService dialogService_UseProperty = null;

		private ILog Log
		{
			get
			{
				if (log_UseProperty == null)
				{
					log_UseProperty = Dependency.Resolve<ILog>();
				}

				return log_UseProperty;
			}
		}

		private IDialogService DialogService
		{
			get
			{
				if (dialogService_UseProperty == null)
				{
					dialogService_UseProperty = Dependency.Resolve<IDialogService>();
				}

				return dialogService_UseProperty;
			}
		}

		/// <summary>
		/// Returns the first product reported for the single subscription ID. It returns null when
		/// connecting fails, when no product comes back, or when any call throws, and each of those
		/// cases shows a toast.
		/// </summary>
		public async Task<InAppBillingProduct> GetProduct()
		{
			InAppBillingProduct product = null;
			bool connected = false;
			IInAppBilling billing = null;

			try
			{
				billing = Dependency.Resolve<IInAppBilling>();

				// Connect to the billing service...
				connected = await billing.ConnectAsync(ItemType.Subscription).ConfigureAwait(true);
				if (!connected)
				{
					DialogService.ShowToastAsync(AppResources.Global_UnableToConnect);
					return product;
				}

				bool gotInfo = true;

				var productIds = new[] { EncryptedStrings.GooglePlayConsumer.SubscriptionMonthly };
				var products = await billing.GetProductInfoAsync(ItemType.Subscription, productIds).ConfigureAwait(true);
				// The null-conditional lets a null product list count the same as an empty one
				// instead of throwing.
				product = products?.FirstOrDefault();

				if (product == null)
				{
					Log.Warn("Monthly subscription info is null.");
					gotInfo = false;
				}

				if (!gotInfo)
				{
					DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
				}
			}
			catch (Exception ex)
			{
				Log.Warn("Unable to retrieve yearly subscription info.", ex);
				DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
			}
			finally
			{
				// Disconnect errors are caught and logged so they cannot replace the result. The
				// early return after a failed connect also passes through here, but connected is
				// false then.
				try
				{
					if (connected)
					{
						await billing.DisconnectAsync().ConfigureAwait(true);
					}
				}
				catch (Exception ex)
				{
					Log.Warn("Error disconnecting from in-app billing service.", ex);
				}
			}

			return product;
		}

		/// <summary>
		/// product must not be null, since its ProductId is read before purchase and its price
		/// details after. The device ID is sent as payload and must come back unchanged. A null
		/// purchase or a mismatched payload returns early, which skips the licensing step.
		/// </summary>
		public async Task PurchaseSafelyAsync(InAppBillingProduct product)
		{
			bool connected = false;
			IInAppBilling billing = null;
			InAppBillingPurchase purchase = null;

			try
			{
				billing = Dependency.Resolve<IInAppBilling>();

				// Connect to the billing service...
				connected = await billing.ConnectAsync(ItemType.Subscription).ConfigureAwait(true);
				if (!connected)
				{
					DialogService.ShowToastAsync(AppResources.Global_UnableToConnect);
					return;
				}

				var verifier = new PurchaseVerifier();

				// Buy the subscription, passing in a developer payload that identifies the device,
				// so that the owner of this subscription can be identified.
				var payload = UserIdentifiers.GetDeviceId();

				//Try to purchase this product
				purchase = await billing.PurchaseAsync(product.ProductId, ItemType.Subscription, payload, verifier).ConfigureAwait(true);


				//Possibility that a null came through
				if (purchase == null)
				{
					Log.Warn("Yearly subscription purchase is null.");
					DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
					return;
				}

				//Payload check
				if (purchase.Payload != payload)
				{
					Log.Error("Payload doesn't match after purchase.");
					DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
					return;
				}
			}
			catch (InAppBillingPurchaseException purchaseEx)
			{
				// Cancellation and already-owned errors are silent, and only other purchase errors
				// show the generic toast. In every catch path purchase stays null, so nothing is
				// licensed.
				switch (purchaseEx.PurchaseError)
				{
					case PurchaseError.UserCancelled:
						// The user canceled the order.
						break;

					case PurchaseError.AlreadyOwned:
						// You already own that item.
						break;

					default:
						DialogService.ShowToastAsync(AppResources.Global_UnknownError_Toast);
						break;
				}
			}
			catch (Exception ex)
			{
				Log.Warn("Unable to purchase item.", ex);
				DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
			}
			finally
			{
				try
				{
					if (connected)
					{
						await billing.DisconnectAsync().ConfigureAwait(true);
					}
				}
				catch (Exception ex)
				{
					Log.Warn("Error disconnecting from in-app billing service.", ex);
				}
			}

			// Runs after the finally block, so licensing and the thank-you dialog happen with the
			// billing connection already closed. A pending payment is accepted here along with the
			// purchased and free-trial states.
			if (purchase != null)
			{
				if (purchase.State == PurchaseState.Purchased ||
					purchase.State == PurchaseState.FreeTrial ||
					purchase.State == PurchaseState.PaymentPending)
				{
					var licensingService = Dependency.Resolve<IGooglePlayLicensingService>();
					licensingService.ReceivePurchase(purchase.Id, product.ProductId, product.MicrosPrice, product.CurrencyCode);
                    await DialogService.ShowMessageAsync(AppResources.Purchase_ThankYouForYourPurchase);
				}
			}
		}
	}
}
