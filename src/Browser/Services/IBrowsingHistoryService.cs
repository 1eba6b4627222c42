/*
 * Deletes all history or only entries younger than a TimeSpan, saves history, and clears it with
 * UI prompts, returning a bool.
 */
using System.Threading.Tasks;
using System;

namespace Lanrabex.Browser.Services
{
	public interface IBrowsingHistoryService 
    {
        Task DeleteHistoryAsync(TimeSpan youngerThan);

        Task DeleteHistoryAsync();
		
        Task SaveHistoryAsync();

		Task<bool> ClearHistoryWithUIPromptsAsync();
	}
}
