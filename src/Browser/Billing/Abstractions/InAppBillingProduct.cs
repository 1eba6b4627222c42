namespace Lanrabex.Browser.Billing.Abstractions
{
	/// <summary>
	/// A store listing; MicrosPrice is in millionths of the currency unit.
	/// </summary>
	public class InAppBillingProduct
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public string ProductId { get; set; }
		public string LocalizedPrice { get; set; }
		public long MicrosPrice { get; set; }
		public string CurrencyCode { get; set; }
	}
}
