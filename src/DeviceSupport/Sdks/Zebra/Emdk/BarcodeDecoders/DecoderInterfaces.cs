// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	/// <summary>
	/// Like the other empty interfaces in this file, it adds nothing to IBarcodeDecoder and only
	/// marks the symbology a class decodes.
	/// </summary>
	public interface IAztecDecoder : IBarcodeDecoder { }

	public interface IChinese2Of5Decoder : IBarcodeDecoder { }

	/// <summary>
	/// The lengths and redundancy are nullable here, unlike the CipherLab ints, so each can be left
	/// without a value. This interface and IDiscrete2Of5Decoder are the only ones here that add
	/// members, both on IBarcodeDecoderWithLength.
	/// </summary>
	public interface ICode93Decoder : IBarcodeDecoderWithLength
	{
		int? Length1 { get; set; }
		int? Length2 { get; set; }
		bool? Redundancy { get; set; }
	}

	public interface ICompositeCDecoder : IBarcodeDecoder { }

	public interface IDataMatrixDecoder : IBarcodeDecoder { }

	/// <summary>
	/// Has the same three nullable members as ICode93Decoder, declared again because no shared
	/// interface carries them.
	/// </summary>
	public interface IDiscrete2Of5Decoder : IBarcodeDecoderWithLength
	{
		int? Length1 { get; set; }
		int? Length2 { get; set; }
		bool? Redundancy { get; set; }
	}

	public interface IEan13Decoder : IBarcodeDecoder { }

	public interface IGS1DataBarDecoder : IBarcodeDecoder { }

	public interface IGS1DataBarExpandedDecoder : IBarcodeDecoder { }

	public interface IKorean3Of5Decoder : IBarcodeDecoder { }

	public interface IMailmarkDecoder : IBarcodeDecoder { }

	public interface IMaxiCodeDecoder : IBarcodeDecoder { }

	public interface IMicroPdfDecoder : IBarcodeDecoder { }

	public interface IMicroQRDecoder : IBarcodeDecoder { }

	public interface IPdf417Decoder : IBarcodeDecoder { }

	public interface IPostalAustraliaDecoder : IBarcodeDecoder { }

	public interface IPostalCanadaDecoder : IBarcodeDecoder { }

	public interface IPostalDutchDecoder : IBarcodeDecoder { }

	public interface IPostalJapanDecoder : IBarcodeDecoder { }

	public interface IQRCodeDecoder : IBarcodeDecoder { }

	public interface ISignatureDecoder : IBarcodeDecoder { }

	public interface ITlc39Decoder : IBarcodeDecoder { }
}
