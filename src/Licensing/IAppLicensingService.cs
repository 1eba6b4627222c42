/*
 * An internal licensing contract with one call that takes no input and returns nothing.
 */
using Calcium;

namespace Lanrabex.Licensing
{
    internal interface IAppLicensingService
	{
        void DetectDeploymentConfigurationChange();
	}
}
