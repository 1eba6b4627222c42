/*
 * EAN-8 settings with the same five nullable members as the EAN-13 interface: addenda requirement,
 * separator, two- and five-character addenda, and check digit transmission.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IEan8Decoder : BarcodeModel.IBarcodeDecoder
	{
		bool? AddendaRequired { get; set; }

		bool? AddendaSeparatorEnabled { get; set; }

		bool? CheckDigitTransmit { get; set; }

		bool? FiveCharAddendaEnabled { get; set; }

		bool? TwoCharAddendaEnabled { get; set; }
	}
}
