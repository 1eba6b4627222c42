/*
 * Audio streams with explicit values declared out of numeric order. VoiceCall is zero and so is
 * the default, and NotificationDefault is -1, below the 0 to 8 range of the other members.
 */
using System;
using System.ComponentModel;

namespace Lanrabex.Device
{
	[Serializable]
	public enum VolumeStream {
		[Description("Alarms")]
		Alarm = 0x00000004,
		[Description("DTMF tones back to touch tones")]
		Dtmf = 0x00000008,
		[Description("Music")]
		Music = 0x00000003,
		[Description("Notifications")]
		Notification = 0x00000005,
		[Description("Notification Default")]
		NotificationDefault = -1,
		[Description("Phone rings")]
		Ring = 0x00000002,
		[Description("Notification Sounds")]
		System = 0x00000001,
		[Description("Voice call audio")]
		VoiceCall = 0x00000000,
	}
}
