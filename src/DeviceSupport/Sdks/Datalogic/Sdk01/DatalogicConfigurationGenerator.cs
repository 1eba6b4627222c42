/*
 * Builds a new Datalogic device configuration from a new empty memento and the default decoder
 * list returned by DatalogicBarcodeService's static method.
 */
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
    internal class DatalogicConfigurationGenerator : IConfigurationGenerator
    {
        public DatalogicDeviceConfiguration GetConfiguration(IBarcodeScanningService scanningService)
        {
            var defaultDecoders = DatalogicBarcodeService.GetDefaultDecodersStatic();
            return new DatalogicDeviceConfiguration(new DeviceConfigurationMemento(), defaultDecoders);
        }

        /// <summary>
        /// The interface method forwards to GetConfiguration, so both entry points return a new
        /// configuration object on each call.
        /// </summary>
        IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(IBarcodeScanningService scanningService)
        {
            return GetConfiguration(scanningService);
        }
    }
}
