/*
 * Security levels Level0 to Level3, whose names match their values, 0 to 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum SpecificSecurityLevel
	{
		Level0,
		Level1,
		Level2,
		Level3
	}
}
