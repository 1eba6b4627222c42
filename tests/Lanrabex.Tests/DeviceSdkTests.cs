/*
 * Checks that DeviceConfigurationService picks its SDK id from Build.Manufacturer, or from
 * Build.Brand when the manufacturer matches none, and that this id produces its own default
 * configuration type. Build values are process-wide, so the finally block restores both whatever
 * the assertions do.
 */
using Android.OS;
using Lanrabex.DeviceSupport;
using Lanrabex.DeviceSupport.Sdks.Urovo;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class DeviceSdkTests
	{
		[Fact]
		public void TheSdkComesFromTheManufacturerOrElseTheBrandAndHasItsDefaultConfiguration()
		{
			var (manufacturer, brand) = (Build.Manufacturer, Build.Brand);
			try
			{
				Build.Manufacturer = "Zebra Technologies";
				Assert.Equal(DeviceSdkId.Emdk, new DeviceConfigurationService().DeviceSdk);

				Build.Manufacturer = "Some OEM";
				Build.Brand = "UROVO";
				var service = new DeviceConfigurationService();
				Assert.Equal(DeviceSdkId.Urovo, service.DeviceSdk);
				Assert.IsType<UrovoDeviceConfiguration>(service.GenerateDefaultDeviceConfiguration((int)DeviceSdkId.Urovo));
			}
			finally
			{
				(Build.Manufacturer, Build.Brand) = (manufacturer, brand);
			}
		}
	}
}
