/*
 * EAN-8 settings on the base IBarcodeDecoder, with one nullable switch to convert results to
 * EAN-13.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IEan8Decoder : IBarcodeDecoder
	{
		bool? ConvertToEan13 { get; set; }
	}
}
