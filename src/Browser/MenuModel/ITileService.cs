/*
 * Tiles grouped into regions named by TileRegionId. The service returns a region, adds a tile to a
 * region and checks membership. It finds a tile either by string id or by index within a region,
 * each lookup returning a bool with the tile in an out parameter.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.MenuModel
{
	/// <summary>
	/// Region values 0 to 4, each with a display name in its DescriptionAttribute.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true, Feature = "renaming")]
	enum TileRegionId
	{
		[Description("Web pages")]
		Pages = 0,
		[Description("Games")]
		Games = 1,
		[Description("Sponsors")]
		Sponsors = 2,
		[Description("Remote applications")]
		RemoteApplications = 3,
		[Description("Saved Pages")]
		SavedPages = 4
	}

	internal interface ITileService
	{
		TileRegion GetTileRegion(TileRegionId regionId);
		void AddTile(ITile tile, TileRegionId tileRegionId);
		bool ContainsTile(ITile tile);
		bool TryGetTile(string tileId, out ITile tile);
		bool TryGetTile(int index, TileRegionId regionId, out ITile tile);
	}
}
