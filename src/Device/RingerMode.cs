/*
 * Ringer modes with explicit values, where Silent is zero, so default(RingerMode) is Silent, not
 * Normal.
 */
using System;
using System.ComponentModel;

namespace Lanrabex.Device
{
	[Serializable]
	public enum RingerMode {
		[Description("Normal mode")]
		Normal = 0x00000002,
		[Description("User false is silent mode")]
		Silent = 0x00000000,
		[Description("User false is vibrate mode")]
		Vibrate = 0x00000001,
	}
}
