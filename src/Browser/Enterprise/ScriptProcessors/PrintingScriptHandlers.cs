/*
 * Prints the current browser page for script by posting the print call to the synchronization
 * context and awaiting it, then returning null as the result the script receives.
 */
using System.Threading.Tasks;
using Calcium;
using Calcium.Concurrency;

using Lanrabex.Browser.Printing;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	using Lanrabex.Browser.Services;
	using Lanrabex.Browser.BrowserModel;

	internal class PrintingScriptHandlers
	{
		private EnterpriseExtension extension;

		private BrowserViewModel VM => this.extension.BrowserViewModel;
		private ISynchronizationContext SynchronizationContext => Dependency.Resolve<ISynchronizationContext>();

		public PrintingScriptHandlers(EnterpriseExtension extension)
		{
			this.extension = extension;
		}
	
		public async Task<object> PrintPageAsync()
		{
			await SynchronizationContext.PostAsync(() =>
			{
				Dependency.Resolve<IPrintService>().PrintPage(VM);
			});

			return null;
		}
	}
}
