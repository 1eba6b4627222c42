/*
 * Holds the route path strings for navigating to the device configuration views, the device SDK
 * chooser and an external app.
 */
namespace Lanrabex.DeviceSupport
{
    internal class DeviceSupportRoutes
    {
        public static readonly string EmdkDeviceConfiguration = "/EmdkDeviceConfiguration";
        public static readonly string HoneywellDeviceConfiguration = "/HoneywellDeviceConfiguration";
        public static readonly string DeviceSdkChooser = "/DeviceSdkChooser";
        public static readonly string ExternalApp = "/ExternalApp";
    }
}
