/*
 * Supplies the base configuration view model with a fixed title, passing the configuration and
 * save callback through unchanged.
 */
using System;
using Lanrabex.DeviceSupport.Views;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.Views
{
    public class BluebirdDeviceConfigurationViewModel : DeviceConfigurationViewModelBase
    {
        public BluebirdDeviceConfigurationViewModel(IDeviceConfiguration configuration, Action saveAction) : base(configuration, saveAction)
        {
            TitleFunc = () => "Bluebird Configuration";
        }
    }
}
