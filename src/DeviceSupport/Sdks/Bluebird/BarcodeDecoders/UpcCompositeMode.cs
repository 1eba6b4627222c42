/*
 * Whether UPC symbols are linked to composite components: never, always, or auto-discriminated.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum UpcCompositeMode
	{
		UpcNeverLinked,
		UpcAlwaysLinked,
		AutoDiscriminate
	}
}
