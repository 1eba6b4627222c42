/*
 * Builds a Honeywell device configuration from an empty memento and the static default decoder
 * list of the Honeywell barcode service. The IConfigurationGenerator member delegates here and
 * returns the result typed as IDeviceConfiguration.
 */
using Calcium;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Honeywell
{
	class HoneywellConfigurationGenerator : IConfigurationGenerator
	{
		public HoneywellDeviceConfiguration GetConfiguration(
				Browser.Enterprise.IBarcodeScanningService scanningService)
		{
			var defaults = BarcodeModel.BarcodeServices.HoneywellBarcodeService.GetDefaultDecodersStatic();

			return new HoneywellDeviceConfiguration(
					new DeviceConfigurationMemento(),
					defaults);
		}

		IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(
				Browser.Enterprise.IBarcodeScanningService scanningService)
		{
			return GetConfiguration(scanningService);
		}
	}
}
