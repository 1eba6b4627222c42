/*
 * UPC-A settings on the base contract, without length limits: addenda, check digit and number
 * system transmission, and coupon code modes. Unlike the UPC-E interface, it has no two-character
 * addenda switch.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public interface IUpcaDecoder : BarcodeModel.IBarcodeDecoder
	{
		bool? AddendaRequired { get; set; }

		bool? AddendaSeparatorEnabled { get; set; }

		bool? CheckDigitTransmitEnabled { get; set; }

		bool? CombineCouponCodeModeEnabled { get; set; }

		bool? CouponCodeModeEnabled { get; set; }

		bool? FiveCharAddendaEnabled { get; set; }

		bool? NumberSystemTransmitEnabled { get; set; }
	}
}
