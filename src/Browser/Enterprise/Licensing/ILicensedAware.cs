/*
 * Contract for objects exposing a cached licensed flag and an asynchronous status check.
 */
using System.Threading.Tasks;

namespace Lanrabex.Browser.Enterprise.Licensing {
	public interface ILicensedAware {
        bool LicensedCachedValue { get; }

		Task CheckStatusAsync();
	}
}
