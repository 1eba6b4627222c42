namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// An add-in the user can buy in the app; its product id is its store id.
	/// </summary>
	public abstract class AddInBase
	{
		public string Id { get; set; }

		public string ProductId { get; set; }

		public string Title { get; set; }
	}
}
