/*
 * Adds nullable Length1, Length2 and Redundancy settings to IBarcodeDecoder. The Zebra Codabar,
 * Code 11, Code 128 and Code 39 interfaces build on it.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IBarcodeDecoderWithLength : IBarcodeDecoder
	{
		int? Length2 { get; set; }
		int? Length1 { get; set; }
		bool? Redundancy { get; set; }
	}
}
