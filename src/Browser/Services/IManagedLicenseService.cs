/*
 * Managed licensing: checks status, with userRequested marking a user-initiated check, imports
 * license text through UI, removes the license, and gives a cached or awaited licensed flag.
 */
using System.Threading.Tasks;
using Calcium.InversionOfControl;

namespace Lanrabex.Browser.Services
{
    /// <summary>
    /// DefaultType names ManagedLicenseService as the implementation, shared as a singleton.
    /// </summary>
    [DefaultType(typeof(Enterprise.Licensing.ManagedLicenseService), Singleton = true)]
    interface IManagedLicenseService
    {
        Task CheckStatusAsync(bool userRequested);

        Task CheckStatusSafelyAsync();

        Task<bool> ImportLicenseWithUIAsync(string licenseText);

        void RemoveLicense();

        bool LicensedCachedValue { get; }

        Task<bool> IsLicensedAsync();
	}
}
