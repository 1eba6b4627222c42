/*
 * Telepen settings: the inherited length limits plus one nullable switch for the old-style
 * variant.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface ITelepenDecoder : IBarcodeDecoderWithLength
	{
		bool? OldStyleEnabled { get; set; }
	}
}
