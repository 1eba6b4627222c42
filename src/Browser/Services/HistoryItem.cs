/*
 * Stores one web page visit as a SQLite row and converts it to and from an XML element. The SQLite
 * attributes control how the properties are stored, and ElementNames supplies the element names
 * that both XML methods share. ToXElement writes the visit time in the round-trip "o" format, and
 * FromXElement parses that format back.
 */
using System;
using System.Xml.Linq;
using Calcium;
using Calcium.IO;
using SQLite;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Represents a visit to a web page.
	/// </summary>
	[Serializable]
	public class HistoryItem : IXmlConvertible
	{
		/// <summary>
		/// Written to the Version element by ToXElement and exposed through ClassVersion, so it is
		/// also stored as a column; it starts at 1.
		/// </summary>
		int classVersion = 1;

		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		/// <summary>
		/// The property maps to a column named "VistedTime", so queries and existing tables must
		/// use that column name, not the property name.
		/// </summary>
		[Column("VistedTime")]
		public DateTime VisitedTime { get; set; }

		/// <summary>
		/// Ignored by SQLite, so it is computed from VisitedTime on every read and never stored.
		/// </summary>
		[Ignore]
		public DateTime VisitedTimeLocal => VisitedTime.ToLocalTime();

		[Indexed]
		public string Url { get; set; }

		[Indexed]
		public string Title { get; set; }

		public string ImageUrl { get; set; }

		public int ClassVersion
		{
			get => classVersion;
			set => classVersion = value;
		}

		static class ElementNames
		{
			internal const string Root = nameof(HistoryItem);
			internal const string Version = nameof(Version);
			internal const string Id = nameof(Id);
			internal const string VistedTime = nameof(VistedTime);
			internal const string Url = nameof(Url);
			internal const string ImageUrl = nameof(ImageUrl);
			internal const string Title = nameof(Title);
		}

		public void FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			// Accepts either a wrapper whose HistoryItem child holds the data or the HistoryItem
			// element itself.
			XElement root = element.Element(ElementNames.Root) ?? element;

			var version = (int)root.Element(ElementNames.Version);

			// An explicit int conversion of a missing element throws, whereas the string
			// conversions below yield null for missing elements.
			Id = (int)root.Element(ElementNames.Id);
			Title = (string)root.Element(ElementNames.Title);

			var visitedTimeString = (string)root.Element(ElementNames.VistedTime);
			// RoundtripKind keeps the DateTimeKind recorded by the "o" format in ToXElement, so a
			// UTC time reads back as UTC.
			VisitedTime = DateTime.Parse(visitedTimeString, null, System.Globalization.DateTimeStyles.RoundtripKind);

			Url = (string)root.Element(ElementNames.Url);

			ImageUrl = (string)root.Element(ElementNames.ImageUrl);
		}

		public XElement ToXElement()
		{
			var element = new XElement(ElementNames.Root,
				new XElement(ElementNames.Version, classVersion),
				new XElement(ElementNames.Id, Id),
				new XElement(ElementNames.Title, Title),
				new XElement(ElementNames.VistedTime, VisitedTime.ToString("o")),
				new XElement(ElementNames.Url, Url),
				new XElement(ElementNames.ImageUrl, ImageUrl));

			return element;
		}
	}
}
