/*
 * A deletion strategy for the CachedImagesAndFiles setting that resolves the browser service when
 * run and awaits clearing its cache.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	internal class CachedDeletionStrategy : IDeletionStrategy
	{
		public async Task DeleteAsync()
		{
			IBrowserService browserService = Dependency.Resolve<IBrowserService>();
			await browserService.ClearCacheAsync();
		}

		public DataDeletionTarget Target { get; } = DataDeletionTarget.CachedImagesAndFiles;
	}
}
