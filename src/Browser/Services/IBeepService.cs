/*
 * Plays beeps, either a single tone that defaults to 1000 ms at frequency 1200, or a
 * tone-and-silence pattern with a play count. BeepService is the singleton default.
 */
using Calcium.InversionOfControl;
using Lanrabex.Browser.Services.Implementation;

namespace Lanrabex.Browser.Services
{
	[DefaultType(typeof(BeepService), Singleton = true)]
	interface IBeepService
	{
        void SoundTone(uint durationMS = 1000, uint frequencyOfTone = 1200);
        void SoundToneFollowedBySilence(
            uint soundMS, 
            uint silenceMS, 
            uint playCount, 
            uint frequencyOfTone);
    }
}
