using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad
{
	class ToughpadConfigurationGenerator : IConfigurationGenerator
	{
		/// <summary>
		/// A new memento with the Toughpad service's default decoders (none: the reader keeps its own).
		/// </summary>
		public ToughpadDeviceConfiguration GetConfiguration(IBarcodeScanningService scanningService)
			=> new ToughpadDeviceConfiguration(new DeviceConfigurationMemento(), ToughpadBarcodeService.GetDefaultDecodersStatic());

		IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(IBarcodeScanningService scanningService)
			=> GetConfiguration(scanningService);
	}
}
