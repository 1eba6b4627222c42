/*
 * Adds two nullable length settings, Length1 and Length2, to IBarcodeDecoder for Datalogic
 * decoders.
 */
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
	public interface IBarcodeDecoderWithLength : IBarcodeDecoder
	{
		int? Length1 { get; set; }
		int? Length2 { get; set; }
	}
}
