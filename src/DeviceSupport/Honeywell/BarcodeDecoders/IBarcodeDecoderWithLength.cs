/*
 * Extends the shared decoder contract with nullable minimum and maximum length settings, used by
 * the Codabar, Code 11, Code 39, Interleaved 2 of 5, MSI and Telepen interfaces.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IBarcodeDecoderWithLength : BarcodeModel.IBarcodeDecoder
	{
		int? MaximumLength { get; set; }

		int? MinimumLength { get; set; }
	}
}
