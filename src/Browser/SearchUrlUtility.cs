using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser
{
	/// <summary>
	/// The search and homepage urls of each search provider.
	/// </summary>
	public class SearchUrlUtility
	{
		static readonly Regex cseIdRegex = new Regex("[?&]cx=" + Regex.Escape(WellKnownUrls.GoogleCseIdEncoded) + "|[?&]cx=" + Regex.Escape(WellKnownUrls.GoogleCseId), RegexOptions.IgnoreCase);

		/// <summary>
		/// The provider's search url, with the expression escaped into its query.
		/// </summary>
		public NavigationParameters CreateNavigationParameters(SearchProvider searchProvider, string searchExpression)
		{
			string query = Uri.EscapeDataString(searchExpression ?? string.Empty);
			string url = searchProvider switch
			{
				SearchProvider.Bing => "https://www.bing.com/search?q=" + query,
				SearchProvider.DuckDuckGo => "https://duckduckgo.com/?q=" + query,
				SearchProvider.Yahoo => "https://search.yahoo.com/search?p=" + query,
				SearchProvider.Yandex => "https://yandex.com/search/?text=" + query,
				SearchProvider.Baidu => "https://www.baidu.com/s?wd=" + query,
				SearchProvider.ThreeSixtySearch => "https://www.so.com/s?q=" + query,
				SearchProvider.Sogou => "https://www.sogou.com/web?query=" + query,
				_ => "https://cse.google.com/cse?cx=" + WellKnownUrls.GoogleCseIdEncoded + "&q=" + query,
			};

			return new NavigationParameters { Uri = new Uri(url) };
		}

		public string GetSearchHomepageForSearchProvider(SearchProvider searchProvider)
		{
			return searchProvider switch
			{
				SearchProvider.Bing => "https://www.bing.com/",
				SearchProvider.DuckDuckGo => "https://duckduckgo.com/",
				SearchProvider.Yahoo => "https://search.yahoo.com/",
				SearchProvider.Yandex => "https://yandex.com/",
				SearchProvider.Baidu => "https://www.baidu.com/",
				SearchProvider.ThreeSixtySearch => "https://www.so.com/",
				SearchProvider.Sogou => "https://www.sogou.com/",
				_ => "https://www.google.com/",
			};
		}

		/// <summary>
		/// Whether the url is on the site of one of the search providers.
		/// </summary>
		public bool IsSearchProviderUrl(Uri uri)
		{
			return uri != null && uri.IsAbsoluteUri && Enum.GetValues<SearchProvider>()
				.Any(provider => string.Equals(new Uri(GetSearchHomepageForSearchProvider(provider)).Host, uri.Host, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Removes the app's search engine id from a search url, so it is not shown or shared.
		/// </summary>
		public static string CleanPrivateInformationFromUrl(string url)
		{
			if (url == null)
			{
				return null;
			}

			return cseIdRegex.Replace(url, m => m.Value[0] == '?' ? "?" : string.Empty).Replace("?&", "?");
		}
	}

	/// <summary>
	/// Where to navigate to.
	/// </summary>
	public class NavigationParameters
	{
		public Uri Uri { get; set; }
	}
}
