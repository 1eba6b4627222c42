// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// Like the other empty interfaces here, it adds no members to IBarcodeDecoder; a class
	/// implements it only to mark which symbology it decodes, and its options come from
	/// IBarcodeDecoder alone.
	/// </summary>
	public interface IAustralianPostalDecoder : IBarcodeDecoder { }

	public interface IAztecDecoder : IBarcodeDecoder { }

	public interface IChinese2Of5Decoder : IBarcodeDecoder { }

	public interface ICodabarDecoder : IBarcodeDecoder { }

	public interface ICode11Decoder : IBarcodeDecoder { }

	public interface ICode128Decoder : IBarcodeDecoder { }

	public interface ICode39Decoder : IBarcodeDecoder { }

	/// <summary>
	/// Length1 and Length2 are plain ints, so every implementation must hold a number for each. The
	/// same pair recurs in the 2 of 5, MSI, Plessey and Telepen interfaces, each declaring its own
	/// copy rather than sharing a base interface.
	/// </summary>
	public interface ICode93Decoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
	}

	/// <summary>
	/// The CC-C, CC-A/B and TLC39 switches are separate booleans, so each composite kind can be
	/// turned on alone; the UPC composite choice is an enum rather than a flag.
	/// </summary>
	public interface ICompositeDecoder : IBarcodeDecoder
	{
		bool EnableCc_C { get; set; }
		bool EnableCc_AB { get; set; }
		bool EnableTlc39 { get; set; }
		UpcCompositeMode EnableUpcMode { get; set; }
		bool EnableEmulationMode { get; set; }
	}

	/// <summary>
	/// Declares the same application identifier marks, identifier switch and field separator as
	/// IGS1128Decoder, plus a mirror image setting. The two interfaces share no base, so code
	/// setting these members must go through each one.
	/// </summary>
	public interface IDataMatrixDecoder : IBarcodeDecoder
	{
		string FieldSeparator { get; set; }
		MirrorImage MirrorImage { get; set; }
		string ApplicationIdentifierMark1 { get; set; }
		string ApplicationIdentifierMark2 { get; set; }
		bool EnableApplicationIdentifier { get; set; }
	}

	public interface IDutchPostalDecoder : IBarcodeDecoder { }

	/// <summary>
	/// Addon2 and Addon5 recur with the same Addon type in the EAN/JAN-8 and UPC interfaces; only
	/// this interface adds the ISBN and ISSN conversions and the Bookland format.
	/// </summary>
	public interface IEanJan13Decoder : IBarcodeDecoder
	{
		Addon Addon2 { get; set; }
		Addon Addon5 { get; set; }
		IsbnFormat BooklandISBNFormat { get; set; }
		bool ConvertToISBN { get; set; }
		bool ConvertToISSN { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IEanJan8Decoder : IBarcodeDecoder
	{
		Addon Addon2 { get; set; }
		Addon Addon5 { get; set; }
		bool ConvertToEan13 { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IGS1128Decoder : IBarcodeDecoder
	{
		string ApplicationIdentifierMark1 { get; set; }
		string ApplicationIdentifierMark2 { get; set; }
		bool EnableApplicationIdentifier { get; set; }
		string FieldSeparator { get; set; }
	}

	/// <summary>
	/// SecurityLevel is a bare int here and in the other GS1 DataBar and Interleaved 2 of 5
	/// interfaces; no range is enforced at this level.
	/// </summary>
	public interface IGS1DataBar14Decoder : IBarcodeDecoder
	{
		bool ConvertToUpcEan { get; set; }
		int SecurityLevel { get; set; }
	}

	public interface IGS1DataBarExpandedDecoder : IBarcodeDecoder
	{
		int SecurityLevel { get; set; }
		string FieldSeparator { get; set; }
	}

	public interface IGS1DataBarLimitedDecoder : IBarcodeDecoder
	{
		bool ConvertToUpcEan { get; set; }
		int SecurityLevel { get; set; }
	}

	public interface IIndustrial2Of5Decoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
	}

	public interface IInterleaved2Of5Decoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
		CheckDigitVerification CheckDigitVerification { get; set; }
		bool ConvertToEan13 { get; set; }
		bool TransmitCheckDigit { get; set; }
		int SecurityLevel { get; set; }
	}

	public interface IIsbt128Decoder : IBarcodeDecoder { }

	public interface IJapanPostalDecoder : IBarcodeDecoder { }

	public interface IKorean3Of5Decoder : IBarcodeDecoder { }

	public interface IMatrix2Of5Decoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
		/// <summary>
		/// CheckDigitVerification is a bool here but the CheckDigitVerification enum in
		/// IInterleaved2Of5Decoder, so a value for one doesn't carry over to the other.
		/// </summary>
		bool CheckDigitVerification { get; set; }
		bool TransmitCheckDigit { get; set; }
		bool Redundancy { get; set; }
	}

	public interface IMaxiCodeDecoder : IBarcodeDecoder { }

	public interface IMicroPdf417Decoder : IBarcodeDecoder
	{
		bool Code128Emulation { get; set; }
	}

	public interface IMicroQRDecoder : IBarcodeDecoder { }

	public interface IMsiDecoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
		/// <summary>
		/// The check digit algorithm and the option for it are two separate enums, set
		/// independently of TransmitCheckDigit.
		/// </summary>
		CheckDigitAlgorithm CheckDigitAlgorithm { get; set; }
		CheckDigitOption CheckDigitOption { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IPdf417Decoder : IBarcodeDecoder
	{
		TransmitModePdf417 TransmitMode { get; set; }
		bool EscapeCharacter { get; set; }
		bool TransmitControlHeader { get; set; }
	}

	public interface IPlesseyDecoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
		bool TransmitCheckDigit { get; set; }
		bool UnconventionalStop { get; set; }
	}

	public interface IQRCodeDecoder : IBarcodeDecoder { }

	public interface ITelepenDecoder : IBarcodeDecoder
	{
		int Length1 { get; set; }
		int Length2 { get; set; }
		TelepenFormat Format { get; set; }
	}

	public interface ITriopticCode39Decoder : IBarcodeDecoder { }

	public interface IUKPostalDecoder : IBarcodeDecoder
	{
		bool TransmitCheckDigit { get; set; }
	}

	public interface IUSPostalDecoder : IBarcodeDecoder
	{
		bool EnablePlanet { get; set; }
		bool EnablePostnet { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IUccCouponDecoder : IBarcodeDecoder { }

	public interface IUpcaDecoder : IBarcodeDecoder
	{
		Addon Addon2 { get; set; }
		Addon Addon5 { get; set; }
		bool ConvertToEan13 { get; set; }
		/// <summary>
		/// TransmitSystemNumber takes a Preamble value rather than a bool, as it does in both UPC-E
		/// interfaces.
		/// </summary>
		Preamble TransmitSystemNumber { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IUpce0Decoder : IBarcodeDecoder
	{
		Addon Addon2 { get; set; }
		Addon Addon5 { get; set; }
		bool ConvertToUpcA { get; set; }
		Preamble TransmitSystemNumber { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IUpce1Decoder : IBarcodeDecoder
	{
		Addon Addon2 { get; set; }
		Addon Addon5 { get; set; }
		bool ConvertToUpcA { get; set; }
		Preamble TransmitSystemNumber { get; set; }
		bool TransmitCheckDigit { get; set; }
	}

	public interface IUpuFicsPostalDecoder : IBarcodeDecoder { }

	public interface IUspsPostalDecoder : IBarcodeDecoder { }
}
