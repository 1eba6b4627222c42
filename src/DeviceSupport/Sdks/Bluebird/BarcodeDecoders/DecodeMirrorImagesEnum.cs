/*
 * When mirrored barcode images are decoded: never, always, or automatically.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum DecodeMirrorImagesEnum
	{
		Never,
		Always,
		Auto
	}
}
