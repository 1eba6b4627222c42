/*
 * Speaks text by resolving an ISpeechReader from the dependency container on each call and passing
 * it a SpeakArgs that holds the text, this handler and a fixed 0.5.
 */
using Calcium;
using Calcium.Concurrency;
using Lanrabex.Browser.Speech;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class SpeechScriptHandlers
	{
		EnterpriseExtension extension;
		private BrowserModel.BrowserViewModel VM => extension.BrowserViewModel;
		private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();

		public SpeechScriptHandlers(EnterpriseExtension extension)
		{
			this.extension = extension;
		}

		public void SpeakText(string text)
		{
			Dependency.Resolve<ISpeechReader>().Speak(new SpeakArgs(text, null, this, 0.5));
		}
	}
}
