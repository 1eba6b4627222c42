/*
 * Declares one operation: building an IDeviceConfiguration from a given barcode scanning service.
 */
using Lanrabex.Browser.Enterprise;

namespace Lanrabex.DeviceSupport
{
    internal interface IConfigurationGenerator
    {
        IDeviceConfiguration GenerateConfiguration(IBarcodeScanningService scanningService);
    }
}
