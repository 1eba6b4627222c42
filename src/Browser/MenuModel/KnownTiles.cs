/*
 * Supplies front-image addresses for the built-in site tiles. Each address is formed by appending
 * a drawable resource id's decimal text to the drawable storage scheme. FavouriteIds holds fixed
 * Guids and TileIds the string ids used when tiles are seeded; idToImageUrlDictionary is keyed by
 * those same strings. GetKnownTileImageUrl is used when creating default tiles, and UpdateTile
 * refreshes image addresses on tiles restored from saved state.
 */
using System;
using System.Collections.Generic;

namespace Lanrabex.Browser.MenuModel
{
	class KnownTiles
	{
		static readonly string drawableScheme = WellKnownUrls.DrawableStorageScheme;
		/// <summary>
		/// Holds the same kind of image addresses, keyed by favourite Guid instead of by tile id.
		/// </summary>
		static readonly Dictionary<Guid, string> imageUrls = new Dictionary<Guid, string>
		{
			{FavouriteIds.Facebook, drawableScheme + Resource.Drawable.PageTiles_Facebook.ToString()},
			{FavouriteIds.Wikipedia, drawableScheme + Resource.Drawable.PageTiles_Wikipedia.ToString()},
			{FavouriteIds.YouTube, drawableScheme + Resource.Drawable.PageTiles_YouTube.ToString()},
			{FavouriteIds.Amazon, drawableScheme + Resource.Drawable.PageTiles_Amazon.ToString()},
			{FavouriteIds.Ebay, drawableScheme + Resource.Drawable.PageTiles_eBay.ToString()},
			{FavouriteIds.BookingDotCom, drawableScheme + Resource.Drawable.PageTiles_BookingDotCom.ToString()},
			{FavouriteIds.TripAdvisor, drawableScheme + Resource.Drawable.PageTiles_TripAdvisor.ToString()},
			{FavouriteIds.Twitter, drawableScheme + Resource.Drawable.PageTiles_Twitter.ToString()},
		};

		/// <summary>
		/// Fixed Guids passed as favouriteId when LoadState creates the default tiles, so a given
		/// site carries the same Guid on every install.
		/// </summary>
		internal static class FavouriteIds
		{
			internal static readonly Guid Facebook = new Guid("EED90E31-8A03-4586-A2F6-98F5D9EDCF0D");
			internal static readonly Guid Wikipedia = new Guid("41139102-1D53-49B4-A7BF-74AB398A1F41");
			internal static readonly Guid YouTube = new Guid("29A34030-086B-4BA4-A5E4-252A75844176");
			internal static readonly Guid Amazon = new Guid("BB24FB2A-1DFF-49B0-AB86-B656801F562C");
			internal static readonly Guid Ebay = new Guid("A35C03EC-98D0-4495-A317-374E6069BF23");
			internal static readonly Guid BookingDotCom = new Guid("700BC975-0336-4819-BBBA-3132A5A0CE01");
			internal static readonly Guid TripAdvisor = new Guid("8A408DBA-4950-468A-8C5C-FAD91B5A1114");
			internal static readonly Guid Taobao = new Guid("507B6CEC-4215-4EB1-88A5-9F902D5E2573");
			internal static readonly Guid Qq = new Guid("8A9BCFD9-6A7D-4B6D-8B12-1FA058D9C502"); // Tencent
			internal static readonly Guid Youku = new Guid("27785BFC-BAE0-4EC3-AB95-A0B8CBCB9F9A");
			internal static readonly Guid Weibo = new Guid("7F652383-E6CF-4DE0-86D4-7531585A961E");
			internal static readonly Guid Twitter = new Guid("2D4668DA-CAD6-4E75-AD2C-9FCD0F6CB3A7");
		}

		/// <summary>
		/// Tile ids for the known sites; idToImageUrlDictionary is looked up by these strings, and
		/// LoadState matches removed and existing tiles against them.
		/// </summary>
		internal static class TileIds
		{
			internal const string Facebook = "Facebook";
			internal const string Wikipedia = "Wikipedia";
			internal const string YouTube = "YouTube";
			internal const string Amazon = "Amazon";
			internal const string Ebay = "eBay";
			internal const string BookingDotCom = "Booking.com";
			internal const string TripAdvisor = "Trip Advisor";
			internal const string Taobao = "Taobao";
			internal const string Qq = "QQ";
			internal const string Youku = "Youku";
			internal const string Weibo = "Weibo";
			internal const string Twitter = "Twitter";
		}

		/// <summary>
		/// Keys must equal the TileIds values exactly, since the default string comparer is ordinal
		/// and case-sensitive.
		/// </summary>
		static readonly Dictionary<string, string> idToImageUrlDictionary = new Dictionary<string, string>
		{
			{"Facebook", drawableScheme + Resource.Drawable.PageTiles_Facebook.ToString()},
			{"Wikipedia", drawableScheme + Resource.Drawable.PageTiles_Wikipedia.ToString()},
			{"YouTube", drawableScheme + Resource.Drawable.PageTiles_YouTube.ToString()},
			{"Amazon", drawableScheme + Resource.Drawable.PageTiles_Amazon.ToString()},
			{"eBay", drawableScheme + Resource.Drawable.PageTiles_eBay.ToString()},
			{"Booking.com", drawableScheme + Resource.Drawable.PageTiles_BookingDotCom.ToString()},
			{"Trip Advisor", drawableScheme + Resource.Drawable.PageTiles_TripAdvisor.ToString()},
			{"Taobao", drawableScheme + Resource.Drawable.PageTiles_Taobao.ToString()},
			{"QQ", drawableScheme + Resource.Drawable.PageTiles_QQZone.ToString()},
			{"Youku", drawableScheme + Resource.Drawable.PageTiles_Youku.ToString()},
			{"Twitter", drawableScheme + Resource.Drawable.PageTiles_Twitter.ToString()},
		};

		public static string GetKnownTileImageUrl(string tileId)
		{
			// Uses the indexer, so an id with no entry throws KeyNotFoundException; the shown
			// callers pass only TileIds constants.
			return idToImageUrlDictionary[tileId];
		}

		public static void UpdateTile(ITile tile)
		{
			string url;
			// Overwrites FrontImageUrl only for tiles whose Id has an entry and leaves other tiles
			// untouched. FromXElement calls this on every restored tile, so stored image addresses
			// are replaced with ones built from the current resource values.
			if (idToImageUrlDictionary.TryGetValue(tile.Id, out url))
			{
				tile.FrontImageUrl = url;
			}
		}
	}
}
