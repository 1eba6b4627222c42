/*
 * Tile sizes from Default to Large; Default is value 0, so an unset TileSize reads as Default.
 */
using System.Reflection;

namespace Lanrabex.UI.Xaml
{
    [Obfuscation(
        Exclude = true,
        Feature = "renaming",
        ApplyToMembers = true)]
    public enum TileSize
    {
        Default,
        Small,
        Medium,
        Large
    }
}
