/*
 * Passes the configuration and save callback unchanged to the base view model and sets TitleFunc
 * to return the Toughpad title.
 */
using System;
using Lanrabex.DeviceSupport.Views;

namespace Lanrabex.DeviceSupport.Sdks.Honeywell.Views
{
	public class ToughpadDeviceConfigurationViewModel
			: DeviceConfigurationViewModelBase
	{
		public ToughpadDeviceConfigurationViewModel(IDeviceConfiguration configuration,
				Action saveAction)
				: base(configuration, saveAction)
		{
			TitleFunc = () => "Toughpad Configuration";
		}
	}
}
