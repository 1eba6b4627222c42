/*
 * Numbers the Honeywell decoders implicitly, starting with Unknown at zero. CodeblockA and
 * CodeblockF are aliases that reuse CodablockA's 3 and CodablockF's 4. Code11 therefore follows as
 * 5, and every later member keeps its position.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum HoneywellDecoderId
	{
		Unknown,
		Aztec,
		Codabar,
		CodablockA,
		CodablockF,
		CodeblockA = CodablockA,
		CodeblockF = CodablockF,
		Code11,
		Code128,
		Code39,
		Code93,
		Composite,
		Datamatrix,
		Ean13,
		Ean8,
		GS1128,
		HaxXin,
		Iata25,
		Interleaved25,
		Isbt128,
		Matrix25,
		Maxicode,
		MicroPdf417,
		Msi,
		Pdf417,
		PostalChina,
		PostalKorean,
		QRCode,
		Rss,
		RssExpanded,
		RssLimited,
		Standard25,
		Telepen,
		Tlc39,
		Trioptic,
		Upca,
		Upce
	}
}
