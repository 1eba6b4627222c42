namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// What to open and how: the url, which tab, whether the tab takes focus, the history and
	/// search options, the extension the page runs with, and where the request came from.
	/// </summary>
	public class NavigateCommandArgs
	{
		public string Url { get; set; }
		public TabMode TabMode { get; set; }
		public bool FocusTab { get; set; }
		public NavigationOptions Options { get; set; }
		public BrowserExtensionBase BrowserExtension { get; set; }
		public NavigateRequestOrigin Origin { get; set; }

		public NavigateCommandArgs(string url, TabMode tabMode, bool focusTab = true,
			NavigationOptions navigationOptions = NavigationOptions.SaveHistory,
			BrowserExtensionBase browserExtension = null, NavigateRequestOrigin requestOrigin = NavigateRequestOrigin.Internal)
		{
			Url = url;
			TabMode = tabMode;
			FocusTab = focusTab;
			Options = navigationOptions;
			BrowserExtension = browserExtension;
			Origin = requestOrigin;
		}
	}
}
