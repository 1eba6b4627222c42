/*
 * Urovo configuration view model that passes the given configuration and save action to the shared
 * base view model and supplies only its title text.
 */
using System;
using Lanrabex.DeviceSupport.Views;

namespace Lanrabex.DeviceSupport.Sdks.Urovo.Views
{
    public class UrovoDeviceConfigurationViewModel : DeviceConfigurationViewModelBase
    {
        public UrovoDeviceConfigurationViewModel(IDeviceConfiguration configuration, Action saveAction) :
            base(configuration, saveAction)
        {
            TitleFunc = () => "Urovo Configuration";
        } 
    }
}
