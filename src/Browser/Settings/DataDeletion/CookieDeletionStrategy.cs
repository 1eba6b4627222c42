/*
 * A deletion strategy that resolves the browser service each time it runs and awaits clearing its
 * cookies.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	internal class CookieDeletionStrategy : IDeletionStrategy
	{
		public async Task DeleteAsync()
		{
			var browserService = Dependency.Resolve<IBrowserService>();
			await browserService.ClearCookiesAsync();
		}

		public DataDeletionTarget Target { get; }
	}
}
