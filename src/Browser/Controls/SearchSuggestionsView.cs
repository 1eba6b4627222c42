using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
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

		IEnumerable itemsSource;

		/// <summary>The suggestions shown, one row each (bound to the address bar's SearchSuggestions); a tap on a row raises SuggestionClick.</summary>
		public IEnumerable ItemsSource
		{
			get => itemsSource;
			set
			{
				if (itemsSource is INotifyCollectionChanged old) old.CollectionChanged -= HandleItemsChanged;
				itemsSource = value;
				if (value is INotifyCollectionChanged items) items.CollectionChanged += HandleItemsChanged;
				HandleItemsChanged(null, null);
			}
		}

		void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Post(() =>
		{
			RemoveAllViews();
			var list = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			foreach (var result in itemsSource?.OfType<SearchResultBase>().ToList() ?? new())
			{
				var row = new TextView(Context) { Text = result.TitleCleaned ?? result.UrlCleaned };
				row.Click += (o, a) => OnSuggestionClick(result);
				list.AddView(row);
			}
			AddView(list);
		});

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
