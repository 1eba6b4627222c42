using Android.Media;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Plays the chosen system tone on the notification stream at full volume.
	/// </summary>
	class ToneGeneratorForAndroid : IToneGenerator
	{
		readonly ToneGenerator toneGenerator = new ToneGenerator(Stream.Notification, 100);

		public void SoundTone(int durationMS, ToneSound toneSound = ToneSound.PropAck)
		{
			Tone tone = toneSound == ToneSound.Dtmf0 ? Tone.Dtmf0
				: toneSound == ToneSound.CdmaOneMinBeeps ? Tone.CdmaOneMinBeep
				: toneSound == ToneSound.PropBeep ? Tone.PropBeep : Tone.PropAck;
			toneGenerator.StartTone(tone, durationMS);
		}
	}
}
