/*
 * Adds nullable Length1 and Length2 settings and a nullable Redundancy switch to IBarcodeDecoder
 * for Toughpad decoders.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IBarcodeDecoderWithLength : IBarcodeDecoder
	{
		int? Length2 { get; set; }
		int? Length1 { get; set; }
		bool? Redundancy { get; set; }
	}
}
