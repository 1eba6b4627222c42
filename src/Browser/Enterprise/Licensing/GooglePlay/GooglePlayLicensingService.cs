/*
 * Decides whether the user holds a Google Play subscription and caches that answer in a local
 * setting. CheckStatusAsync asks GetPurchase through IsLicensedAsync, stores any definite answer
 * and publishes a ChildLicensedStateChangedMessage when it differs from the cached value.
 * ReceivePurchase marks the setting true directly after a purchase. The service subscribes to the
 * messenger once initialization completes.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Billing.Abstractions;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Enterprise.Licensing.GooglePlay
{
	using Lanrabex.Licensing;
	using Lanrabex.Licensing.LicenseModel;

	internal class GooglePlayLicensingService : ServiceBase, IGooglePlayLicensingService, ILicensedAware
	{
		private static readonly string settingKey = "GooglePlayLicensed";

		public GooglePlayLicensingService()
		{
			this.Initialized += HandleInitialized;
		}

		void HandleInitialized(object sender, EventArgs e)
		{
			Messenger.Subscribe(this);
		}

		#region Implementation of ILicensingService

		/// <summary>
		/// Reads the cached flag, which is false when the setting has never been written.
		/// </summary>
		public bool LicensedCachedValue => Dependency.Resolve<ISettingsService>().GetSetting(settingKey, false);

		public async Task CheckStatusAsync()
		{
			var wasLicensed = this.LicensedCachedValue;
			var licensed = await this.IsLicensedAsync();
			// Only a failed billing connection yields null, which leaves the cached setting and
			// subscribers untouched; an exception while querying yields false, which is stored.
			if (licensed != null)
			{
				Dependency.Resolve<ISettingsService>().SetSetting(settingKey, licensed, Calcium.SettingsModel.StorageLocation.Local);

				if (wasLicensed != licensed)
				{
					await Messenger.PublishAsync(new ChildLicensedStateChangedMessage(this, licensed.Value));
				}
			}
		}

		public async Task<bool?> IsLicensedAsync()
		{
			var result = await this.GetPurchase();
			return result.Item1;
		}

		public async Task<(bool?, InAppBillingPurchase)> GetPurchase()
		{
			bool connected = false;
			IInAppBilling billing = null;
			try
			{
				billing = Dependency.Resolve<IInAppBilling>();

				// Each call opens its own billing connection and the finally block closes it, so
				// GetPurchase can be called repeatedly.
				connected = await billing.ConnectAsync(ItemType.Subscription);
				if (!connected)
				{
					return (null, null);
				}

				var purchases = await billing.GetPurchasesAsync(ItemType.Subscription, null);

				foreach (var purchase in purchases)
				{
					var id = purchase.ProductId;
					var isValidState = false;
					switch (purchase.State)
					{
						case PurchaseState.Purchased:
						case PurchaseState.Restored:
						case PurchaseState.FreeTrial:
							isValidState = true;
							break;

						default:
							break;
					}

					if (isValidState)
					{
						// The first purchase in a valid state whose product id begins with
						// "yearly" or "monthly" wins; for example a restored "monthly_x" returns
						// (true, purchase).
						if (id.StartsWith("yearly") || id.StartsWith("monthly"))
						{
							return (true, purchase);
						}
					}
				}

				return (false, null);
			}
			catch (Exception e)
			{
				Log.Warn("Unable to retrieve yearly subscription info.", e);

				return (false, null);
			}
			finally
			{
				try
				{
					// Disconnects only when the connection succeeded; a disconnect failure is
					// logged and never replaces the returned result.
					if (connected && billing != null)
						await billing.DisconnectAsync();
				}
				catch (Exception e)
				{
					Log.Warn("GooglePlayLicensingService. Error disconnecting from in-app billing service.", e);
				}
			}
		}

		private async Task<bool> ConfirmSingleDevice(string userId)
		{
			var productId = EncryptedStrings.Licensing.IndustrialBrowserProductId;
			var limiterClient = new LimiterClient();
			var status = await limiterClient.GetStatusAsync(EncryptedStrings.Licensing.LimiterApiKey, EncryptedStrings.Licensing.LiciumPublicKey, productId, UserIdentifiers.GetUserId(), userId);
			return status.Licensed;
		}

		public void ReceivePurchase(string purchaseId, string productId, long microsPrice, string currencyCode)
		{
			Dependency.Resolve<ISettingsService>().SetSetting(settingKey, true, Calcium.SettingsModel.StorageLocation.Local);

			AnalyticsService.SendTransaction(purchaseId, productId, microsPrice, currencyCode);

			// Published without awaiting, so ReceivePurchase returns before subscribers handle the
			// change.
			Messenger.PublishAsync(new ChildLicensedStateChangedMessage(sender: this, isLicensed: true));
		}

		#endregion
	}
}
