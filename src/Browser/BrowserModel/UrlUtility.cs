using System;
using System.Text.RegularExpressions;

namespace Lanrabex.Browser.BrowserModel
{
	class UrlUtility
	{
		/// <summary>
		/// Removes the first occurrence of key=value, matching the key case-insensitively. Example:
		/// "a?x=1&amp;k=2&amp;y=3" with key "k" gives "a?x=1&amp;y=3". Returns url unchanged when
		/// the key is absent.
		/// </summary>
		internal static string RemoveQueryStringByKey(string url, string key)
		{
			var newUrl = url;

			var qsQuery = $"{key}=";

			// first lets check if the querystring is in the middle of the query
			var startIndex = url.IndexOf($"&{qsQuery}", StringComparison.OrdinalIgnoreCase);

			// Only the ampersand before the parameter is dropped, so the following "&..." keeps
			// its own separator.
			if (startIndex > -1)
			{
				string nextQueryParam = null;

				// see if there is another parameter after the one we are removing
				var nextfirstAmpersandIndex = url.IndexOf('&', startIndex + 1);

				if (nextfirstAmpersandIndex > -1)
				{
					nextQueryParam =  url.Substring(nextfirstAmpersandIndex, url.Length - nextfirstAmpersandIndex);
				}

				// replace the current key and value with an empty string
				newUrl =  url.Substring(0, startIndex) + nextQueryParam;

				return newUrl;
			}

			// second lets see if it is the first query param
			startIndex = url.IndexOf($"?{qsQuery}", StringComparison.OrdinalIgnoreCase);

			// For "a?k=2&y=3" the result is "a?y=3". For "a?k=2" it is "a?", with the question
			// mark kept.
			if (startIndex > -1)
			{
				var nextParams = string.Empty;

				// see if there is another parameter after the one we are removing
				var nextSecondAmpersandIndex = url.IndexOf('&', startIndex);
				
				if (nextSecondAmpersandIndex != -1)
				{
					nextParams = url.Substring(nextSecondAmpersandIndex + 1, url.Length - nextSecondAmpersandIndex - 1);
				}

				// advance the ? to leave it in place
				startIndex++;

				// replace the current key and value with an empty string
				newUrl = url.Substring(0, startIndex) + nextParams;

				return newUrl;
			}

			return newUrl;
		}

		public string RemoveProtocolAndSubdomain(string url)
		{
			var match = protocolAndSubdomainRegex.Match(url);
			if (!match.Success)
			{
				return url;
			}

			var result = match.Groups["domain"].Value + match.Groups["path"].Value;
			return result;
		}

		/// <summary>
		/// Whitespace in the pattern is ignored. The greedy ".*\." in the first branch makes the
		/// domain group take the final two labels only.
		/// </summary>
		private Regex protocolAndSubdomainRegex = new Regex(@"
\s*(?<protocol>[\w]+:\/\/)+(?:.*\.(?<domain>[\w-]+\.[\w-]+) | (?<domain>[\w-]+\.[\w-]+))(?<path>\/.*)?\s*
", RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
	}
}
