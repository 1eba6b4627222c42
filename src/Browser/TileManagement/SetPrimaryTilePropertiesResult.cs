/*
 * Result of setting primary tile properties: Success at zero, or NotPinned, implicitly one, when
 * the tile is not pinned.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanrabex.Browser.TileManagement
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum SetPrimaryTilePropertiesResult
	{
		[Description("The primary tile image (if any) and the start screen have been updated")]
		Success = 0,
		[Description("The tile is not pinned to the start screen")]
		NotPinned
	}
}
