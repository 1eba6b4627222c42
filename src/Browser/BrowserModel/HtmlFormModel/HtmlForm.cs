using System;
using System.Collections.Generic;
using SQLite;

namespace Lanrabex.Browser.BrowserModel.HtmlFormModel
{
	/// <summary>
	/// A form on a page whose fields the user chose to save, or never to save.
	/// </summary>
	[Table("HtmlForm")]
	public class HtmlForm
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string ActionUrl { get; set; }

		public string EncodingType { get; set; }

		public string FormOnPageId { get; set; }

		[Indexed]
		public string PageWithFormUrl { get; set; }

		[Indexed]
		public string PageWithFormHost { get; set; }

		public bool NeverSaveFields { get; set; }

		public string FieldNames { get; set; }

		[Ignore]
		public List<HtmlFormField> Fields { get; } = new List<HtmlFormField>();

		/// <summary>
		/// The page's URL without its query and fragment, under which its forms are stored.
		/// </summary>
		public static string GetHtmlFormPageUrl(Uri uri) => uri.GetLeftPart(UriPartial.Path);
	}
}
