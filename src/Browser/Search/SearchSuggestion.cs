using System;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.Search
{
	/// <summary>
	/// An address bar suggestion the user tapped, with how often and what was typed before.
	/// </summary>
	[Table("SearchSuggestion")]
	public class SearchSuggestion : IDatabaseObject
	{
		[PrimaryKey, AutoIncrement]
		[Column("Id")]
		public int DatabaseId { get; set; }

		[Ignore]
		public bool ExistsInDatabase => DatabaseId > 0;

		public string Title { get; set; }

		public string Url { get; set; }

		[Indexed]
		public string UrlWithoutProtocolAndSubdomains { get; set; }

		[Indexed]
		public string LastSearchText { get; set; }

		public int VisitCount { get; set; }

		public int DataSourceTypeId { get; set; }

		public int DataSourceId { get; set; }

		public DateTime LastVistedTime { get; set; }

		public DateTime CreationTime { get; set; } = DateTime.UtcNow;
	}
}
