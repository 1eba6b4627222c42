/*
 * Options for decoding Australian postal barcodes: automatic discrimination, raw format,
 * alphanumeric encoding or numeric encoding.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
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
