/*
 * Offers query-string helpers built on WebUtilityExtended decoding: ParseQueryString turns the
 * part after the first '?' into a map from key to decoded value, and ReplaceQueryStringParameter
 * uses that map to set one parameter and rebuild the URL's query.
 */
using Calcium.Networking;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;

namespace YTExtractor
{
    [Obfuscation(Exclude = false, Feature = "stringencryption", ApplyToMembers = true)]
    static class HttpHelper
    {
        public static string HtmlDecode(string value)
        {
            return WebUtilityExtended.HtmlDecode(value);
        }

        public static IDictionary<string, string> ParseQueryString(string s)
        {
            if (s.Contains("?"))
            {
                s = s.Substring(s.IndexOf('?') + 1);
            }

            var dictionary = new Dictionary<string, string>();
            // Each pair is split on '='; a pair such as 'b' or 'c=1=2' gets an empty value, so
            // 'a=1&b' yields a→1 and b→empty. A key repeated in the input makes Dictionary.Add
            // throw.
            foreach (string vp in Regex.Split(s, "&"))
            {
                var strings = Regex.Split(vp, "=");
                dictionary.Add(strings[0], strings.Length == 2 ? UrlDecode(strings[1]) : string.Empty);
            }

            return dictionary;
        }

        public static string ReplaceQueryStringParameter(string currentPageUrl, string paramToReplace, string newValue)
        {
            var urlSearchParams = HttpHelper.ParseQueryString(currentPageUrl);
            // This sets or adds the parameter. Values are percent-encoded again when the query is
            // rebuilt.
            urlSearchParams[paramToReplace] = newValue;

            var sb = new System.Text.StringBuilder();
            bool first = true;
            foreach (var urlSearchParam in urlSearchParams)
            {
                if (!first)
                {
                    sb.Append("&");
                }

                // Keys are appended as parsed, while values go through Uri.EscapeDataString, so a
                // value 'x y' is written as 'x%20y'.
                sb.Append(urlSearchParam.Key);
                sb.Append("=");
                sb.Append(Uri.EscapeDataString(urlSearchParam.Value ?? string.Empty));
                first = false;
            }

            // UriBuilder replaces only the query and keeps the rest of currentPageUrl.
            return new UriBuilder(currentPageUrl)
            {
                Query = sb.ToString()
            }.ToString();
        }

        public static string UrlDecode(string url)
        {
            return WebUtilityExtended.UrlDecode(url);
        }

        private static string ReadStreamFromResponse(WebResponse response)
        {
            // The reader and the response stream are both disposed once the whole body has been
            // read as text.
            using (var responseStream = response.GetResponseStream())
            using (var sr = new System.IO.StreamReader(responseStream))
            {
                //Need to return this response 
                return sr.ReadToEnd();
            }
        }
    }
}
