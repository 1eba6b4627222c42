using System;
using System.Xml.Linq;
using Calcium.IO;
using Calcium.Messaging;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// A bookmark: a titled URL in the folder its Category names.
	/// </summary>
	public class Favourite : IXmlConvertible
	{
		public Favourite() { }

		public Favourite(string title, string url)
		{
			Title = title;
			Url = url;
		}

		public Guid Id { get; set; } = Guid.NewGuid();

		public string Title { get; set; }

		public string Url { get; set; }

		public string Category { get; set; }

		public void CopyValues(Favourite other)
		{
			Title = other.Title;
			Url = other.Url;
			Category = other.Category;
		}

		public Favourite Clone() => new Favourite(Title, Url) { Id = Id, Category = Category };

		public XElement ToXElement() => new XElement("Favourite", new XElement("Id", Id), new XElement("Title", Title), new XElement("Url", Url));

		public void FromXElement(XElement element)
		{
			Id = (Guid?)element.Element("Id") ?? Guid.NewGuid();
			Title = (string)element.Element("Title");
			Url = (string)element.Element("Url");
		}
	}

	/// <summary>
	/// A bookmarks folder.
	/// </summary>
	public class Folder
	{
		public string Title { get; set; }
	}

	public class FavouriteAddedMessage : MessageBase<Favourite>
	{
		public FavouriteAddedMessage(object sender, Favourite favourite) : base(sender, favourite) { }
	}

	public class FavouriteRemovedMessage : MessageBase<Favourite>
	{
		public FavouriteRemovedMessage(object sender, Favourite favourite) : base(sender, favourite) { }
	}
}
