using System;

namespace Lanrabex.Browser.Billing.Abstractions
{
	/// <summary>
	/// A purchase as the store reports it; Payload is the developer payload given when buying.
	/// </summary>
	public class InAppBillingPurchase
	{
		public string Id { get; set; }
		public string ProductId { get; set; }
		public bool AutoRenewing { get; set; }
		public string Payload { get; set; }
		public string PurchaseToken { get; set; }
		public DateTime TransactionDateUtc { get; set; }
		public PurchaseState State { get; set; }
		public ConsumptionState ConsumptionState { get; set; }
	}
}
