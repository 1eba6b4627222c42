/*
 * Editor view model that passes the configuration and save action to the base and only sets a
 * fixed title through TitleFunc.
 */
using System;
using Lanrabex.DeviceSupport.Views;

namespace Lanrabex.DeviceSupport.Sdks.Honeywell.Views
{
	public class HoneywellDeviceConfigurationViewModel
			: DeviceConfigurationViewModelBase
	{
		public HoneywellDeviceConfigurationViewModel(
				IDeviceConfiguration configuration,
				Action saveAction)
				: base(configuration, saveAction)
		{
			TitleFunc = () => "Honeywell Configuration";
		}
	}
}
