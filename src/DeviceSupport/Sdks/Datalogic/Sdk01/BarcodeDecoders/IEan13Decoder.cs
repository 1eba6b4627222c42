/*
 * EAN-13 settings with no length limits, because the interface extends IBarcodeDecoder directly.
 * They cover conversion to ISBN or ISSN and whether the checksum is sent.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IEan13Decoder : IBarcodeDecoder
	{
		bool? ConvertToIsbn { get; set; }
		bool? ConvertToIssn { get; set; }
		bool? SendChecksum { get; set; }
	}
}
