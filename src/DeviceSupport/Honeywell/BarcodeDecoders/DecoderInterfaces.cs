// The decoder interfaces the decoder classes of this folder implement: each class's own options.
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
	/// <summary>
	/// Each interface of this kind adds nullable MinimumLength and MaximumLength to
	/// IBarcodeDecoderWithLength for one symbology.
	/// </summary>
	public interface IAztecDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// CodablockA and CodablockF declare identical members but stay separate types, one per decoder
	/// class.
	/// </summary>
	public interface ICodablockADecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICodablockFDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICode128Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICode93Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface ICompositeDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// Datamatrix has only a minimum length.
	/// </summary>
	public interface IDatamatrixDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
	}

	public interface IGS1128Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// HaxXin has the same minimum and maximum pair as the others.
	/// </summary>
	public interface IHaxXinDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IIata25Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// Isbt128 derives from IBarcodeDecoder, so it has no length options.
	/// </summary>
	public interface IIsbt128Decoder : IBarcodeDecoder { }

	public interface IMatrix25Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IMaxicodeDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// MicroPdf417 derives from IBarcodeDecoderWithLength but declares no members of its own.
	/// </summary>
	public interface IMicroPdf417Decoder : IBarcodeDecoderWithLength { }

	public interface IPdf417Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// The postal China and Korean interfaces carry the same pair.
	/// </summary>
	public interface IPostalChinaDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IPostalKoreanDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// QRCode takes both lengths, unlike Datamatrix.
	/// </summary>
	public interface IQRCodeDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// Rss and RssLimited derive from plain IBarcodeDecoder, while RssExpanded carries lengths.
	/// </summary>
	public interface IRssDecoder : IBarcodeDecoder { }

	public interface IRssExpandedDecoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	public interface IRssLimitedDecoder : IBarcodeDecoder { }

	/// <summary>
	/// Standard25 carries both bounds, like Matrix25 and Iata25.
	/// </summary>
	public interface IStandard25Decoder : IBarcodeDecoderWithLength
	{
		int? MinimumLength { get; set; }
		int? MaximumLength { get; set; }
	}

	/// <summary>
	/// Tlc39 and Trioptic declare no options beyond IBarcodeDecoder.
	/// </summary>
	public interface ITlc39Decoder : IBarcodeDecoder { }

	public interface ITriopticDecoder : IBarcodeDecoder { }
}
