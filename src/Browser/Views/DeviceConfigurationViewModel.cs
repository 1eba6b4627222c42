/*
 * Holds the device configuration handed over as the navigation argument so a view can bind to it.
 */
using Calcium;
using Lanrabex.DeviceSupport;

namespace Lanrabex.Browser.Views
{
    public class DeviceConfigurationViewModel : CustomViewModel
    {
        private IDeviceConfiguration deviceConfiguration;

        public DeviceConfigurationViewModel()
        {
            // Assigns the field directly, so no change notification is raised during construction.
            this.deviceConfiguration = (IDeviceConfiguration) this.NavigationService.NavigationArgument;
        }

        public IDeviceConfiguration DeviceConfiguration
        {
            get { return this.deviceConfiguration; }
            set { this.Set(ref this.deviceConfiguration, value); }
        }
    }
}
