/*
 * Reads text aloud through Android's TextToSpeech one sentence at a time. Speak splits the text
 * into sentences, stores them in a SpeakingInfo and speaks the current one under a fresh utterance
 * id. The engine's progress listener reports each finished utterance to HandleUtteranceDone, which
 * advances through MoveTo until the end index is passed and Stop raises FinishedReading. Pause,
 * resume, skip and seek only change the paused flag or CurrentSentence and speak again, since each
 * utterance flushes whatever the engine had queued. The engine can finish initializing after
 * Speak, so InitListener starts the current sentence itself.
 */
using System;
using System.Linq;
using Android.Speech.Tts;
using Calcium;
using Calcium.Services;
using Java.Util;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Speech
{
	/// <summary>
	/// Reads text aloud with the device's text-to-speech engine, a sentence at a time, so that
	/// reading can be paused, resumed, skipped and sought by sentence.
	/// </summary>
	class SpeechReader : ISpeechReader, IMediaPlayerProxy
	{
		const int sentenceChunkSize = 200;

		TextToSpeech textToSpeech;
		bool initialized;
		SpeakingInfo speakingInfo;
		bool paused;
		int utteranceCount;
		string currentUtteranceId;

		public event EventHandler<EventArgs> FinishedReading;
		public event EventHandler<SpeachReaderStateChangedEventArgs> StateChanged;

		public object Owner { get; private set; }
		public bool SpeechQueued => speakingInfo != null;
		public bool CanPause => speakingInfo != null && !paused;
		public bool CanResumeSpeaking => speakingInfo != null && paused;

		/// <summary>
		/// The engine is made on first use, as the reader is registered before the app is running.
		/// </summary>
		TextToSpeech Engine
		{
			get
			{
				if (textToSpeech == null)
				{
					// Creating the engine starts its asynchronous initialization; until
					// InitListener reports success, SpeakCurrentSentence does nothing.
					textToSpeech = new TextToSpeech(Android.App.Application.Context, new InitListener(this));
					textToSpeech.SetOnUtteranceProgressListener(new ProgressListener(this));
				}

				return textToSpeech;
			}
		}

		public void Speak(SpeakArgs args)
		{
			// Any reading in progress is stopped first, which raises Stopped and publishes
			// StoppedReadingMessage before the new text starts.
			StopSpeaking();

			var sentences = SpeechTextExtractor.SplitSentences(args.Text ?? string.Empty, sentenceChunkSize, true).ToList();
			// Empty or null text ends here, with the previous reading already stopped and no
			// Started state raised.
			if (sentences.Count == 0)
			{
				return;
			}

			Owner = args.Owner;
			speakingInfo = new SpeakingInfo(sentences);
			Engine.SetSpeechRate((float)args.Rate);
			if (!string.IsNullOrWhiteSpace(args.Iso639_1Code))
			{
				Engine.SetLanguage(new Locale(args.Iso639_1Code));
			}

			if (Dependency.TryResolve(out IMediaControllerService mediaControllerService))
			{
				mediaControllerService.ShowPlayer(this);
			}

			OnStateChanged(MediaPlayerState.Started);
			Dependency.Resolve<IMessenger>().PublishAsync(new StartedReadingMessage(this));
			SpeakCurrentSentence();
		}

		void SpeakCurrentSentence()
		{
			if (!initialized || speakingInfo == null || paused)
			{
				return;
			}

			// Ids count up from 1 per reader, so a callback from an earlier utterance can be told
			// apart from the current one.
			currentUtteranceId = (++utteranceCount).ToString();
			Engine.Speak(speakingInfo.SentenceList[speakingInfo.CurrentSentence], QueueMode.Flush, null, currentUtteranceId);
		}

		void HandleUtteranceDone(string utteranceId)
		{
			// Callbacks whose id is no longer current are ignored, so an utterance cut short by a
			// pause, skip or new Speak can't advance the reading.
			if (speakingInfo == null || paused || utteranceId != currentUtteranceId)
			{
				return;
			}

			MoveTo(speakingInfo.CurrentSentence + 1);
		}

		void MoveTo(int sentenceIndex)
		{
			if (sentenceIndex > speakingInfo.EndIndex)
			{
				Stop(finished: true);
				return;
			}

			// Indices below zero clamp to the first sentence; for example, SkipBack(3) from
			// sentence 1 goes to 0.
			speakingInfo.CurrentSentence = Math.Max(0, sentenceIndex);
			SpeakCurrentSentence();
		}

		public void StopSpeaking() => Stop(finished: false);

		void Stop(bool finished)
		{
			if (speakingInfo == null)
			{
				return;
			}

			speakingInfo = null;
			paused = false;
			currentUtteranceId = null;
			textToSpeech?.Stop();
			OnStateChanged(MediaPlayerState.Stopped);
			Dependency.Resolve<IMessenger>().PublishAsync(new StoppedReadingMessage());
			if (finished)
			{
				FinishedReading?.Invoke(this, EventArgs.Empty);
			}
		}

		public void PauseSpeaking()
		{
			if (!CanPause)
			{
				return;
			}

			paused = true;
			// Clearing the id makes any late callback from the stopped utterance count as stale;
			// resuming speaks the same sentence again from its start.
			currentUtteranceId = null;
			textToSpeech?.Stop();
			OnStateChanged(MediaPlayerState.Paused);
		}

		public void ResumeSpeaking()
		{
			if (!CanResumeSpeaking)
			{
				return;
			}

			paused = false;
			OnStateChanged(MediaPlayerState.Resumed);
			SpeakCurrentSentence();
		}

		public void Seek(int locationBetween0And100, object userState)
		{
			if (speakingInfo != null)
			{
				// Takes an integer percentage of the end index: with EndIndex 9, a location of 50
				// gives 9 * 50 / 100 = 4.
				MoveTo(speakingInfo.EndIndex * locationBetween0And100 / 100);
			}
		}

		public void SkipBack(int steps)
		{
			if (speakingInfo != null)
			{
				MoveTo(speakingInfo.CurrentSentence - steps);
			}
		}

		public void SkipForward(int steps)
		{
			if (speakingInfo != null)
			{
				MoveTo(speakingInfo.CurrentSentence + steps);
			}
		}

		public bool HasVoiceInstalled(string iso639_1Code)
		{
			// True for Available and the higher LanguageAvailableResult values, which also match
			// country and variant.
			return Engine.IsLanguageAvailable(new Locale(iso639_1Code)) >= LanguageAvailableResult.Available;
		}

		void OnStateChanged(MediaPlayerState state)
		{
			StateChanged?.Invoke(this, new SpeachReaderStateChangedEventArgs(state));
		}

		class InitListener : Java.Lang.Object, TextToSpeech.IOnInitListener
		{
			readonly SpeechReader reader;

			public InitListener(SpeechReader reader) => this.reader = reader;

			public void OnInit(OperationResult status)
			{
				reader.initialized = status == OperationResult.Success;
				reader.SpeakCurrentSentence();
			}
		}

		class ProgressListener : UtteranceProgressListener
		{
			readonly SpeechReader reader;

			public ProgressListener(SpeechReader reader) => this.reader = reader;

			public override void OnStart(string utteranceId) { }

			public override void OnDone(string utteranceId) => reader.HandleUtteranceDone(utteranceId);

			/// <summary>
			/// An error advances just like completion, so one failed sentence is skipped rather
			/// than halting the reading.
			/// </summary>
			public override void OnError(string utteranceId) => reader.HandleUtteranceDone(utteranceId);
		}
	}
}
