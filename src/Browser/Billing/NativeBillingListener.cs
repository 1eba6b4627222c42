/*
 * Adapts the BillingClient's Java listener interfaces to InAppBillingWithBillingClient by
 * forwarding each callback unchanged to the matching internal method of the instance given at
 * construction. Deriving from Java.Lang.Object lets an instance be passed to the native client as
 * its listener.
 */
using System.Collections.Generic;
using Android.BillingClient.Api;
using Calcium.Logging;
using Java.Lang;
using Lanrabex.Browser.Billing.Abstractions;

namespace Lanrabex.Browser.Billing
{
	[Android.Runtime.Preserve(AllMembers = true)]
	public class NativeBillingListener : Object, IPurchasesUpdatedListener, IBillingClientStateListener, IConsumeResponseListener
	{
		private readonly InAppBillingWithBillingClient inAppBilling;

		public NativeBillingListener(InAppBillingWithBillingClient inAppBilling)
		{
			this.inAppBilling = inAppBilling;
		}
		public void OnPurchasesUpdated(BillingResult p0, IList<Purchase> p1)
		{
			inAppBilling.OnPurchasesUpdated(p0, p1);
		}

		public void OnBillingServiceDisconnected()
		{
			inAppBilling.OnBillingServiceDisconnected();
		}

		public void OnBillingSetupFinished(BillingResult p0)
		{
			inAppBilling.OnBillingSetupFinished(p0);
		}

		public void OnConsumeResponse(BillingResult p0, string p1)
		{
			inAppBilling.OnConsumeResponse(p0, p1);

		}
	}
}
