/*
 * Postal OCR setting: off, normal, inverse, or both normal and inverse.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum PostalOcrMode
	{
		OFF,
		NORMAL,
		INVERSE,
		NORMAL_AND_INVERSE
	}
}
