namespace Lanrabex.Browser.Analytics
{
	/// <summary>
	/// Event categories, as the code sends them elsewhere by name.
	/// </summary>
	static class AnalyticsCategories
	{
		public const string Browser = "Browser";
		public const string Licensing = "Licensing";
	}
}
