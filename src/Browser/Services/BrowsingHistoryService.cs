using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Data;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Deletes the browsing history kept in the HistoryItem table; history is written as pages
	/// are visited, so saving has nothing left to do.
	/// </summary>
	class BrowsingHistoryService : IBrowsingHistoryService
	{
		public async Task DeleteHistoryAsync()
		{
			await Dependency.Resolve<IBrowserDatabase>().DeleteAllHistoryItemsAsync();
			await Dependency.Resolve<IMessenger>().PublishAsync(new ClearHistoryEvent());
		}

		public async Task DeleteHistoryAsync(TimeSpan youngerThan)
		{
			await Dependency.Resolve<IBrowserDatabase>().QueryAsync<HistoryItem>("DELETE FROM HistoryItem WHERE VistedTime > ?", DateTime.UtcNow - youngerThan);
			await Dependency.Resolve<IMessenger>().PublishAsync(new ClearHistoryEvent());
		}

		public Task SaveHistoryAsync() => Task.CompletedTask;

		public async Task<bool> ClearHistoryWithUIPromptsAsync()
		{
			if (!await Dependency.Resolve<IDialogService>().AskYesNoQuestionAsync(AppResources.History_Dialog_DeleteHistory_Content, AppResources.History_Dialog_DeleteHistory_Caption))
				return false;
			await DeleteHistoryAsync();
			return true;
		}
	}
}
