/*
 * Codabar settings on top of the Zebra length limits and redundancy: nullable switches for CLSI
 * and NOTIS editing.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface ICodaBarDecoder : IBarcodeDecoderWithLength
	{
		bool? ClsiEditing { get; set; }
		bool? NotisEditing { get; set; }
	}
}
