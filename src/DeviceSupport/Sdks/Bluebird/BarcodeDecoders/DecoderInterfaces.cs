// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
	/// <summary>
	/// AusPost exposes only its output Format, an AusPostFormat value.
	/// </summary>
	public interface IAusPostDecoder : IBarcodeDecoder
	{
		AusPostFormat Format { get; set; }
	}

	/// <summary>
	/// Aztec, DataMatrix, HanXin and QRCode share an InverseMode Inverse option.
	/// </summary>
	public interface IAztecDecoder : IBarcodeDecoder
	{
		InverseMode Inverse { get; set; }
	}

	public interface IBooklandEanDecoder : IBarcodeDecoder
	{
		BooklandIsbnFormat Format { get; set; }
	}

	public interface IChinesePostDecoder : IBarcodeDecoder { }

	/// <summary>
	/// Length bounds here are plain ints, not nullable; ClsiEditing and NotisEditing are
	/// Codabar-only flags.
	/// </summary>
	public interface ICodabarDecoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		bool ClsiEditing { get; set; }
		bool NotisEditing { get; set; }
	}

	/// <summary>
	/// Code11 pairs its lengths with check digit use and transmission.
	/// </summary>
	public interface ICode11Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		bool CheckDigitEnabled { get; set; }
		bool CheckDigitTransmit { get; set; }
	}

	public interface ICode128Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
	}

	public interface ICode39Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		bool CheckDigitEnabled { get; set; }
		bool CheckDigitTransmit { get; set; }
		/// <summary>
		/// FullAscii appears only on Code39.
		/// </summary>
		bool FullAscii { get; set; }
	}

	public interface ICode93Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
	}

	/// <summary>
	/// Composite has three flags, C, AB and TLC39, plus a UpcCompositeMode.
	/// </summary>
	public interface ICompositeDecoder : IBarcodeDecoder
	{
		bool C { get; set; }
		bool AB { get; set; }
		bool TLC39 { get; set; }
		UpcCompositeMode Mode { get; set; }
	}

	/// <summary>
	/// D2of5 has only length bounds, without the check-digit options I2of5 has.
	/// </summary>
	public interface ID2of5Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
	}

	public interface IDataMatrixDecoder : IBarcodeDecoder
	{
		InverseMode Inverse { get; set; }
		/// <summary>
		/// DataMatrix alone adds a mirror-image decode mode.
		/// </summary>
		DecodeMirrorImagesEnum DecodeMirrorImages { get; set; }
	}

	/// <summary>
	/// Ean13 has no options, while Ean8 has Extend.
	/// </summary>
	public interface IEan13Decoder : IBarcodeDecoder { }

	public interface IEan8Decoder : IBarcodeDecoder
	{
		bool Extend { get; set; }
	}

	public interface IGs1128Decoder : IBarcodeDecoder { }

	/// <summary>
	/// Limited and Expanded are flags on the one GS1 DataBar decoder rather than separate
	/// interfaces, together with emulation, UPC/EAN conversion and a security level.
	/// </summary>
	public interface IGs1DatabarDecoder : IBarcodeDecoder
	{
		bool Limited { get; set; }
		bool Expanded { get; set; }
		bool Gs1128EmulationMode { get; set; }
		bool ConvertToUpcEan { get; set; }
		Gs1SecurityLevel SecurityLevel { get; set; }
	}

	public interface IHanXinDecoder : IBarcodeDecoder
	{
		InverseMode Inverse { get; set; }
	}

	public interface II2of5Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		bool CheckDigitEnabled { get; set; }
		bool CheckDigitTransmit { get; set; }
	}

	/// <summary>
	/// Isbt128 has three flags and no length bounds.
	/// </summary>
	public interface IIsbt128Decoder : IBarcodeDecoder
	{
		bool ConcatenationEnabled { get; set; }
		bool CheckIsbt128Table { get; set; }
		bool ConcatenationRedundancy { get; set; }
	}

	public interface IJapanesePostDecoder : IBarcodeDecoder { }

	public interface IKoreanPostDecoder : IBarcodeDecoder { }

	public interface IMatrix25Decoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		bool CheckDigitEnabled { get; set; }
		bool CheckDigitTransmit { get; set; }
		/// <summary>
		/// Matrix25 adds Redundancy to the length and check-digit set it shares with I2of5.
		/// </summary>
		bool Redundancy { get; set; }
	}

	public interface IMaxiCodeDecoder : IBarcodeDecoder { }

	public interface IMicroPdfDecoder : IBarcodeDecoder { }

	public interface IMicroQRDecoder : IBarcodeDecoder { }

	/// <summary>
	/// MSI splits check digits into a CheckDigit mode and a CheckDigitAlgorithm, plus transmission.
	/// </summary>
	public interface IMsiDecoder : IBarcodeDecoder
	{
		int LengthMin { get; set; }
		int LengthMax { get; set; }
		MsiCheckDigit CheckDigit { get; set; }
		MsiCheckDigitAlgorithm CheckDigitAlgorithm { get; set; }
		bool CheckDigitTransmit { get; set; }
	}

	public interface INetherlandsPostDecoder : IBarcodeDecoder { }

	public interface IPdf417Decoder : IBarcodeDecoder { }

	public interface IQRCodeDecoder : IBarcodeDecoder
	{
		InverseMode Inverse { get; set; }
	}

	/// <summary>
	/// Specific holds redundancy, security and intercharacter gap settings, each its own enum type.
	/// </summary>
	public interface ISpecificDecoder : IBarcodeDecoder
	{
		SpecificRedundancyLevel RedundancyLevel { get; set; }
		SpecificSecurityLevel SecurityLevel { get; set; }
		IntercharacterGapSize IntercharacterGapSize { get; set; }
	}

	public interface ISupplementalCodeDecoder : IBarcodeDecoder
	{
		SupplementalCodeMode Mode { get; set; }
		/// <summary>
		/// Redundancy is an int here, not an enum as in ISpecificDecoder.
		/// </summary>
		int Redundancy { get; set; }
		bool AimIdentifierEnabled { get; set; }
	}

	public interface ITriopticCode39Decoder : IBarcodeDecoder { }

	/// <summary>
	/// UKPostal and USPostnet declare only check digit transmission; USPlanet declares nothing.
	/// </summary>
	public interface IUKPostalDecoder : IBarcodeDecoder
	{
		bool CheckDigitTransmit { get; set; }
	}

	public interface IUSPlanetDecoder : IBarcodeDecoder { }

	public interface IUSPostnetDecoder : IBarcodeDecoder
	{
		bool CheckDigitTransmit { get; set; }
	}

	/// <summary>
	/// UpcA, Upce1 and Upce declare the same pair: check digit transmission and a UpcPreambleMode.
	/// </summary>
	public interface IUpcaDecoder : IBarcodeDecoder
	{
		bool CheckDigitTransmit { get; set; }
		UpcPreambleMode Preamble { get; set; }
	}

	public interface IUpce1Decoder : IBarcodeDecoder
	{
		bool CheckDigitTransmit { get; set; }
		UpcPreambleMode Preamble { get; set; }
	}

	public interface IUpceDecoder : IBarcodeDecoder
	{
		bool CheckDigitTransmit { get; set; }
		UpcPreambleMode Preamble { get; set; }
	}

	public interface IUpuFicsPostalDecoder : IBarcodeDecoder { }

	public interface IUserSupplementalDecoder : IBarcodeDecoder
	{
		bool Supplementals1 { get; set; }
		/// <summary>
		/// Supplementals2 is get-only, unlike Supplementals1.
		/// </summary>
		bool Supplementals2 { get; }
	}

	/// <summary>
	/// Usps4State, like the other empty postal interfaces here, declares no options.
	/// </summary>
	public interface IUsps4StateDecoder : IBarcodeDecoder { }
}
