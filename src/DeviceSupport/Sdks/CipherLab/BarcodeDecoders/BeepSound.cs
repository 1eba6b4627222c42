using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
	/// <summary>
	/// This enum defines beep sounds that the scanner reports for a successful barcode read.
	/// </summary>
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	public enum BeepSound
	{
		/// <summary>
		/// Default is 0 and Mute is 1, so an unset field selects the default beep rather than
		/// silence.
		/// </summary>
		Default = 0,
		Mute = 1,
		Alarm2 = 2,
		Alarm3 = 3,
		Hwandsw = 4,
		LowBattery = 5,
		MenuPopup = 6,
		MessageBox = 7,
		Notify = 8,
		VoiceBeep = 9,
	}
}
