namespace Lanrabex.InAppPurchasing
{
	/// <summary>
	/// A store product the user owns.
	/// </summary>
	public class ProductListing
	{
		public string ProductId { get; set; }
	}
}
