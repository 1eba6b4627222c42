using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Data;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Deletes the sharing history kept in the SharingHistoryItem table; items are written as pages
	/// are shared, so saving has nothing left to do.
	/// </summary>
	class SharingHistoryService : ISharingHistoryService
	{
		public async Task DeleteHistoryAsync()
		{
			await Dependency.Resolve<IBrowserDatabase>().DeleteAllSharingHistoryItemsAsync();
			await Dependency.Resolve<IMessenger>().PublishAsync(new ClearSharingHistoryEvent());
		}

		public async Task DeleteHistoryAsync(TimeSpan youngerThan)
		{
			await Dependency.Resolve<IBrowserDatabase>().QueryAsync<SharingHistoryItem>("DELETE FROM SharingHistoryItem WHERE SharedTime > ?", DateTime.UtcNow - youngerThan);
			await Dependency.Resolve<IMessenger>().PublishAsync(new ClearSharingHistoryEvent());
		}

		public Task SaveHistoryAsync() => Task.CompletedTask;

		public async Task<bool> ClearHistoryWithUIPromptsAsync()
		{
			if (!await Dependency.Resolve<IDialogService>().AskYesNoQuestionAsync(AppResources.SharingHistory_Dialog_DeleteHistory_Content, AppResources.SharingHistory_Dialog_DeleteHistory_Caption))
				return false;
			await DeleteHistoryAsync();
			return true;
		}
	}
}
