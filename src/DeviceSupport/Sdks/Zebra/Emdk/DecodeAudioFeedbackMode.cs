/*
 * Where decode audio feedback plays: Both is 0, Disable is 1, Local is 2 and Remote is 3.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum DecodeAudioFeedbackMode
	{
		Both = 0,
		Disable = 1,
		Local = 2,
		Remote = 3
	}
}
