// Stand-in for the CipherLab barcode SDK's codes and parameter base (Com.Cipherlab.Barcode).
using System;
using System.Linq;
using Com.Cipherlab.Barcode.Decoder;

namespace Com.Cipherlab.Barcode.Decoder
{
	/// <summary>The reader's code for a decoded symbology, sent as the broadcast's Decoder_CodeType extra.</summary>
	public sealed class BcDecodeType
	{
		static int next = 1;
		BcDecodeType() { Value = next++; }
		public int Value { get; }
		public static readonly BcDecodeType AustralianPostal = new(), Aztec = new(), Bookland = new(), Chinese2Of5 = new(), Codabar = new(), Code11 = new(), Code128 = new(), Code39 = new(), Code39FullASCII = new(), Code93 = new(), CompositeCCA = new(), CompositeCCB = new(), CompositeCCC = new(), CouponCode = new(), DataMatrix = new(), DutchPostal = new(), EAN13WithAddon2 = new(), EAN13WithAddon5 = new(), EAN8WithAddon2 = new(), EAN8WithAddon5 = new(), Ean128 = new(), Ean13 = new(), Ean8 = new(), FrenchPharmacode = new(), GS1DataBar14 = new(), GS1DataBarExpanded = new(), GS1DataBarLimited = new(), ISBT128Concatenation = new(), Iata25 = new(), Industrial2Of5 = new(), Interleaved2Of5 = new(), Isbt128 = new(), Issn = new(), ItalianPharmacode = new(), JapanPostal = new(), Korean3Of5 = new(), MacroMicroPDF417 = new(), MacroPDF = new(), Matrix2Of5 = new(), Maxicode = new(), MicroPDF = new(), MicroQRCode = new(), Msi = new(), Pdf417 = new(), Plessey = new(), QRCode = new(), Telepen = new(), Tlc39 = new(), TriopticCode39 = new(), UKPostal = new(), UPCAWithAddon2 = new(), UPCAWithAddon5 = new(), UPCE0WithAddon2 = new(), UPCE0WithAddon5 = new(), UPCE1WithAddon2 = new(), UPCE1WithAddon5 = new(), UPUFICSPostal = new(), USPS4CBOneCodeIntelligentMail = new(), USPlanet = new(), USPostnet = new(), UpcA = new(), UpcE0 = new(), UpcE1 = new();
	}

	public sealed class DecodeErrorType
	{
		readonly int ordinal;
		DecodeErrorType(int ordinal) { this.ordinal = ordinal; }
		public int Ordinal() => ordinal;
		public static readonly DecodeErrorType ERRORTimeout = new(0), ERROROther = new(1);
	}
}

namespace Com.Cipherlab.Barcode.Decoderparams
{
	public interface ISymbologyInterface
	{
		SymbologyType SymbologyType { get; }
	}
}

namespace Com.Cipherlab.Barcode
{
	/// <summary>A parameter object: its public properties are what the reader keeps.</summary>
	public abstract class SdkParameters
	{
		internal void CopyTo(object target)
		{
			foreach (var p in GetType().GetProperties().Where(p => p.CanWrite))
				p.SetValue(target, p.GetValue(this));
		}

		internal SdkParameters Copy()
		{
			var copy = (SdkParameters)Activator.CreateInstance(GetType());
			CopyTo(copy);
			return copy;
		}
	}

}
