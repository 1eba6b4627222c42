namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// What is remembered for a page in a tab's history, or for a domain: the scroll position,
	/// private mode, reading mode, and whether images are shown (null: the app setting applies).
	/// </summary>
	public class UrlPreferences
	{
		public UrlPreferences()
		{
		}

		public UrlPreferences(string url)
		{
			Url = url;
		}

		public string Url { get; set; }
		public bool? ShowImages { get; set; }
		public int VerticalScrollOffset { get; set; }
		public bool PrivateMode { get; set; }
		public bool ReadingModeEnabled { get; set; }
	}
}
