// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	public interface IAztecDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICodablockADecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICodablockFDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICode128Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICode93Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICompositeDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IDatamatrixDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
	}

	public interface IGS1128Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IHaxXinDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IIata25Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IIsbt128Decoder : IBarcodeDecoder { }

	public interface IMatrix25Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IMaxicodeDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IMicroPdf417Decoder : IBarcodeDecoder { }

	public interface IPdf417Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IPostalChinaDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IPostalKoreanDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IQRCodeDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IRssDecoder : IBarcodeDecoder { }

	public interface IRssExpandedDecoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IRssLimitedDecoder : IBarcodeDecoder { }

	public interface IStandard25Decoder : IBarcodeDecoder
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ITlc39Decoder : IBarcodeDecoder { }

	public interface ITriopticDecoder : IBarcodeDecoder { }
}
