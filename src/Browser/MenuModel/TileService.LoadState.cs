/*
 * Persists the tile layout and builds it at startup. SaveState writes the XML from ToXElement into
 * local settings on each SaveStateRequest. LoadState reads it back or, when nothing is stored,
 * seeds default page tiles chosen by whether the UI culture counts as China. After either path,
 * outside China, four more site tiles are merged in with culture-based addresses, skipping any the
 * user removed. HtmlAppsChangedMessage rebuilds the games region.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml.Linq;
using Calcium;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Browser.Theming;
using Calcium.StatePreservation;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.MenuModel
{
	partial class TileService : IMessageSubscriber<SaveStateRequest>, IMessageSubscriber<HtmlAppsChangedMessage>
	{
		bool messageBusSubscribed;

		Task IMessageSubscriber<SaveStateRequest>.ReceiveMessageAsync(SaveStateRequest message)
		{
			SaveState();
			return Task.CompletedTask;
		}

		void SaveState()
		{
			var settingsService = Dependency.Resolve<ISettingsService>();

			var tileService = this.ToXElement();
			settingsService.SetSetting(settingsKey, tileService.ToString(), StorageLocation.Local);
		}

		async Task IMessageSubscriber<HtmlAppsChangedMessage>.ReceiveMessageAsync(HtmlAppsChangedMessage message)
		{
			try
			{
				// Failures are logged rather than propagated, leaving the games region as the
				// populate call left it, possibly cleared or partly filled.
				await PopulateAppCategoriesAsync();
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Error("TileService: Unable to populate app categories.", ex);
			}
		}

		/// <summary>
		/// LoadState reads and SaveState writes this single key, whose text is the root element
		/// name of the saved XML.
		/// </summary>
		readonly string settingsKey = XmlNames.Root;

		void LoadState()
		{
			var settingsService = Dependency.Resolve<ISettingsService>();
			var tileService = settingsService.GetSetting<string>(settingsKey);

			var isChina = UICultureUtility.IsChina();
			var sponsorsRegion = GetTileRegion(TileRegionId.Sponsors);
			TileRegion pagesRegion;
			// Any non-empty stored layout, even one with no tiles, suppresses the default seeding.
			if (!string.IsNullOrEmpty(tileService))
			{
				FromXElement(XElement.Parse(tileService));
				// The pages region is fetched only after parsing because FromXElement replaces
				// region objects in the dictionary, and the tiles added below must go into the new
				// one.
				pagesRegion = GetTileRegion(TileRegionId.Pages);
			}
			else
			{
				pagesRegion = GetTileRegion(TileRegionId.Pages);
				// Outside China three social and video tiles are seeded; inside China three local
				// portal tiles follow the Wikipedia tile, whose address switches to a
				// Chinese-language mobile site.
				if (!isChina)
				{
					AddTileCore(new Tile(KnownTiles.TileIds.Facebook, KnownTiles.TileIds.Facebook, "https://www.facebook.com/ExamplePage", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Facebook), favouriteId: KnownTiles.FavouriteIds.Facebook), pagesRegion, false);
					AddTileCore(new Tile(KnownTiles.TileIds.Twitter, KnownTiles.TileIds.Twitter, "https://www.twitter.com", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Twitter), favouriteId: KnownTiles.FavouriteIds.Twitter), pagesRegion, false);
					AddTileCore(new Tile(KnownTiles.TileIds.YouTube, KnownTiles.TileIds.YouTube, "http://youtube.com", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.YouTube), favouriteId: KnownTiles.FavouriteIds.YouTube), pagesRegion, false);
				}
				AddTileCore(new Tile(KnownTiles.TileIds.Wikipedia, AppResources.Website_Wikipedia_Title, isChina ? "https://zh.m.wikipedia.org/wiki/" : "https://wikipedia.org/wiki", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Wikipedia), favouriteId: KnownTiles.FavouriteIds.Wikipedia), pagesRegion, false);
				if (isChina)
				{
					AddTileCore(new Tile(KnownTiles.TileIds.Taobao, "淘宝网", "https://www.taobao.com", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Taobao), favouriteId: KnownTiles.FavouriteIds.Taobao), pagesRegion, false);
					AddTileCore(new Tile(KnownTiles.TileIds.Qq, "腾讯首页", "http://www.qq.com/", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Qq), favouriteId: KnownTiles.FavouriteIds.Qq), pagesRegion, false);
					AddTileCore(new Tile(KnownTiles.TileIds.Youku, "优酷", "http://www.youku.com/", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Youku), favouriteId: KnownTiles.FavouriteIds.Youku), pagesRegion, false);
				}
			}

			// Tiles below whose Id is in this set are skipped, so a tile the user deleted is not
			// restored on the next start.
			var removedTileIds = new HashSet<string>(AppSettings.Instance.LaunchpadTilesRemoved);

			if (!isChina)
			{
				var pageCulture = CultureInfo.CurrentUICulture;

				// Both values are lowercased so the switches below match; for UI culture en-GB
				// they are "en" and "en-gb".
				var languageName = pageCulture.TwoLetterISOLanguageName.ToLowerInvariant();
				var cultureName = pageCulture.Name.ToLowerInvariant();
				var amazonUrl = this.GetAmazonUrl(languageName, cultureName);
				var amazonTile = new Tile("Amazon", "Amazon", amazonUrl, KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Amazon), favouriteId: KnownTiles.FavouriteIds.Amazon);
				// With the duplicate check on, an existing tile with this Id is returned instead
				// of a new one being added. Its address is then updated, so switching the UI
				// culture from en-US to en-GB moves a stored tile to the UK address.
				var amazonPrevious = AddTileIfNotPreviouslyRemoved(removedTileIds, amazonTile, pagesRegion, false);
				if (amazonPrevious != null && amazonPrevious.Url != amazonUrl)
				{
					amazonPrevious.Url = amazonUrl;
				}

				var ebayUrl = this.GetEbayUrl(languageName, cultureName);
				var ebayTile = new Tile("eBay", "eBay", ebayUrl, KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.Ebay), favouriteId: KnownTiles.FavouriteIds.Ebay);
				var ebayPrevious = AddTileIfNotPreviouslyRemoved(removedTileIds, ebayTile, pagesRegion, false);
				if (ebayPrevious != null && ebayPrevious.Url != ebayUrl)
				{
					ebayPrevious.Url = ebayUrl;
				}

				AddTileIfNotPreviouslyRemoved(removedTileIds, new Tile(KnownTiles.TileIds.BookingDotCom, KnownTiles.TileIds.BookingDotCom, "http://m.booking.com", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.BookingDotCom), favouriteId: KnownTiles.FavouriteIds.BookingDotCom), pagesRegion, false);
				AddTileIfNotPreviouslyRemoved(removedTileIds, new Tile(KnownTiles.TileIds.TripAdvisor, KnownTiles.TileIds.TripAdvisor, "http://www.tripadvisor.com", KnownTiles.GetKnownTileImageUrl(KnownTiles.TileIds.TripAdvisor), favouriteId: KnownTiles.FavouriteIds.TripAdvisor), pagesRegion, false);
			}
		}

		ITile AddTileIfNotPreviouslyRemoved(HashSet<string> removedIds, ITile tile, TileRegion tileRegion, bool raiseEvent)
		{
			AssertArg.IsNotNull(removedIds, nameof(removedIds));
			
			// Returns null for a removed Id; otherwise it returns the tile already in the region
			// with that Id, or the newly added tile.
			if (removedIds.Contains(tile.Id))
			{
				return null;
			}
			return AddTileCore(tile, tileRegion, raiseEvent, true);
		}

		string GetAmazonUrl(string twoLetterLanguageNameLower, string cultureNameLower)
		{
			// English picks by the culture name's region suffix: "en-au" gives the .com.au address
			// and "en-us" the .com one. The four listed languages use their code as the domain
			// suffix, so "de" gives .de, and anything else falls back to .com.
			switch (twoLetterLanguageNameLower)
			{
				case "en":
					if (cultureNameLower.EndsWith("gb"))
					{
						return "https://www.amazon.co.uk";
					}
					else if (cultureNameLower.EndsWith("au"))
					{
						return "https://www.amazon.com.au";
					}
					return "https://www.amazon.com";
				case "de":
				case "it":
				case "fr":
				case "es":
					return "https://www.amazon." + twoLetterLanguageNameLower;
				default:
					return "https://www.amazon.com";
			}
		}

		string GetEbayUrl(string twoLetterLanguageNameLower, string cultureNameLower)
		{
			// Follows the same pattern on the mobile site, with a longer list of two-letter codes
			// used directly as the domain suffix; for example "nl" yields the .nl address.
			switch (twoLetterLanguageNameLower)
			{
				case "en":
					if (cultureNameLower.EndsWith("gb"))
					{
						return "http://m.ebay.co.uk";
					}
					else if (cultureNameLower.EndsWith("au"))
					{
						return "http://m.ebay.com.au";
					}
					return "http://m.ebay.com";
				case "at":
				case "it":
				case "be":
				case "de":
				case "ie":
				case "ca":
				case "ch":
				case "es":
				case "fr":
				case "nl":
					return "http://m.ebay." + twoLetterLanguageNameLower;
				default:
					return "http://m.ebay.com";
			}
		}
	}
}
