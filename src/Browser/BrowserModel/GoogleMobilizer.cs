using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// Wraps a page's url in the mobilizer, which serves a simplified copy of the page, and
	/// unwraps it again.
	/// </summary>
	public static class GoogleMobilizer
	{
		const string mobilizerUrl = "http://www.google.com/gwt/x";
		static readonly Regex mobilizerRegex = new Regex(@"^https?://(www\.)?google\.[a-z.]+/gwt/x", RegexOptions.IgnoreCase);

		public static bool IsMobilizerUrl(string url) => url != null && mobilizerRegex.IsMatch(url);

		public static bool IsMobilizerUri(Uri uri) => uri != null && IsMobilizerUrl(uri.OriginalString);

		public static Uri TransfromStandardUriToMobilizerUri(string url, MobilizerMode mobilizerMode)
		{
			string noImages = mobilizerMode == MobilizerMode.EnabledWithoutImages ? "&noimg=1" : string.Empty;
			return new Uri(mobilizerUrl + "?u=" + Uri.EscapeDataString(url) + noImages);
		}

		/// <summary>
		/// The page's own url, taken from the mobilizer url's u parameter; any other url is
		/// returned as it is.
		/// </summary>
		public static string TransformMobilizerUrlToStandarUrl(string url)
		{
			if (!IsMobilizerUrl(url))
			{
				return url;
			}

			return GetQueryParameter(url, "u") ?? url;
		}

		public static string TransformMobilizerUriToStandardUrl(Uri uri) => uri == null ? null : TransformMobilizerUrlToStandarUrl(uri.OriginalString);

		public static Uri TransformMobilizerUriToStandardUri(Uri uri)
		{
			if (!IsMobilizerUri(uri))
			{
				return uri;
			}

			return Uri.TryCreate(TransformMobilizerUriToStandardUrl(uri), UriKind.RelativeOrAbsolute, out Uri result) ? result : uri;
		}

		public static Uri TransformMobilizerUriToStandarUri(Uri uri) => TransformMobilizerUriToStandardUri(uri);

		/// <summary>
		/// Takes the target of a search result's redirect link (/url?q=... or /url?url=...).
		/// </summary>
		public static bool TryExtractPageRedirectUrlFromGoogleSearchString(string url, out string newUrl)
		{
			newUrl = null;
			if (url == null || !Regex.IsMatch(url, @"^(https?://[^/]*google\.[a-z.]+)?/url\?", RegexOptions.IgnoreCase))
			{
				return false;
			}

			newUrl = GetQueryParameter(url, "q") ?? GetQueryParameter(url, "url");
			return newUrl != null;
		}

		static string GetQueryParameter(string url, string name)
		{
			var match = Regex.Match(url, @"[?&]" + name + "=([^&#]*)");
			return match.Success ? WebUtility.UrlDecode(match.Groups[1].Value) : null;
		}
	}
}
