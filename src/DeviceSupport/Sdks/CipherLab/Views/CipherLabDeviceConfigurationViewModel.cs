/*
 * Configures CipherLab devices by reusing the base view-model's configuration and save handling,
 * adding only a fixed title.
 */
using System;
using Lanrabex.DeviceSupport.Views;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.Views
{
	public class CipherLabDeviceConfigurationViewModel : DeviceConfigurationViewModelBase
	{
		public CipherLabDeviceConfigurationViewModel(IDeviceConfiguration configuration, Action saveAction) : base(
			configuration, saveAction)
		{
			TitleFunc = () => "CipherLab Configuration";
		}
	}
}
