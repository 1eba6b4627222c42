/*
 * Items shown as search suggestions, each exposing a URL and a title through a common base.
 * History and favourite entries read these through to the wrapped object, and previous searches
 * read them from a suggestion that may be null. Engine and popular page results store the values
 * they are given. The base adds cleaned forms of both strings and icon settings for display.
 */
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.Search;
using Lanrabex.Browser.Services;
using Lanrabex.UI.Controls;
using Calcium;

namespace Lanrabex.Browser
{
	[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming",ApplyToMembers =true)]
	public abstract class SearchResultBase
	{
		protected SearchResultBase()
		{
		}
		public string UrlCleaned
		{
			get
			{
				// Null stays null, and any other value goes through
				// UrlAffiliator.RemoveAffiliationRedirect; the title is handled by the same call
				// below.
				var url = Url;
				return (url == null) ? url : UrlAffiliator.RemoveAffiliationRedirect(url);
			}
		}

		public string TitleCleaned
		{
			get
			{
				var title = Title;
				return (title == null) ? title : UrlAffiliator.RemoveAffiliationRedirect(title);
			}
		}

		public abstract string Url { get; }
		public abstract string Title { get; }

		public string IconCharacter { get; set; }

		/// <summary>
		/// Defaults to the Material Icons font name from GlobalResources, while IconCharacter has
		/// no default and stays null until it is set.
		/// </summary>
		public string IconFont { get; set; } = GlobalResources.FontsInternal.MaterialIconsName;

	}

	public class HistorySuggestion : SearchResultBase
	{
		public HistorySuggestion(HistoryItem historyItem)
		{
			HistoryItem= AssertArg.IsNotNull(historyItem, nameof(historyItem));
		}
		public HistoryItem HistoryItem { get; }
		public override string Url => this.HistoryItem.Url;

		public override string Title => this.HistoryItem.Title;
	}

	public class FavouriteSuggestion : SearchResultBase
	{
		public FavouriteSuggestion(Favourite favourite)
		{
			this.Favourite = AssertArg.IsNotNull(favourite, nameof(favourite));
		}
		public Favourite Favourite { get; }
		public override string Url => this.Favourite.Url;

		public override string Title => this.Favourite.Title;
	}

	public class PreviousSearchResult : SearchResultBase
	{
		public PreviousSearchResult(SearchSuggestion suggestion)
		{
			// There is no null check here, unlike in the history and favourite wrappers. With a
			// null suggestion, Url and Title return null, and so do their cleaned forms.
			this.Suggestion = suggestion;
		}

		public SearchSuggestion Suggestion { get; private set; }

		public override string Url => Suggestion?.Url;

		public override string Title => Suggestion?.Title;
	}

	public class SearchEngineResult : SearchResultBase
	{
		public SearchEngineResult(string url, string title, string content, SearchEngineResult.SearchEngine engine)
		{
			Url = url;
			Title = title;
			Content = content;
			Engine = engine;
		}

		public string Content { get; private set; }

		public SearchEngineResult.SearchEngine Engine { get; private set; }

		public override string Url { get; }

		public override string Title { get; }

		[System.Reflection.ObfuscationAttribute(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		public enum SearchEngine
		{
			Google,
			Bing,
			GoogleAndBing
		}
	}

	public class PopularPageResult : SearchResultBase
	{
		public PopularPageResult(string url, string title)
		{
			this.Url = url;
			this.Title = title;
		}

		public override string Url { get; }

		public override string Title { get; }
	}
}
