namespace Lanrabex.Browser
{
	/// <summary>
	/// The search provider used until the user chooses one: Baidu in China, else Google.
	/// </summary>
	public static class SearchProviderDefaultDeterminer
	{
		public static SearchProvider GetDefaultSearchProvider()
		{
			return UICultureUtility.IsChina() ? SearchProvider.Baidu : SearchProvider.Google;
		}
	}
}
