/*
 * EAN-13 settings on the base decoder contract, without length limits: addenda requirement and
 * separator, two- and five-character addenda, and check digit transmission.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IEan13Decoder : BarcodeModel.IBarcodeDecoder
	{
		bool? AddendaRequired { get; set; }

		bool? AddendaSeparatorEnabled { get; set; }

		bool? CheckDigitTransmit { get; set; }

		bool? FiveCharAddendaEnabled { get; set; }

		bool? TwoCharAddendaEnabled { get; set; }
	}
}
