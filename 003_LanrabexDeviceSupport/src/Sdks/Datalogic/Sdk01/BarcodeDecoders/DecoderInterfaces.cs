// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	public interface IAztecDecoder : IBarcodeDecoder { }

	public interface ICode93Decoder : IBarcodeDecoder { }

	public interface IDataMatrixDecoder : IBarcodeDecoder { }

	public interface IDiscrete2Of5Decoder : IBarcodeDecoder { }

	public interface IGS114Decoder : IBarcodeDecoder { }

	public interface IGS1ExpandedDecoder : IBarcodeDecoder { }

	public interface IGS1LimitedDecoder : IBarcodeDecoder { }

	public interface IMatrix25Decoder : IBarcodeDecoder { }

	public interface IMaxiCodeDecoder : IBarcodeDecoder { }

	public interface IMicroPdf417Decoder : IBarcodeDecoder { }

	public interface IMicroQRDecoder : IBarcodeDecoder { }

	public interface IPdf417Decoder : IBarcodeDecoder { }

	public interface IPostal4StateDecoder : IBarcodeDecoder { }

	public interface IPostalAustralianDecoder : IBarcodeDecoder { }

	public interface IPostalJapanDecoder : IBarcodeDecoder { }

	public interface IPostalKixDecoder : IBarcodeDecoder { }

	public interface IPostalPlanetDecoder : IBarcodeDecoder { }

	public interface IPostalPostnetDecoder : IBarcodeDecoder { }

	public interface IPostalRoyalmailDecoder : IBarcodeDecoder { }

	public interface IQRCodeDecoder : IBarcodeDecoder { }
}
