/*
 * Clears saved form data, credentials, cookies and cache asynchronously, and switches cookie
 * acceptance on or off.
 */
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services
{
	interface IBrowserService
	{	
        Task DeleteSavedFormDataAsync();

        Task DeleteUsernameAndPasswordsAsync();

        Task ClearCookiesAsync();

        Task ClearCacheAsync();

		bool AcceptsAndProvidesCookies { get; set; }
	}
}
