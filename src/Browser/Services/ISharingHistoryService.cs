/*
 * Deletes sharing history entirely or by age, saves it, and clears it with UI prompts;
 * SharingHistoryService is the singleton default.
 */
using System.Threading.Tasks;
using System;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Services
{
	[DefaultType(typeof(SharingHistoryService), Singleton = true)]
	public interface ISharingHistoryService
    {
        Task DeleteHistoryAsync();

        Task DeleteHistoryAsync(TimeSpan youngerThan);

        Task SaveHistoryAsync();

		Task<bool> ClearHistoryWithUIPromptsAsync();
	}
}
