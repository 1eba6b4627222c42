/*
 * Thrown for a failed purchase, carrying the PurchaseError code beside the message.
 */
using System;

namespace Lanrabex.Browser.Billing.Abstractions
{
	public class InAppBillingPurchaseException : Exception
	{
		public PurchaseError PurchaseError { get; }

		public InAppBillingPurchaseException(PurchaseError error, string message) : base(message)
		{
			PurchaseError = error;
		}
	}
}
