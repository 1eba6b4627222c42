/*
 * Identifies Bluebird decoders with explicit, gapped values, so reordering members never renumbers
 * them, and a new member needs an unused number. Values follow the listed order, for example
 * Code93 is 65, between Code39's 60 and Code128's 67.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum BluebirdDecoderId
	{
		/// <summary>
		/// No member has the value 0, so default(BluebirdDecoderId) and an uninitialized field of
		/// this type hold a value with no name.
		/// </summary>
		AusPost            =  10,
		Aztec              =  20,
		BooklandEan        =  30,
		ChinesePost        =  35,
		Codabar            =  40,
		Code11             =  50,
		Code39             =  60,
		Code93             =  65,
		Code128            =  67,
		Composite          =  70,
		D2of5              =  75,
		DataMatrix         =  80,
		Ean8               =  90,
		Ean13              =  95,
		Gs1128             =  98,
		Gs1Databar         = 100,
		HanXin             = 110,
		I2of5              = 120,
		Isbt128            = 130,
		JapanesePost       = 135,
		KoreanPost         = 138,
		Matrix25           = 140,
		MaxiCode           = 145,
		MicroPdf           = 147,
		MicroQR            = 148,
		Msi                = 150,
		NetherlandsPost    = 153,
		Pdf417             = 155,
		QRCode             = 160,
		Specific           = 165,
		SupplementalCode   = 170,
		TriopticCode39     = 175,
		UKPostal           = 180,
		Upca               = 190,
		Upce               = 200,
		Upce1              = 210,
		UpuFicsPostal      = 215,
		UserSupplemental   = 216,
		USPlanet           = 218,
		USPostnet          = 220,
		/// <summary>
		/// Usps4State jumps to 350, well beyond the 10 to 220 range of the other members.
		/// </summary>
		Usps4State         = 350
	}
}
