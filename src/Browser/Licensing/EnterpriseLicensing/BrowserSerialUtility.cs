/*
 * Returns the enterprise product serial. On first use it generates one from the device id, with
 * dashes, and saves it in the enterprise settings so that later calls return the same value.
 */
using Lanrabex.Browser.Settings;
using Lanrabex.Licensing;

namespace Lanrabex.Browser.Licensing.EnterpriseLicensing
{
	internal class BrowserSerialUtility
	{
		internal static string GetSerial()
		{
			var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;

			var productId = enterpriseSettings.ProductSerial;
			if (string.IsNullOrWhiteSpace(productId))
			{
				var generator = new ProductSerialGenerator();
				productId = generator.GenerateSerial(UserIdentifiers.DeviceId, addDashes: true);
				enterpriseSettings.ProductSerial = productId;
			}

			return productId;
		}
	}
}
