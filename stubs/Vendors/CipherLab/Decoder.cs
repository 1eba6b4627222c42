// Stand-in for the CipherLab barcode SDK's types (Com.Cipherlab.Barcode.Decoder, .Decoderparams): enums and parameter objects that keep what is set on them.
using System;

namespace Com.Cipherlab.Barcode.Decoder
{
	public enum AddonsType { AutoDiscriminate, IgnoresAddons }
	public enum AimerMode { OnePullAimAndRead, OnePullAimSecondPullRead, TypicalAimer }
	public enum BcReaderType { Cl1dSm1, Cl2dSm2, Intermec2DEX25, Moto1DSE1524, Moto1DSE955, Moto1DSE965E, Moto2D4500, Pl3307Se4750, Se4750mr2d, Se4750sr2d, Se47702d, Se4850er2d, Sm4Sdc2d }
	public enum BeepType { Alarm2, Alarm3, Default, Hwandsw, LowBatt, MenuPop, MsgBox, Mute, Notify, VoicBeep }
	public enum ClResult { ErrNotSupport, SOk }
	public enum Code128SecurityLevel { High, Normal }
	public enum DigitAlgorithm { DoubleModulo10, Modulo1011 }
	public enum Enable_State { False, True }
	public enum I20f5CheckDigitVerification { Disable, Opcc, Uss }
	public enum ISBNFormat { Isbn10, Isbn13 }
	public enum ISBTConcatenationType { Auto, Disable, Enable }
	public enum IlluminationPowerLevel { Eight, Five, Four, Nine, One, Seven, Six, Ten, Three, Two, Zero }
	public enum InterCharacterGapSize { Large, Normal }
	public enum InverseType { AutoDetect, InverseOnly, RegularOnly }
	public enum KeyboardEmulationType { None }
	public enum MatrixMirrorImage { Always, Auto, Never }
	public enum MsiDigitOption { OneDigit, TwoDigits }
	public enum NOTISEditingType { ABCDUpper, AbcdLower, None }
	public enum NumberOfCheck { None, One, Two }
	public enum OutputEnterChar { None }
	public enum OutputEnterWay { Disable }
	public enum Preamble { None, SysNumAndCtyCode, SysNumOnly }
	public enum RedundancyLevel { Four, One, Three, Two }
	public enum ScanAngleType { Narrow, Wide }
	public enum SecurityLevel { One, Three, Two, Zero }
	public enum SymbologyType { AustralianPostal, Aztec, Chinese2Of5, Codabar, Code11, Code128, Code39, Code93, Composite, DataMatrix, DutchPostal, Ean13, Ean8, GS1128, GS1DataBar14, GS1DataBarExpanded, GS1DataBarLimited, ISBT128, Industrial2Of5, Interleaved2Of5, JapanPostal, Korean3Of5, Matrix2Of5, MaxiCode, MicroPDF417, MicroQR, Msi, Pdf417, Plessey, QRCode, Telepen, TriopticCode39, UKPostal, UPUFICSPostal, USPSPostal, USPostal, UccCoupon, UpcA, UpcE, UpcE1 }
	public enum TelepenFormat { Ascii, Numeric }
	public enum TransmitCodeIDType { AimCodeId, None }
	public enum TransmitMode { BufferAllSymbols, PassthroughAllSymbols, TransmitAnySymbolInSet }
	public enum TriggerType { AutoAimMode, ContinuousMode, LevelMode, PresentationMode }
	public enum UpcMode { AlwaysLinksUPC, Auto, NeverLinksUPC }
}

namespace Com.Cipherlab.Barcode.Decoderparams
{
	using Com.Cipherlab.Barcode.Decoder;

