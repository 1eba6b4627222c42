/*
 * An asynchronous service that installs HTML apps, one of them from a zip path in isolated
 * storage. It lists the installed apps and finds an app by base directory or by URL. It also
 * checks by app id whether an app is installed and uninstalls by package id.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.HtmlAppModel
{
	interface IHtmlAppService
    {
        Task InstallAsync();
        Task<HtmlApp> InstallApp(string zipFilePathInIsolatedStorage);
        Task<IEnumerable<HtmlApp>> GetAppsAsync();
		Task<HtmlApp> GetAppUsingBaseUrlAsync(string baseDirectory);
		Task<HtmlApp> GetAppUsingUrlAsync(string url);
		Task<bool> IsAppInstalled(string appId);
		Task<bool> UninstallAppAsync(string packageId);
	}
}
