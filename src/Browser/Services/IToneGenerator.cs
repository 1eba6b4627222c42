/*
 * Plays a ToneSound for a number of milliseconds, PropAck by default, with ToneGeneratorForAndroid
 * as the singleton default implementation.
 */
using System.ComponentModel;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Implicit values make PropAck zero and PropBeep three, and each sound carries a
	/// DescriptionAttribute text.
	/// </summary>
	public enum ToneSound
	{
		[Description("Bled Ready")]
		PropAck,
		[Description("Confirm message where applicable")]
		Dtmf0,
		[Description("Minute Audible Call Window (MACW) after every 16, 32, 64 seconds of a call")]
		CdmaOneMinBeeps,
		[Description("Soft ascending beeps")]
		PropBeep
	}

	[DefaultType(typeof(ToneGeneratorForAndroid), Singleton = true)]
	public interface IToneGenerator {
		void SoundTone(int durationMS, ToneSound toneSound = ToneSound.PropAck);
	}
}
