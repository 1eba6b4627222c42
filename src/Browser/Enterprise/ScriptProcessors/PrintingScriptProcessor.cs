/*
 * Handles the printPage script call by handing the print task to a PromiseFulfiller that reports
 * back through the browser's script invocation; other method names return an unhandled result.
 */
using System.Threading.Tasks;
using Calcium;

using Lanrabex.Browser.Printing;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using Lanrabex.Browser.BrowserModel.Scripting;

	internal class PrintingScriptProcessor : IScriptCallProcessor
	{
		private readonly EnterpriseExtension extension;
		public PrintingScriptProcessor(EnterpriseExtension extension)
		{
			this.extension = AssertArg.IsNotNull(extension, nameof(extension));
		}

		public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
		{
			var scriptHandlers = new PrintingScriptHandlers(extension);
			var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

			switch (methodName)
			{
				case "printPage":
					// Parameter01 is passed to the fulfiller with the task, and the call returns
					// at once without waiting for printing to finish.
					promiseFulfiller.Fulfill(message.Parameter01, () => scriptHandlers.PrintPageAsync());
					return new ScriptCallResult();

				default:
					return new ScriptCallResult(null, false);
			}
		}

		public Task HandleBrowserLoadedAsync()
		{
			return Task.CompletedTask;
		}
	}
}
