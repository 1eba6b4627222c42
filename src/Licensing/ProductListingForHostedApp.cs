using Newtonsoft.Json;

namespace Lanrabex.Licensing
{
	/// <summary>
	/// A product an HTML app's user owns; ProductId is the app's own id, without the package prefix.
	/// </summary>
	public class ProductListingForHostedApp
	{
		public string ProductId { get; set; }

		public string ToJson() => JsonConvert.SerializeObject(this);
	}
}
