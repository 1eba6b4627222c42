/*
 * Holds the ordered tiles of one named region and turns every change to that list into a
 * TileCollectionChanged message on the messenger. Each message carries the region ID and the
 * original change arguments. The region saves and loads itself as XML, creating a TileFolder for
 * child elements named TileFolder and a Tile for all others. Messages are suppressed while
 * loading, and the XML constructor attaches the change handler only after loading, so restoring a
 * region publishes nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Linq;
using Calcium;
using Calcium.IO;
using Calcium.Services;
using Calcium.Logging;

namespace Lanrabex.Browser.MenuModel
{
	public class TileRegion : IXmlConvertible
	{
		#region Private fields

		/// <summary>
		/// Written as ClassVersion on save; loading does not read it back.
		/// </summary>
		private const int classVersion = 2;
		/// <summary>
		/// True only while FromXElementCore runs, so tiles added during loading publish no
		/// messages.
		/// </summary>
		private bool suspendNotifications = false;
		#endregion

		#region Constructors

		internal TileRegion(string regionId)
		{
			this.RegionId = AssertArg.IsNotNullOrWhiteSpace(regionId, nameof(regionId));
			this.Tiles.CollectionChanged += HandleTileCollectionChanged;
		}

		internal TileRegion(XElement element)
		{
			this.FromXElementCore(element);
			this.Tiles.CollectionChanged += HandleTileCollectionChanged;
		}

		#endregion

		#region Public properties

		public string RegionId { get; private set; }

		private void HandleTileCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (suspendNotifications) { return; }

			Dependency.Resolve<IMessenger>().PublishAsync(
				new TileCollectionChanged(this, this.RegionId, e));
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// A tile already in the list is skipped, so adding it twice raises no second message.
		/// Otherwise the tile is stamped with this region's ID before it is added.
		/// </summary>
		internal void AddTile(ITile tile)
		{
			// Check if tile has already been added to this region!!!
			if (Tiles.Contains(tile))  // Check by reference...so this is re-entrant safe!
			{
				return;
			}

			tile.RegionId = this.RegionId;
			this.Tiles.Add(tile);
		}

		internal void Clear()
		{
			this.Tiles.Clear();
		}

		internal bool RemoveTile(ITile tile)
		{
			return this.Tiles.Remove(tile);
		}

		/// <summary>
		/// The collection throws ArgumentOutOfRangeException when the index is outside 0 to Count -
		/// 1.
		/// </summary>
		internal void RemoveTile(int tileIndex)
		{
			this.Tiles.RemoveAt(tileIndex);
		}

		#endregion

		#region IXmlConvertible Members

		void IXmlConvertible.FromXElement(XElement element)
		{
			this.FromXElementCore(element);
		}

		/// <summary>
		/// Throws FormatException when there is no Tiles element. RegionId becomes null when its
		/// element is missing. Loaded tiles are appended to the existing list, and the finally
		/// block clears the suspend flag even when parsing throws, so later edits still publish
		/// messages.
		/// </summary>
		private void FromXElementCore(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			try
			{
				suspendNotifications = true;

				XElement regionX = element.Element(XmlNames.Root) ?? element;

				this.RegionId = (string)regionX.Element(nameof(XmlNames.RegionId));

				XElement tilesX = regionX.Element(nameof(XmlNames.Tiles));

				if (tilesX == null)
				{
					throw new FormatException("TileMenu XML does not contain a Tiles element.");
				}

				foreach (XElement tileX in tilesX.Elements())
				{
					ITile tile;

					if (tileX.Name == nameof(TileFolder))
					{
						tile = new TileFolder(tileX);
					}
					else
					{
						tile = new Tile(tileX);
					}

					this.Tiles.Add(tile);
				}
			}
			finally
			{
				suspendNotifications = false;
			}

		}

		/// <summary>
		/// Always writes RegionId and a Tiles element, even when empty, because FromXElementCore
		/// requires Tiles when reading it back.
		/// </summary>
		XElement IXmlConvertible.ToXElement()
		{
			var tileRegionX = new XElement(
				XmlNames.Root,

				new XElement(
					nameof(XmlNames.ClassVersion),
					classVersion),

				new XElement(
					nameof(XmlNames.RegionId),
					this.RegionId));

			var tilesX = new XElement(nameof(XmlNames.Tiles));

			foreach (var tile in this.Tiles)
			{
				var tileX = tile.ToXElement();
				tilesX.Add(tileX);
			}

			tileRegionX.Add(tilesX);
			return tileRegionX;
		}

		#endregion

		public ObservableCollection<ITile> Tiles { get; } = new ObservableCollection<ITile>();

		public int IndexOf(ITile tile)
		{
			return this.Tiles.IndexOf(tile);
		}

		public void Insert(int index, ITile tile)
		{
			this.Tiles.Insert(index, tile);
		}

		#region Private helpers
		private static class XmlNames
		{
			internal const string Root = "TileRegion";
			internal const string ClassVersion = "ClassVersion";
			internal const string RegionId = "RegionId";
			internal const string Tiles = "Tiles";
		}
		#endregion
	}

	/// <summary>
	/// Message published for each change to a region's tile list. TileRegionId identifies the
	/// region, and the original collection change arguments travel unchanged.
	/// </summary>
	internal class TileCollectionChanged
	{
		public object Sender { get; }
		public string TileRegionId { get; }
		public NotifyCollectionChangedEventArgs CollectionChangedEventArgs { get; }

		public TileCollectionChanged(object sender, string tileRegionId,
			NotifyCollectionChangedEventArgs collectionChangedEventArgs)
		{
			Sender = sender;
			TileRegionId = tileRegionId;
			CollectionChangedEventArgs = collectionChangedEventArgs;
		}

	}
}
