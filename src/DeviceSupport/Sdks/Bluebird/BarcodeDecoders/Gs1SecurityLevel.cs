/*
 * GS1 security levels named Level1 to Level4, although their values run from 0 to 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum Gs1SecurityLevel
	{
		Level1,
		Level2,
		Level3,
		Level4
	}
}
