/*
 * UPC-E settings on the base contract: addenda options, check digit and number system
 * transmission, E1 support, and expansion to UPC-A form, all as nullable booleans.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IUpceDecoder : BarcodeModel.IBarcodeDecoder
	{
		bool? AddendaRequired { get; set; }

		bool? AddendaSeparatorEnabled { get; set; }

		bool? CheckDigitTransmitEnabled { get; set; }

		bool? E1Enabled { get; set; }

		bool? ExpandToUpcA { get; set; }

		bool? FiveCharAddendaEnabled { get; set; }

		bool? NumberSystemTransmitEnabled { get; set; }

		bool? TwoCharAddendaEnabled { get; set; }
	}
}
