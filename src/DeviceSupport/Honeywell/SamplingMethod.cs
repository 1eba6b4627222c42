/*
 * How the image is sampled: uniformly, at the centre, or centre weighted.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Honeywell
{
	[Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]	// Maintain names with Guardsquare.
	public enum SamplingMethod
	{
		Uniform,
		Center,
		CenterWeighted
	}
}
