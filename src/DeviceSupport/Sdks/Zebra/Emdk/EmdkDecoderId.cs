/*
 * Numbers the decoders using EMDK naming. Each member has an explicit value, and the values run
 * from 0 to 50 in listed order with no gaps or repeats. Reordering lines therefore changes no
 * numbers, and each number maps back to exactly one name.
 */
using System.Reflection;
namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	/// <summary>
	/// Identifies all Symbol barcode decoders using the Symbol/EMDK naming.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum EmdkDecoderId
	{
		/// <summary>
		/// Unknown is 0, so default(EmdkDecoderId) and an unset field read as Unknown.
		/// </summary>
		Unknown = 0,
		Aztec = 1,
		Bookland = 2,
		Chinese2Of5 = 3,
		CodaBar = 4,
		Code11 = 5,
		Code128 = 6,
		Code32 = 7,
		Code39 = 8,
		Code93 = 9,
		CompositeAB = 10,
		CompositeC = 11,
		Coupon = 12,
		Discrete2Of5 = 13,
		DatabarCoupon = 14,
		DataMatrix = 15,
		Ean128 = 16,
		Ean13 = 17,
		Ean8 = 18,
		GS1DataBar = 19,
		GS1DataBarExpanded = 20,
		GS1DataBarLimited = 21,
		HanXin = 22,
		Interleaved2Of5 = 23,
		Iata2Of5 = 24,
		Isbt128 = 25,
		Korean3Of5 = 26,
		Msi = 27,
		Mailmark = 28,
		Matrix2Of5 = 29,
		MaxiCode = 30,
		MicroPdf = 31,
		MicroQR = 32,
		Ocr = 33,
		Pdf417 = 34,
		PostalAustralia = 35,
		PostalCanada = 36,
		PostalDutch = 37,
		PostalJapan = 38,
		PostalUK = 39,
		QRCode = 40,
		Signature = 41,
		Trioptic39 = 42,
		Tlc39 = 43,
		Upca = 44,
		Upce0 = 45,
		Upce1 = 46,
		US4State = 47,
		US4StateFics = 48,
		USPlanet = 49,
		USPostnet = 50
	}
}
