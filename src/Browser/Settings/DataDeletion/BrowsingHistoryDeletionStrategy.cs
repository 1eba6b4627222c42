/*
 * A deletion strategy tied to the BrowsingHistory setting that resolves the history service when
 * run and awaits its history deletion.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.DataDeletion
{
	internal class BrowsingHistoryDeletionStrategy : IDeletionStrategy
	{
		public async Task DeleteAsync()
		{
			var historyService = Dependency.Resolve<IBrowsingHistoryService>();
			await historyService.DeleteHistoryAsync();
		}

		public DataDeletionTarget Target { get; } = DataDeletionTarget.BrowsingHistory;
	}
}
