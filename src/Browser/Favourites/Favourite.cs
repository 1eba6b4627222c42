using System;
using Calcium.ComponentModel;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// A bookmark: a page's title and url.
	/// </summary>
	public class Favourite : ObservableBase
	{
		string title, url;

		public Favourite()
		{
		}

		public Favourite(string title, string url)
		{
			this.title = title;
			this.url = url;
		}

		public string Title
		{
			get => title;
			set
			{
				title = value;
				OnPropertyChanged();
			}
		}

		public string Url
		{
			get => url;
			set
			{
				url = value;
				OnPropertyChanged();
			}
		}

		public Guid Id { get; set; } = Guid.NewGuid();

		/// <summary>
		/// The title of the bookmark's folder.
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// Words that open the bookmark by voice; blank for none.
		/// </summary>
		public string SpeechPhrase { get; set; }

		public Favourite Clone() => (Favourite)MemberwiseClone();

		/// <summary>
		/// Takes the title and url of the other bookmark, as when an edit is applied or undone.
		/// </summary>
		public void CopyValues(Favourite other)
		{
			Title = other.Title;
			Url = other.Url;
		}
	}
}
