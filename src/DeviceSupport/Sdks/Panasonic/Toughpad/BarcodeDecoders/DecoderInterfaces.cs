// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad.BarcodeDecoders
{
	public interface IAnkercodeDecoder : IBarcodeDecoder { }

	public interface IAustraliaPostDecoder : IBarcodeDecoder { }

	public interface IAztecDecoder : IBarcodeDecoder { }

	public interface IBooklandeanDecoder : IBarcodeDecoder { }

	public interface IBpoDecoder : IBarcodeDecoder { }

	public interface ICanadaPostDecoder : IBarcodeDecoder { }
}
