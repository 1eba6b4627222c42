/*
 * Handles the single script call speakText by forwarding the first parameter's text to
 * SpeechScriptHandlers. Every other method name gets ScriptCallResult(null, false).
 */
using Calcium;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	class SpeechScriptProcessor : IScriptCallProcessor
	{
		private readonly EnterpriseExtension extension;

		public SpeechScriptProcessor(EnterpriseExtension extension)
		{
			this.extension = extension.IsNotNull(nameof(extension));
		}

		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var handlers = new SpeechScriptHandlers(extension);
			var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

			switch (methodName)
			{
				case "speakText":
					// Parameter01 is dereferenced directly, so a call with no text argument throws
					// NullReferenceException instead of returning a result.
					handlers.SpeakText(message.Parameter01.ToString());
					return new ScriptCallResult();
				default:
					return new ScriptCallResult(null, false);
			}
		}

		public System.Threading.Tasks.Task HandleBrowserLoadedAsync()
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}
