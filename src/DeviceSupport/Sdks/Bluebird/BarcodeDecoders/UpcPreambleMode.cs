/*
 * UPC preamble content: none, the system character only, or the system character plus the country
 * code.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
    public enum UpcPreambleMode
	{
		NoPreamble,
		CharacterOnly,
		CharacterAndCountry
	}
}
