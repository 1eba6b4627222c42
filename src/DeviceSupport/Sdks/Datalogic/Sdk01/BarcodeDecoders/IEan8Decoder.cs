/*
 * EAN-8 settings on the base IBarcodeDecoder, with no length limits. They cover conversion to
 * EAN-13 and whether the checksum is sent.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IEan8Decoder : IBarcodeDecoder
	{
		bool? ConvertToEan13 { get; set; }
		bool? SendChecksum { get; set; }
	}
}
