/*
 * Builds and maintains the address-bar suggestion list and handles what the user submits or taps.
 * SuggestUrls fills the list from several sources: favourites run synchronously, then history,
 * previous searches and search-engine results run asynchronously. Each source first removes its
 * own result type from SearchSuggestions and then adds new entries through AddSuggestion, which
 * drops any entry whose stripped URL is already listed. A web search response is used only if its
 * query still equals lastSearchEngineQuery, so an older search that finishes late cannot overwrite
 * a newer one. Submitted text either runs as a command or navigates the browser. A tapped
 * suggestion navigates and is then recorded in the browser database.
 */
using System.Net;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Navigation;
using Calcium.Networking;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lanrabex.Browser.Analytics;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Search;
using Lanrabex.Browser.Services;
using Lanrabex.Services;
using Lanrabex.Text;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Calcium.Collections;
using Calcium.Logging;
using Calcium.Messaging;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.VoiceModel;
using Calcium.SettingsModel;
using Lanrabex.Logging;

namespace Lanrabex.Browser.Views
{
	public partial class MainViewModel
	{
		public partial class AddressBarControllerInternal : ObservableBase, IMessageSubscriber<SetAddressBarStateRequest>, IMessageSubscriber<SetAddressBarContentRequest>
		{
			private void SearchDuckDuckGo(string searchText)
			{
			}

			/// <summary>
			/// Requests the first page (start offset "0") of results for the URL-encoded
			/// expression. The full query URI is stored in lastSearchEngineQuery and also passed as
			/// the download's user state, so the completion handler can tell whether the response
			/// is still current.
			/// </summary>
			private void SearchGoogle(string searchExpression)
			{
				string searchTerms = WebUtilityExtended.UrlEncode(searchExpression);

				const string offsetValue = "0";

				Uri uri = new Uri(
					String.Format(
							"http://ajax.googleapis.com/ajax/services/search/web?v=1.0&rsz=large&safe=active&q={0}&start={1}",
							searchTerms,
							offsetValue));

				// The field is replaced on every search so that CancelAutoCompleteWebClient always
				// acts on the most recent client.
				webClient = new WebClient();
				webClient.DownloadStringCompleted -= webClient_DownloadStringCompleted;
				webClient.DownloadStringCompleted += webClient_DownloadStringCompleted;

				string query = uri.ToString();
				lastSearchEngineQuery = query;
				webClient.DownloadStringAsync(uri, query);
			}

			/// <summary>
			/// Detaches the handler before cancelling, so a completion that is already on its way
			/// is not processed. Nothing happens if no search has started yet.
			/// </summary>
			internal void CancelAutoCompleteWebClient()
			{
				if (webClient != null)
				{
					webClient.DownloadStringCompleted -= webClient_DownloadStringCompleted;
					webClient.CancelAsync();
				}
			}

			/// <summary>
			/// Returns silently on cancellation, on an error, or when the response belongs to a
			/// superseded query. Otherwise it turns each item of responseData.results into a
			/// search-engine result and replaces every existing one in the list. Any exception, for
			/// example when a JSON key is missing, is written to the console and not rethrown.
			/// </summary>
			private void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
			{
				if (e.Cancelled)
					return;

				if (e.Error != null)
					return;

				string json = e.Result;
				try
				{
					string query = (string)e.UserState;
					if (query != lastSearchEngineQuery)
						return;

					var listResults = new List<SearchEngineResult>();

					JObject jobject = (JObject)JsonConvert.DeserializeObject(json);
					var searchResults = jobject["responseData"]["results"].Children().Select(
						result => new SearchEngineResult(
							result.Value<string>("url"),
							RemoveHtmlTags(result.Value<string>("title")),
							result.Value<string>("content"),
							SearchEngineResult.SearchEngine.Google)).ToList();


					vm.Log.Debug("Got search results. Count: " + searchResults.Count());

					foreach (var searchResult in searchResults)
					{
						listResults.Add(searchResult);
					}

					var observableResults = new ObservableCollection<SearchEngineResult>();
					foreach (var suggestion in listResults)
					{
						observableResults.Add(suggestion);
					}

					vm.Log.Debug(String.Format("Setting SearchSuggestions to {0} results.", observableResults.Count.ToString(CultureInfo.InvariantCulture)));

					// remove all SearchEngineResults from SearchSuggestion list
					var searchEngineResultsToRemove = SearchSuggestions.OfType<SearchEngineResult>().ToList();
					SearchSuggestions.RemoveRange(searchEngineResultsToRemove);
					searchEngineResultsToRemove.Clear();

					// Placed at index 0, ahead of the other sources' entries. These results bypass
					// AddSuggestion, so its duplicate-URL check does not apply to them.
					SearchSuggestions.InsertRange(observableResults, 0);
				}
				catch (Exception ex)
				{
					// Often got exception here if searching while audio is playing. Couldn't see log in profiler.

					Console.WriteLine(ex);
				}
			}

