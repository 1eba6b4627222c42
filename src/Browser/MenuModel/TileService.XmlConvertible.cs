/*
 * Converts the tile regions to and from XML for settings storage, leaving the games and sponsors
 * regions out of what is written.
 */
using System.Xml.Linq;
using Calcium;
using Calcium.IO;

namespace Lanrabex.Browser.MenuModel
{
	partial class TileService : IXmlConvertible
	{
		internal static class XmlNames
		{
			internal const string Root = "HubTileService";
		}

		const int classVersion = 1;

		public XElement ToXElement()
		{
			var result = new XElement(XmlNames.Root,
				new XElement("ClassVersion", classVersion));

			var regionsElement = new XElement("TileRegions");
			foreach (var region in this.regions)
			{
				// The games region is cleared and rebuilt from the app service on each
				// initialization, so it is not written.
				if (region.Key != gamesRegionId && region.Key != sponsorsRegionId)
				{
					var tileElement = ((IXmlConvertible)region.Value).ToXElement();
					regionsElement.Add(tileElement);
				}
			}

			result.Add(regionsElement);

			return result;
		}

		public void FromXElement(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			// Accepts either the root element itself or a parent that contains it.
			var root = element.Element(XmlNames.Root);
			if(root == null)
			{
				root = element;
			}
			// A missing ClassVersion element makes this int conversion throw, so XML without one
			// is rejected.
			var _ = (int)root.Element("ClassVersion");
			var regionsElement = root.Element("TileRegions");
			if(regionsElement != null)
			{
				var tileRegionElements = regionsElement.Elements("TileRegion");
				foreach (var tileRegionElement in tileRegionElements)
				{
					var region = new TileRegion(tileRegionElement);
					var key = region.RegionId;
					// Parsed regions replace the constructor's empty ones by RegionId; regions
					// absent from the XML keep their current contents.
					this.regions[key] = region;
				}
			}

			foreach (var region in regions)
			{
				foreach (var tile in region.Value.Tiles)
				{
					KnownTiles.UpdateTile(tile);
				}
			}
		}
	}
}
