using Calcium.Messaging;

namespace Lanrabex.Browser.Favourites
{
	/// <summary>
	/// Published when a bookmark is added; the payload is the bookmark.
	/// </summary>
	public class FavouriteAddedMessage : MessageBase<Favourite>
	{
		public FavouriteAddedMessage(object sender, Favourite favourite) : base(sender, favourite)
		{
		}
	}

	/// <summary>
	/// Published when a bookmark is removed; the payload is the bookmark.
	/// </summary>
	public class FavouriteRemovedMessage : MessageBase<Favourite>
	{
		public FavouriteRemovedMessage(object sender, Favourite favourite) : base(sender, favourite)
		{
		}
	}
}
