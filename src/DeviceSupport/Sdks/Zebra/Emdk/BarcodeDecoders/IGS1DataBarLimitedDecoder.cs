/*
 * GS1 DataBar Limited settings on the base IBarcodeDecoder: one nullable security level, Level1 to
 * Level4, stored as 0 to 3.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public interface IGS1DataBarLimitedDecoder : IBarcodeDecoder
	{
		GS1LimitedSecurityLevel? SecurityLevel { get; set; }
	}
}
