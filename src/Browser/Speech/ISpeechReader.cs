/*
 * Speech reading: speak, stop, pause, resume, seek to a position from 0 to 100, and skip back or
 * forward by steps. Queries cover queued speech, installed voices by ISO 639-1 code, the owner and
 * whether pause or resume is possible. FinishedReading signals the end of reading.
 */
using System;
using System.Reflection;
using Java.Util;

namespace Lanrabex.Browser.Speech
{
    /// <summary>
    /// Rates run from ExtraSlow at 0 to ExtraFast at 4, so Medium is 2 and is not the zero default.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public enum SpeechRate
    {
        ExtraSlow = 0,
        Slow = 1,
        Medium = 2,
        Fast = 3,
        ExtraFast = 4
    }

    public interface ISpeechReader
    {
        void Speak(SpeakArgs args);
        void StopSpeaking();
        void PauseSpeaking();
        void ResumeSpeaking();
        void Seek(int locationBetween0And100, object userState);
        bool SpeechQueued { get; }
        bool HasVoiceInstalled(string iso639_1Code);
		object Owner { get; }
		bool CanResumeSpeaking { get; }
		bool CanPause { get; }
		event EventHandler<EventArgs> FinishedReading;
        void SkipBack(int steps);
        void SkipForward(int steps);
    }
}
