/*
 * Bluebird's own Australian postal format choices, with the same members and order as the
 * Honeywell enum.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum AusPostFormat
	{
		Autodiscriminate,
		RawFormat,
		AlphanumericEncoding,
		NumericEncoding
	}
}
