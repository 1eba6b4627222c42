// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	/// <summary>
	/// Adds no members. It derives from IBarcodeDecoderWithLength, as most interfaces here do,
	/// whereas the GS1 DataBar 14 and Limited interfaces and all the postal interfaces derive from
	/// IBarcodeDecoder alone.
	/// </summary>
	public interface IAztecDecoder : IBarcodeDecoderWithLength { }

	public interface ICode93Decoder : IBarcodeDecoderWithLength { }

	public interface IDataMatrixDecoder : IBarcodeDecoderWithLength { }

	public interface IDiscrete2Of5Decoder : IBarcodeDecoderWithLength { }

	/// <summary>
	/// One of the interfaces here built on IBarcodeDecoder rather than IBarcodeDecoderWithLength; a
	/// cast to IBarcodeDecoderWithLength fails for a class implementing only this.
	/// </summary>
	public interface IGS114Decoder : IBarcodeDecoder { }

	public interface IGS1ExpandedDecoder : IBarcodeDecoderWithLength { }

	public interface IGS1LimitedDecoder : IBarcodeDecoder { }

	public interface IMatrix25Decoder : IBarcodeDecoderWithLength { }

	public interface IMaxiCodeDecoder : IBarcodeDecoderWithLength { }

	public interface IMicroPdf417Decoder : IBarcodeDecoderWithLength { }

	public interface IMicroQRDecoder : IBarcodeDecoderWithLength { }

	public interface IPdf417Decoder : IBarcodeDecoderWithLength { }

	/// <summary>
	/// The postal interfaces, from here down to the Royal Mail one, also build on IBarcodeDecoder
	/// only.
	/// </summary>
	public interface IPostal4StateDecoder : IBarcodeDecoder { }

	public interface IPostalAustralianDecoder : IBarcodeDecoder { }

	public interface IPostalJapanDecoder : IBarcodeDecoder { }

	public interface IPostalKixDecoder : IBarcodeDecoder { }

	public interface IPostalPlanetDecoder : IBarcodeDecoder { }

	public interface IPostalPostnetDecoder : IBarcodeDecoder { }

	public interface IPostalRoyalmailDecoder : IBarcodeDecoder { }

	public interface IQRCodeDecoder : IBarcodeDecoderWithLength { }
}