	public class AustralianPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.AustralianPostal; public object Enable { get; set; } }
	public class Aztec : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Aztec; public object Enable { get; set; } }
	public class Chinese2Of5 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Chinese2Of5; public object Enable { get; set; } }
	public class Codabar : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Codabar; public object ClsiEditing { get; set; } public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object NotisEditingType { get; set; } public object TransmitCheckDigit { get; set; } }
	public class Code11 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Code11; public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object NumberOfCheckDigits { get; set; } public object TransmitCheckDigit { get; set; } }
	public class Code128 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Code128; public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object Securitylevel { get; set; } }
	public class Code39 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Code39; public object CheckDigitVerification { get; set; } public object ConvertToCode32 { get; set; } public object ConvertToCode32Prefix { get; set; } public object Enable { get; set; } public object FullASCII { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object TransmitCheckDigit { get; set; } }
	public class Code93 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Code93; public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } }
	public class Composite : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Composite; public object EnableCcAB { get; set; } public object EnableCcC { get; set; } public object EnableEmulationMode { get; set; } public object EnableTlc39 { get; set; } public object EnableUpcMode { get; set; } }
	public class DataMatrix : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.DataMatrix; public object ApplicationIdentifierMark1 { get; set; } public object ApplicationIdentifierMark2 { get; set; } public object Enable { get; set; } public object EnableApplicationIdentifier { get; set; } public object FieldSeparator { get; set; } public object MirrorImage { get; set; } }
	public class DutchPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.DutchPostal; public object Enable { get; set; } }
	public class Ean13 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Ean13; public object Addon2 { get; set; } public object Addon5 { get; set; } public object BooklandISBNFormat { get; set; } public object ConvertToISBN { get; set; } public object ConvertToISSN { get; set; } public object Enable { get; set; } public object TransmitCheckDigit { get; set; } }
	public class Ean8 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Ean8; public object Addon2 { get; set; } public object Addon5 { get; set; } public object ConvertToEan13 { get; set; } public object Enable { get; set; } public object TransmitCheckDigit { get; set; } }
	public class GS1128 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.GS1128; public object ApplicationIdentifierMark1 { get; set; } public object ApplicationIdentifierMark2 { get; set; } public object Enable { get; set; } public object EnableApplicationIdentifier { get; set; } public object FieldSeparator { get; set; } }
	public class GS1DataBar14 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.GS1DataBar14; public object ConvertToUpcEan { get; set; } public object Enable { get; set; } public object SecurityLevel { get; set; } }
	public class GS1DataBarExpanded : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.GS1DataBarExpanded; public object Enable { get; set; } public object FieldSeparator { get; set; } public object SecurityLevel { get; set; } }
	public class GS1DataBarLimited : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.GS1DataBarLimited; public object ConvertToUpcEan { get; set; } public object Enable { get; set; } public object SecurityLevel { get; set; } }
	public class ISBT128 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.ISBT128; public object Concatenation { get; set; } public object ConcatenationRedundancy { get; set; } public object Enable { get; set; } }
	public class Industrial2Of5 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Industrial2Of5; public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } }
	public class Interleaved2Of5 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Interleaved2Of5; public object CheckDigitVerification { get; set; } public object ConvertToEan13 { get; set; } public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object SecurityLevel { get; set; } public object TransmitCheckDigit { get; set; } }
	public class JapanPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.JapanPostal; public object Enable { get; set; } }
	public class Korean3Of5 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Korean3Of5; public object Enable { get; set; } }
	public class Matrix2Of5 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Matrix2Of5; public object CheckDigitVerification { get; set; } public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object Redundancy { get; set; } public object TransmitCheckDigit { get; set; } }
	public class MaxiCode : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.MaxiCode; public object Enable { get; set; } }
	public class MicroPDF417 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.MicroPDF417; public object Code128Emulation { get; set; } public object Enable { get; set; } }
	public class MicroQR : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.MicroQR; public object Enable { get; set; } }
	public class Msi : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Msi; public object CheckDigitAlgorithm { get; set; } public object CheckDigitOption { get; set; } public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object TransmitCheckDigit { get; set; } }
	public class NotificationParams : Com.Cipherlab.Barcode.SdkParameters { public object EnableVibrator { get; set; } public object LedDuration { get; set; } public object ReaderBeep { get; set; } }
	public class PDF417 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Pdf417; public object Enable { get; set; } public object EscapeCharacter { get; set; } public object TransmitControlHeader { get; set; } public object TransmitMode { get; set; } }
	public class Plessey : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Plessey; public object Enable { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } public object TransmitCheckDigit { get; set; } public object UnconventionalStop { get; set; } }
	public class QRCode : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.QRCode; public object Enable { get; set; } }
	public class ReaderOutputConfiguration : Com.Cipherlab.Barcode.SdkParameters { public object AutoEnterChar { get; set; } public object AutoEnterWay { get; set; } public object ClearPreviousData { get; set; } public object EnableKeyboardEmulation { get; set; } public object ShowCodeLen { get; set; } public object ShowCodeType { get; set; } public object SzCharsetName { get; set; } public object SzPrefixCode { get; set; } public object SzSuffixCode { get; set; } public object UseDelim { get; set; } }
	public class Telepen : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.Telepen; public object Enable { get; set; } public object Format { get; set; } public object Length1 { get; set; } public object Length2 { get; set; } }
	public class TriopticCode39 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.TriopticCode39; public object Enable { get; set; } }
	public class UKPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UKPostal; public object Enable { get; set; } public object TransmitCheckDigit { get; set; } }
	public class UPUFICSPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UPUFICSPostal; public object Enable { get; set; } }
	public class USPSPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.USPSPostal; public object Enable { get; set; } }
	public class USPostal : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.USPostal; public object EnablePlanet { get; set; } public object EnablePostnet { get; set; } public object TransmitCheckDigit { get; set; } }
	public class UccCoupon : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UccCoupon; public object Enable { get; set; } }
	public class UpcA : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UpcA; public object Addon2 { get; set; } public object Addon5 { get; set; } public object ConvertToEan13 { get; set; } public object Enable { get; set; } public object TransmitCheckDigit { get; set; } public object TransmitSystemNumber { get; set; } }
	public class UpcE : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UpcE; public object Addon2 { get; set; } public object Addon5 { get; set; } public object ConvertToUpcA { get; set; } public object Enable { get; set; } public object TransmitCheckDigit { get; set; } public object TransmitSystemNumber { get; set; } }
	public class UpcE1 : Com.Cipherlab.Barcode.SdkParameters, ISymbologyInterface { public SymbologyType SymbologyType => SymbologyType.UpcE1; public object Addon2 { get; set; } public object Addon5 { get; set; } public object ConvertToUpcA { get; set; } public object Enable { get; set; } public object TransmitCheckDigit { get; set; } public object TransmitSystemNumber { get; set; } }
	public class UserPreference : Com.Cipherlab.Barcode.SdkParameters { public object AddonSecurityLevel { get; set; } public object AimerMode { get; set; } public object CenterDecoding { get; set; } public object CenterDecodingTolerance { get; set; } public object DecodingAimingPattern { get; set; } public object DecodingIllumination { get; set; } public object DecodingIlluminationPowerLevel { get; set; } public object DisplayMode { get; set; } public object InterCharGapSize { get; set; } public object LaserOnTime { get; set; } public object NegativeBarcodes { get; set; } public object PickListMode { get; set; } public object RedundancyLevel { get; set; } public object ScanAngle { get; set; } public object SecurityLevel { get; set; } public object TimeoutBetweenSameSymbol { get; set; } public object TimeoutPresentationMode { get; set; } public object TransmitCodeIdChar { get; set; } public object TriggerMode { get; set; } public object TriggerPresentationMode { get; set; } }
}