			/// <summary>
			/// Records a tapped suggestion in one of three ways. A PreviousSearchResult already
			/// wraps a stored row, which is updated. Otherwise an existing row with the same
			/// stripped URL is updated. If neither applies, a new row is created. A new row starts
			/// at VisitCount 1, and UpdateSearchSuggestion increments it, so its first save has
			/// VisitCount 2.
			/// </summary>
			internal async Task RegisterSearchSuggestionTap(SearchResultBase searchResult, string lastSearchText)
			{
				var browserDatabase = Dependency.Resolve<IBrowserDatabase>();

				var prevSearchResult = searchResult as PreviousSearchResult;
				if (null != prevSearchResult)
				{
					var suggestion = prevSearchResult.Suggestion;
					await UpdateSearchSuggestion(suggestion, browserDatabase, lastSearchText).ConfigureAwait(false);
					return;
				}

				string urlStripped = urlUtility.RemoveProtocolAndSubdomain(searchResult.Url);

				// query if exists
				var searchSuggestion = (await browserDatabase.SelectSearchSuggestionsAsync(urlStripped, "UrlWithoutProtocolAndSubdomains", "LastVistedTime", -1)).FirstOrDefault();
				if (null != searchSuggestion)
				{
					await UpdateSearchSuggestion(searchSuggestion, browserDatabase, lastSearchText).ConfigureAwait(false);
					return;
				}

				// create if doesn't exist
				searchSuggestion = new SearchSuggestion
				{
					Title = searchResult.Title,
					Url = searchResult.Url,
					UrlWithoutProtocolAndSubdomains = urlStripped,
					VisitCount = 1,
				};

				// The source type id is chosen from the runtime type of the result, and only
				// history suggestions also store the Id of their source item. For an unrecognised
				// type the id keeps its default value; with a debugger attached, a warning is
				// logged and execution breaks. The row is saved either way.
				var historySuggestion = searchResult as HistorySuggestion;
				if (null != historySuggestion)
				{
					searchSuggestion.DataSourceTypeId = 1;
					searchSuggestion.DataSourceId = historySuggestion.HistoryItem.Id;
				}
				else if (searchResult is FavouriteSuggestion)
				{
					searchSuggestion.DataSourceTypeId = 2;
				}
				else if (searchResult is SearchEngineResult)
				{
					searchSuggestion.DataSourceTypeId = 8;
				}
				else if (searchResult is PopularPageResult)
				{
					searchSuggestion.DataSourceTypeId = 4;
				}
				else
				{
					if (Debugger.IsAttached)
					{
						Dependency.Resolve<ILog>().Warn("Unknown search result type.");
						Debugger.Break();
					}
				}

				await UpdateSearchSuggestion(searchSuggestion, browserDatabase, lastSearchText).ConfigureAwait(false);
			}

			/// <summary>
			/// All three paths in RegisterSearchSuggestionTap end here. lastSearchText is the
			/// address-bar text from before the tap. That field is what
			/// SuggestPreviousSearchSuggestions later searches on.
			/// </summary>
			private async Task UpdateSearchSuggestion(SearchSuggestion suggestion, IBrowserDatabase browserDatabase, string lastSearchText)
			{
				suggestion.VisitCount++;
				suggestion.LastSearchText = lastSearchText;
				suggestion.LastVistedTime = DateTime.UtcNow;
				await browserDatabase.SaveAsync(suggestion).ConfigureAwait(false);
			}

			public ToolbarItem RefreshStopGoButton
			{
				get => refreshStopGoButton;
				private set => Set(ref refreshStopGoButton, value, nameof(RefreshStopGoButton));
			}

			/// <summary>
			/// Favourites finish before this method returns. The three asynchronous sources are
			/// started but not awaited, so they can finish in any order. Each touches only its own
			/// result type, and because AddSuggestion skips URLs that are already listed, the first
			/// source to add a URL keeps it.
			/// </summary>
			public void SuggestUrls(string searchText)
			{
				// Favourites are immediate, so deal with them first
				SafeExecutor.ExecuteSafely(() =>
				{
					SuggestFavourites(searchText);
				});

				// From favourites we fill the auto-complete with a lot more options by first looking for matching
				// entries in all history items.

				SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await SuggestHistoryItemsAsync(searchText);
				}).ConfigureAwait(false);

				SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await SuggestPreviousSearchSuggestions(searchText);
				}).ConfigureAwait(false);

				SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await SuggestSearchEngineSuggestions(searchText);
				});
			}

			/// <summary>
			/// The list shows only while the address bar is open and has at least one entry.
			/// </summary>
			private void SetSearchSuggestionsVisibility()
			{
				SearchSuggestionsVisible = addressBarOpen && searchSuggestions.Any();
			}

			/// <summary>
			/// Whitespace or empty text just removes favourites and updates visibility. Otherwise
			/// favourites whose title or URL starts with the text, ignoring case, are collected in
			/// favourites order, and the Contains check stops a favourite matching on both fields
			/// from being added twice. Only the first collected favourite becomes a suggestion.
			/// </summary>
			private void SuggestFavourites(string searchText)
			{
				var favSuggestions = SearchSuggestions.OfType<FavouriteSuggestion>().ToList();
				SearchSuggestions.RemoveRange(favSuggestions);
				favSuggestions.Clear();

				if (String.IsNullOrWhiteSpace(searchText))
				{
					SetSearchSuggestionsVisibility();
					return;
				}

				favouritesStartsWithList.Clear();

				foreach (var fav in FavouritesSingleton.Instance.Favourites)
				{
					var title = fav.Title;
					var url = fav.Url;

					if (!String.IsNullOrWhiteSpace(title) && title.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
					{
						favouritesStartsWithList.Add(fav);
					}

					if (!String.IsNullOrWhiteSpace(url) && url.StartsWith(searchText, StringComparison.OrdinalIgnoreCase) &&
					    !favouritesStartsWithList.Contains(fav))
					{
						favouritesStartsWithList.Add(fav);
					}
				}

				topFavourites.Clear();
				if (favouritesStartsWithList.Any())
				{
					var firstFavourite = favouritesStartsWithList.First();
					var suggestion = new FavouriteSuggestion(firstFavourite);
					AddSuggestion(suggestion, true);
				}

				SetSearchSuggestionsVisibility();
			}

			private void SuggestPopularPage(string searchText)
			{
				var popularSuggestions = SearchSuggestions.OfType<PopularPageResult>().ToList();
				SearchSuggestions.RemoveRange(popularSuggestions);
				popularSuggestions.Clear();

				if (String.IsNullOrWhiteSpace(searchText))
				{
					SetSearchSuggestionsVisibility();
					return;
				}

				popularDistances.Clear();
				popularStartsWithList.Clear();

				foreach (var urlMapping in pageNameUrlMappings)
				{
					var title = urlMapping.DisplayName;
					var url = urlMapping.Url;

					if (!String.IsNullOrWhiteSpace(title))
					{
						// Title distances compare lower-cased text, but URL distances below
						// compare the raw strings, so case differences count there.
						int dist = LevenshteinDistanceCalculator.CalculateDistance(searchText.ToLowerInvariant(), title.ToLowerInvariant());
						popularDistances.Add(dist, new Tuple<FavProperty, UrlMapping>(FavProperty.Title, urlMapping));

						if (title.StartsWith(searchText, StringComparison.OrdinalIgnoreCase))
						{
							popularStartsWithList.Add(urlMapping);
						}
					}

					if (!String.IsNullOrWhiteSpace(url))
					{
						int dist = LevenshteinDistanceCalculator.CalculateDistance(searchText, url);
						popularDistances.Add(dist, new Tuple<FavProperty, UrlMapping>(FavProperty.Url, urlMapping));

						if (url.StartsWith(searchText, StringComparison.OrdinalIgnoreCase) &&
							!popularStartsWithList.Contains(urlMapping))
						{
							popularStartsWithList.Add(urlMapping);
						}
					}
				}

				if (popularStartsWithList.Any())
				{
					var urlMapping = popularStartsWithList.First();
					var popular = new PopularPageResult("http://" + urlMapping.Url, urlMapping.DisplayName);
					AddSuggestion(popular, true);
				}
				else
				{
					// After sorting, the first entry is treated as the closest match.
					popularDistances.Sort();
					var popularity = popularDistances.FirstOrDefault();
					if (popularity != null)
					{
						var urlMapping = popularity.Item2.Item2;
						int distance = popularity.Item1;
						var prop = popularity.Item2.Item1;
						int searchTextLength = searchText.Length;
						int unmatchedLength = (prop == FavProperty.Title) ? urlMapping.DisplayName.Length : urlMapping.Url.Length;
						int diff = Math.Abs(searchTextLength - unmatchedLength);

						var popular = new PopularPageResult("http://" + urlMapping.Url, urlMapping.DisplayName);
						AddSuggestion(popular, true);
					}
				}

				SetSearchSuggestionsVisibility();
			}

			public bool SearchSuggestionsVisible
			{
				get => searchSuggestionsVisible;
				set => Set(ref searchSuggestionsVisible, value, nameof(SearchSuggestionsVisible));
			}

			/// <summary>
			/// Asks the database for at most two history items matching the text. Each goes through
			/// AddSuggestion, so one whose URL is already listed is dropped. Other sources may
			/// change the list during the await.
			/// </summary>
			private async Task SuggestHistoryItemsAsync(string searchText)
			{
				var historySuggestions = SearchSuggestions.OfType<HistorySuggestion>().ToList();
				SearchSuggestions.RemoveRange(historySuggestions);
				historySuggestions.Clear();

				if (String.IsNullOrWhiteSpace(searchText))
				{
					SetSearchSuggestionsVisibility();
					return;
				}

				var dataAccess = Dependency.Resolve<IBrowserDatabase>();
				var items = await dataAccess.SelectSuggestedHistoryItemsAsync(searchText, 2);		// Limit to 2 to avoid cluttering suggestions

				var historySuggestionsTemp = new List<HistorySuggestion>();
				foreach (var historyItem in items)
				{
					var historySuggestion = new HistorySuggestion(historyItem);
					historySuggestionsTemp.Add(historySuggestion);
				}

				foreach (var historySuggestion in historySuggestionsTemp)
				{
					AddSuggestion(historySuggestion, true);
				}
				historySuggestionsTemp.Clear();

				SetSearchSuggestionsVisibility();
			}

			/// <summary>
			/// Matches stored rows on LastSearchText, ordered by LastVistedTime, with at most two
			/// rows.
			/// </summary>
			private async Task SuggestPreviousSearchSuggestions(string searchText)
			{
				var previousSearchSuggestions = SearchSuggestions.OfType<PreviousSearchResult>().ToList();
				SearchSuggestions.RemoveRange(previousSearchSuggestions);
				previousSearchSuggestions.Clear();

				if (String.IsNullOrWhiteSpace(searchText))
				{
					SetSearchSuggestionsVisibility();
					return;
				}

				var dataAccess = Dependency.Resolve<IBrowserDatabase>();
				var suggestions = await dataAccess.SelectSearchSuggestionsAsync(searchText, "LastSearchText", "LastVistedTime", 2);		// Limit to 2 to avoid cluttering suggestions

				var previousSuggestionSearchResults = new List<PreviousSearchResult>();
				foreach (var suggestion in suggestions)
				{
					var prevSearchResult = new PreviousSearchResult(suggestion);
					previousSuggestionSearchResults.Add(prevSearchResult);
				}

				// only add a url suggestion if it doesn't already exist in the auto-complete
				foreach (var previousSearchResult in previousSuggestionSearchResults)
				{
					// This exact ordinal URL check runs first. AddSuggestion then also compares
					// the stripped URLs.
					if (!searchSuggestions.Any(x => String.CompareOrdinal(x.Url, previousSearchResult.Url) == 0))
						AddSuggestion(previousSearchResult, true);
				}

				previousSuggestionSearchResults.Clear();

				SetSearchSuggestionsVisibility();
			}

			/// <summary>
			/// Two results count as the same page when their UrlCleaned values reduce to the same
			/// string under RemoveProtocolAndSubdomain. The comparison is ordinal, so case
			/// differences keep entries distinct. A false insertAtEnd puts the entry at the top of
			/// the list.
			/// </summary>
			private void AddSuggestion(SearchResultBase searchResult, bool insertAtEnd = true)
			{
				string urlStripped = urlUtility.RemoveProtocolAndSubdomain(searchResult.UrlCleaned);

				foreach (var result in searchSuggestions)
				{
					string resultStripped = urlUtility.RemoveProtocolAndSubdomain(result.UrlCleaned);

					// don't add duplicates
					if (String.CompareOrdinal(urlStripped, resultStripped) == 0)
					{
						return;
					}
				}

				if (insertAtEnd)
				{
					searchSuggestions.Add(searchResult);
				}
				else
				{
					searchSuggestions.Insert(0, searchResult);
				}
			}

			/// <summary>
			/// Removes every run from '&lt;' to the next '&gt;', so "&lt;b&gt;News&lt;/b&gt; today"
			/// becomes "News today". A '&lt;' with no closing '&gt;' is left in place.
			/// </summary>
			private string RemoveHtmlTags(string text)
			{
				var stripped = Regex.Replace(text, "<[^>]*>", string.Empty);
				return stripped;
			}

			public ObservableCollection<SearchResultBase> SearchSuggestions => searchSuggestions;

			public void RaisePropertyChanged(string propertyName)
			{
				OnPropertyChanged(propertyName);
			}

			/// <summary>
			/// The focus handler runs only when Set reports Success.
			/// </summary>
			public bool AddressBarFocussed
			{
				set
				{
					if (Set(ref addressBarFocussed, value, nameof(AddressBarFocussed)) == AssignmentResult.Success)
					{
						UponAddressBarFocussedChanged(value);
					}
				}
			}

			/// <summary>
			/// Focus opens the address bar and blur closes it. On focus, stale entries are cleared
			/// if the list was not showing.
			/// </summary>
			private void UponAddressBarFocussedChanged(bool focussed)
			{
				AddressBarOpen = focussed;

				if (focussed && !searchSuggestionsVisible)
				{
					SearchSuggestions.Clear();
				}
			}

			/// <summary>
			/// Text starting with the commands or settings URL prefix, ignoring case, is treated as
			/// a command: the bar is cleared, an analytics event is sent, and command processing
			/// starts without being awaited. Any other text, null included, navigates the current
			/// browser.
			/// </summary>
			public void UponSubmitText(string text)
			{
				vm.ResetAppBarState();

				if (text != null)
				{
					if (text.StartsWith(WellKnownUrls.CommandUrls.Commands, StringComparison.OrdinalIgnoreCase) ||
						text.StartsWith(WellKnownUrls.CommandUrls.Settings, StringComparison.OrdinalIgnoreCase))
					{
						AddressBarText = null;
						vm.AnalyticsService.SendEvent(AnalyticsCategories.Browser, "Address Bar Command", text, 1);
						ProcessCommandEnteredInAddressBarAsync(text);
						return;
					}
				}

				vm.browserController.NavigateCurrentBrowser(text);
				AddressBarText = null;
				vm.AnalyticsService.SendEvent(AnalyticsCategories.Browser, "Navigate Current Browser", "Address Bar Enter Key", 1);
			}

			internal void PerformAddressBarGo()
			{
				string text = AddressBarText;
				UponSubmitText(text);
			}

			/// <summary>
			/// Clicking any toolbar item closes the address bar.
			/// </summary>
			public void UponToolbarItemClick(ToolbarItem toolbarItem)
			{
				SetAddressBarState(false);
			}

			/// <summary>
			/// The typed text is captured before AddressBarText is cleared, so the tap is stored
			/// with what the user had entered. Navigation happens first, and recording the tap runs
			/// inside SafeExecutor afterwards.
			/// </summary>
			public async Task HandleSuggestionClick(SearchResultBase searchResult)
			{
				vm.ResetAppBarState();
				vm.browserController.NavigateCurrentBrowser(searchResult.Url);
				var addressBarTextBeforeClosed = addressBarText;
				AddressBarText = null;
				vm.AnalyticsService.SendEvent(AnalyticsCategories.Browser, "Navigate Current Browser", "Suggestion Click", 1);

				await SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await RegisterSearchSuggestionTap(searchResult, addressBarTextBeforeClosed).ConfigureAwait(false);
				}).ConfigureAwait(false);
			}

			/// <summary>
			/// Formats the setting name into the localised message and shows it in a dialog.
			/// </summary>
			internal static async Task ShowSettingSetMessageAsync(string settingName)
			{
				var dialogService = Dependency.Resolve<IDialogService>();

				var message = String.Format(AppResources.Options_SettingSet_Message_Format1, settingName);
				await dialogService.ShowMessageAsync(message, AppResources.Options_SettingSet_Caption);
			}

			/// <summary>
			/// Records whether a popular-page distance was measured against the display name or the
			/// URL, so the length of that same field can be read back.
			/// </summary>
			private enum FavProperty
			{
				Title,
				Url
			}
		}
	}
}
