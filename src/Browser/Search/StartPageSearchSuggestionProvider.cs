using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Calcium.Networking;
using Newtonsoft.Json.Linq;

namespace Lanrabex.Browser.Search
{
	/// <summary>
	/// The results of one search engine query; ResultList is null when the reply held none.
	/// </summary>
	public class SearchEngineResultSet
	{
		public IList<SearchEngineResult> ResultList { get; set; }
	}

	/// <summary>
	/// Asks the search engine for the first page of web results for what was typed in the
	/// address bar. A failed request raises a WebException.
	/// </summary>
	public class StartPageSearchSuggestionProvider
	{
		public async Task<SearchEngineResultSet> SearchAsync(string searchExpression)
		{
			var uri = new Uri(string.Format(
				"http://ajax.googleapis.com/ajax/services/search/web?v=1.0&rsz=large&safe=active&q={0}&start=0",
				WebUtilityExtended.UrlEncode(searchExpression)));

			string json;
			using (var webClient = new WebClient())
			{
				json = await webClient.DownloadStringTaskAsync(uri);
			}

			var results = JObject.Parse(json)["responseData"]?["results"];
			return new SearchEngineResultSet
			{
				ResultList = results?.Children().Select(result => new SearchEngineResult(
					result.Value<string>("url"),
					result.Value<string>("title"),
					result.Value<string>("content"),
					SearchEngineResult.SearchEngine.Google)).ToList()
			};
		}
	}
}
