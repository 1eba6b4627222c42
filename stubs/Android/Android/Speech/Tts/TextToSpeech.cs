// Stand-in for android.speech.tts.TextToSpeech: an engine with a voice for every language that
// "speaks" each utterance (no sound) for a time that grows with its length, reporting start and done on the main thread.
using Android.Content;
using Android.OS;
using Java.Util;

namespace Android.Speech.Tts
{
	public enum OperationResult { Error = -1, Success = 0, Stopped = -2 }
	public enum QueueMode { Flush = 0, Add = 1 }
	public enum LanguageAvailableResult { NotSupported = -2, MissingData = -1, Available = 0, CountryAvailable = 1, CountryVarAvailable = 2 }

	public abstract class UtteranceProgressListener : Java.Lang.Object
	{
		public abstract void OnStart(string utteranceId);
		public abstract void OnDone(string utteranceId);
		public abstract void OnError(string utteranceId);
	}

	public class TextToSpeech : Java.Lang.Object
	{
		public interface IOnInitListener { void OnInit(OperationResult status); }

		readonly Handler handler = new Handler(Looper.MainLooper);
		UtteranceProgressListener listener;
		int epoch;

		public TextToSpeech(Context context, IOnInitListener listener) => handler.Post(() => listener?.OnInit(OperationResult.Success));

		/// <summary>Every utterance spoken, in order, as a listener would hear it (the host and tests read it).</summary>
		public static readonly System.Collections.Generic.List<string> Spoken = new System.Collections.Generic.List<string>();

		public OperationResult SetOnUtteranceProgressListener(UtteranceProgressListener listener) { this.listener = listener; return OperationResult.Success; }

		/// <summary>Flush drops the utterances not yet reported.</summary>
		public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId)
		{
			if (queueMode == QueueMode.Flush) epoch++;
			int current = epoch;
			handler.Post(() =>
			{
				if (current != epoch) return;
				lock (Spoken) Spoken.Add(text);
				listener?.OnStart(utteranceId);
				handler.PostDelayed(() => { if (current == epoch) listener?.OnDone(utteranceId); }, (long)(MillisecondsPerCharacter * (text?.Length ?? 0) / rate));
			});
			return OperationResult.Success;
		}

		/// <summary>How long a character takes to say at the normal rate.</summary>
		const double MillisecondsPerCharacter = 20;
		float rate = 1f;

		public OperationResult Stop() { epoch++; return OperationResult.Success; }
		public OperationResult SetSpeechRate(float speechRate) { rate = speechRate > 0 ? speechRate : 1f; return OperationResult.Success; }
		public LanguageAvailableResult IsLanguageAvailable(Locale loc) => string.IsNullOrEmpty(loc?.Language) ? LanguageAvailableResult.NotSupported : LanguageAvailableResult.Available;
		public LanguageAvailableResult SetLanguage(Locale loc) => IsLanguageAvailable(loc);
	}
}
