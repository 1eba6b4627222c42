/*
 * A SQLite row for a shared page. Url, Title and SharedTime are indexed for lookups and ordering.
 */
using System;
using Lanrabex.Data;
using SQLite;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// A page the user shared.
	/// </summary>
	[Table("SharingHistoryItem")]
	public class SharingHistoryItem : IDatabaseObject
	{
		[PrimaryKey, AutoIncrement]
		[Column("Id")]
		public int DatabaseId { get; set; }

		/// <summary>
		/// Ignore keeps this computed flag out of the table. An unsaved item still has the default
		/// 0, so it reads as not stored.
		/// </summary>
		[Ignore]
		public bool ExistsInDatabase => DatabaseId > 0;

		[Indexed]
		public DateTime SharedTime { get; set; }

		[Indexed]
		public string Url { get; set; }

		[Indexed]
		public string Title { get; set; }

		public string ImageUrl { get; set; }

		public string ThumbUrl { get; set; }
	}
}
