using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// Shows the suggestions for the text typed in the address bar; a tap on one raises
	/// SuggestionClick.
	/// </summary>
	public class SearchSuggestionsView : FrameLayout
	{
		public SearchSuggestionsView(Context context) : this(context, null)
		{
		}

		public SearchSuggestionsView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public object DataContext { get; set; }

		public event EventHandler<SuggestionClickEventArgs> SuggestionClick;

		protected void OnSuggestionClick(SearchResultBase searchResult)
		{
			SuggestionClick?.Invoke(this, new SuggestionClickEventArgs(searchResult));
		}

		public class SuggestionClickEventArgs : EventArgs
		{
			public SuggestionClickEventArgs(SearchResultBase searchResult)
			{
				SearchResult = searchResult;
			}

			public SearchResultBase SearchResult { get; }
		}
	}
}
