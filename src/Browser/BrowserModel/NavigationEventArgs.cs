using System;
using System.Net;

namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// Raised before the web view loads a url; setting Cancel keeps it from loading.
	/// </summary>
	public class NavigatingEventArgs : EventArgs
	{
		public NavigatingEventArgs(Uri uri)
		{
			Uri = uri;
		}

		public Uri Uri { get; }

		public bool Cancel { get; set; }
	}

	/// <summary>
	/// Raised when a url fails to load; a handler that deals with it sets Handled.
	/// </summary>
	public class NavigationFailedEventArgs : EventArgs
	{
		public NavigationFailedEventArgs(Uri uri)
		{
			Uri = uri;
		}

		public Uri Uri { get; }

		public bool Handled { get; set; }
	}

	/// <summary>
	/// Removes the affiliate redirect wrapper from urls; no affiliate rules are configured, so no
	/// url is rewritten to one.
	/// </summary>
	public class UrlAffiliator
	{
		public bool RewriteUrl(string currentUrl, string url, out string rewrittenUrl)
		{
			rewrittenUrl = url;
			return false;
		}

		/// <summary>
		/// The target of an affiliate redirect url; any other text is returned as it is.
		/// </summary>
		public static string RemoveAffiliationRedirect(string url)
		{
			string prefix = WellKnownUrls.AffiliateRedirect;
			return url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? WebUtility.UrlDecode(url.Substring(prefix.Length)) : url;
		}
	}
}
