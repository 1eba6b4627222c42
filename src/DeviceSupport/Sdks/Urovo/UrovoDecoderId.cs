/*
 * Numbers the Urovo decoders with explicit values that are neither sorted nor contiguous, with
 * Unknown as 0. Adding or reordering members therefore never shifts existing numbers, but each new
 * member needs a value checked against those already taken.
 */
using System.Reflection;
namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	/// <summary>
	/// Identifies all Urovo barcode decoders including 1D and 2D symbologies.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum UrovoDecoderId
	{
		Unknown = 0,
		Aztec = 122,
		Chinese2Of5 = 121,
		Codabar = 71,
		Code11 = 103,
		Code128 = 73,
		Code39 = 65,
		Code39FullAscii = 104,
		Code93 = 72,
		Composite = 21,
		CompositeCCA = 47,
		CompositeCCB = 55,
		CompositeCCC = 118,
		DataMatrix = 109,
		Ean13 = 80,
		Ean13WithAddon2 = 81,
		Ean13WithAddon5 = 82,
		Ean8 = 77,
		Ean8WithAddon2 = 78,
		Ean8WithAddon5 = 79,
		GS1128 = 85,
		GS1DataBar14 = 91,
		GS1DataBarExpanded = 93,
		GS1DataBarLimited = 92,
		Industrial2Of5 = 68,
		Discrete2Of5 = 106,
		Interleaved2Of5 = 69,
		Isbt128 = 64,
		Isbt128Contatencation = 63,
		Korean3Of5 = 56,
		/// <summary>
		/// Matrix2Of5 shares 75 with Upce0WithAddon2. Casting 75 gives one value equal to both
		/// names, its ToString may print either name, and a switch cannot list both as separate
		/// cases.
		/// </summary>
		Matrix2Of5 = 75,
        MaxiCode = 110,
		MicroPdf417 = 108,
		MicroQR = 123,
		Msi = 83,
        Pdf417 = 107,
		Plessey = 84,
		QRCode = 111,
		Telepen = 90,
		Tlc39 = 100,
		TriopticCode39 = 101,
		UccCoupon = 120,
		Upca = 94,
		UpcaWithAddon2 = 95,
		UpcaWithAddon5 = 96,
		Upce1 = 97,
		Upce1WithAddon2 = 98,
		Upce1WithAddon5 = 99,
		Upce0 = 74,
		Upce0WithAddon2 = 75,
		Upce0WithAddon5 = 76,
		AustralianPostal = 116,
		DutchPostal = 117,
		JapanPostal = 115,
		UKPostal = 114,
		UpuFicsPostal = 125,
		USPostal = 22,
		UspsPostal = 124,
		USPlanet = 113,
		USPostnet = 112,
		/// <summary>
		/// IntelligentMail shares 124 with UspsPostal. As with 75, the two names are one value and
		/// cannot be told apart at run time.
		/// </summary>
		IntelligentMail = 124,
        ItalianPharmacode = 66,
        Bookland = 102,
        Issn = 57,
        Iata2Of5 = 105,
        FrenchPharmacode = 67,
        MacroPdf = 119
	}
}
