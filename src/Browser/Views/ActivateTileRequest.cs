/*
 * A cancellable message asking that a tile in a given region be activated; it carries the region
 * id and the tile, and passes a null payload to the base message.
 */
namespace Lanrabex.Browser.Views;

using Calcium.Messaging;
using Lanrabex.Browser.MenuModel;

[System.Reflection.Obfuscation(Exclude = true, Feature="renaming")]
class ActivateTileRequest : CancellableMessageBase
{
    public TileRegionId TileRegionId { get; private set; }

    public ITile Tile { get; private set; }

    public int Index { get; private set; }

    public ActivateTileRequest(object sender, TileRegionId tileRegionId, ITile tile)
        : base(sender, null)
    {
        this.TileRegionId = tileRegionId;
        this.Tile = tile;
    }
}
