/*
 * Holds tiles in named regions, one created per TileRegionId value, and coordinates their startup
 * and lookups. EnsureInitialized runs Initialize, which loads the saved layout, fills the games
 * region from installed HTML apps and subscribes to the messenger. AddTile adds a tile, publishes
 * a TileAddedMessage and saves immediately. AddTileCore is the shared path, and it can return an
 * existing tile with the same Id instead of adding one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Views;
using Calcium;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Browser.Theming;
using Calcium.Reflection;
using Calcium.StatePreservation;
using Calcium.IO;
using Calcium.Messaging;
using Lanrabex.Browser.Services;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.MenuModel
{
    public class TileAddedMessage : MessageBase<ITile>
    {
        public TileAddedMessage(object sender, ITile payload) : base(sender, payload)
        {
        }
    }

	partial class TileService : ITileService
	{
		/// <summary>
		/// Keyed by the TileRegionId name; FromXElement may replace entries with regions parsed
		/// from saved XML.
		/// </summary>
		readonly Dictionary<string, TileRegion> regions = new Dictionary<string, TileRegion>();
		readonly string gamesRegionId = TileRegionId.Games.ToString();
		readonly string sponsorsRegionId = TileRegionId.Sponsors.ToString();
		readonly object initializationLock = new object();

		public TileService()
		{
			var allEnumValues = EnumToListConverter.CreateEnumValueList<TileRegionId>();
			foreach (TileRegionId item in allEnumValues)
			{
				regions.Add(item.ToString(), new TileRegion(item.ToString()));
			}
		}

		public TileRegion GetTileRegion(TileRegionId regionId)
		{
			return regions[regionId.ToString()];
		}

		bool initialized;
		Task initializationTask;
		/// <summary>
		/// Concurrent callers await the same initialization; if it fails, a later call
		/// starts it again.
		/// </summary>
		public async Task EnsureInitialized()
		{
			// The unlocked check is a fast path; the locked check repeats it because another
			// caller may have finished in between.
			if (!initialized)
			{
				Task task;
				lock (initializationLock)
				{
					if (initialized)
					{
						return;
					}
					if (initializationTask == null)
					{
						initializationTask = Initialize();
					}
					task = initializationTask;
				}
				try
				{
					await task;
				}
				catch
				{
					lock (initializationLock)
					{
						// Only the failed task is discarded, so a newer attempt started by another
						// caller is not dropped.
						if (initializationTask == task)
						{
							initializationTask = null;
						}
					}
					throw;
				}
			}
		}

		internal async Task Initialize()
		{
			LoadState();
			await PopulateAppCategoriesAsync();

			// Keeps repeated Initialize calls from subscribing this service more than once.
			if (!messageBusSubscribed)
			{
				Dependency.Resolve<IMessenger>().Subscribe(this);
				messageBusSubscribed = true;
			}

			initialized = true;
		}

		public bool TryGetTile(int index, TileRegionId regionId, out ITile tile)
		{
			TileRegion tileRegion;
			// Only the RemoteApplications region is accepted; every other region throws
			// ArgumentException.
			if (regionId == TileRegionId.RemoteApplications)
			{
				tileRegion = GetTileRegion(regionId);
			}
			else
			{
				throw new ArgumentException("Unknown tile region " + regionId.ToString());
			}

			if (tileRegion.Tiles.Count > index)
			{
				tile = tileRegion.Tiles[index];
				return true;
			}
			tile = null;
			return false;
		}

		async Task PopulateAppCategoriesAsync()
		{
			var appService = Dependency.Resolve<IHtmlAppService>();

			var apps = await appService.GetAppsAsync();

			var gamesRegion = regions[gamesRegionId];
			// Clearing first lets HtmlAppsChangedMessage rebuild the region without duplicating
			// tiles.
			gamesRegion.Clear();

			foreach (var app in apps)
			{
				if (app.Category == "Game")
				{
					var tile = new Tile();
					tile.FrontImageUrl = app.Logo150x150Path;
					tile.Title = app.DisplayName;
					tile.BackgroundColor = AppSettings.Instance.Theme.AccentColor;
					tile.Url = app.LandingPage;
					tile.HtmlApp = app;
					tile.TileType = TileType.LocalApplication;

					var result = AddTileCore(tile, gamesRegion, false);
				}
				else
				{
					// A non-Game app aborts the loop, leaving the games tiles added so far in
					// place.
					throw new Exception("Unsupported app category: " + app.Category);
				}
			}
		}

		ITile AddTileCore(ITile tile, TileRegion tileRegion, bool raiseEvent, bool checkForExistingId = false)
		{
			// A blank or whitespace Id skips the duplicate search, so such tiles are always added.
			if (checkForExistingId && !string.IsNullOrWhiteSpace(tile.Id))
			{
				foreach (var item in tileRegion.Tiles)
				{
					if (item.Id == tile.Id)
					{
						return item;
					}
				}
			}

			tileRegion.AddTile(tile);
			if (raiseEvent)
			{
				OnTileAdded(new TileAddedMessage(this, tile));
			}
			return tile;
		}

		public void AddTile(ITile tile, TileRegionId tileRegionId)
		{
			var region = GetTileRegion(tileRegionId);
			var result = AddTileCore(tile, region, true);

			SaveState();
		}

		public bool ContainsTile(ITile tile)
		{
			foreach (var item in regions)
			{
				if (item.Value.Tiles.Contains(tile))
				{
					return true;
				}
			}
			return false;
		}

		public bool TryGetTile(string tileId, out ITile tile)
		{
			// Throws until Initialize has completed, even if the regions already hold tiles.
			if (!initialized)
			{
				throw new Exception("TileService must be initialized. EnsureInitialized must be called.");
			}

			foreach (var kvp in regions)
			{
				foreach (var item in kvp.Value.Tiles)
				{
					if (item.Id == tileId)
					{
						tile = item;
						return true;
					}
				}
			}

			tile = default(ITile);
			return false;
		}

		protected virtual void OnTileAdded(TileAddedMessage message)
		{
			// The publish task is not awaited, so its completion and any failure are not observed
			// here.
			Dependency.Resolve<IMessenger>().PublishAsync(message, true);
		}
	}
}
