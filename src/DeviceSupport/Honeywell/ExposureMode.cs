/*
 * Imager exposure control: fixed, sensor driven, automatic, or context sensitive.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum ExposureMode
	{
		Fixed,
		AutoSensor,
		AutoExposure,
		ContextSensitive
	}
}
