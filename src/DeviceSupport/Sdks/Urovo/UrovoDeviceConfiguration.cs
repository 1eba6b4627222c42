/*
 * Urovo device configuration that gives DeviceConfigurationBase the fixed device number 80 along
 * with the supplied memento and decoders. The parameterless constructor marked InjectDependencies
 * passes null for both.
 */
using Android.Device;
using Android.Device.Scanner.Configuration;
using Calcium.InversionOfControl;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;
using System.Collections.Generic;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
	class UrovoDeviceConfiguration : DeviceConfigurationBase
	{
		public UrovoDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
			: base(memento, 80, decoders)
		{
		}

		[InjectDependencies]
		public UrovoDeviceConfiguration() : this(null, null)
		{
		}
	}
}
