/*
 * Produces the Urovo device configuration. Both the explicit interface method and the private
 * GenerateConfiguration delegate to GetConfiguration, which pairs a new DeviceConfigurationMemento
 * with the default decoder list.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;
using System.Collections.Generic;

namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	class UrovoConfigurationGenerator : IConfigurationGenerator
	{
		IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(Browser.Enterprise.IBarcodeScanningService scanningService)
		{
			return GetConfiguration(scanningService);
		}

		public IList<IBarcodeDecoder> GetDefaultDecoders()
		{
			return GetDefaultDecodersStatic();
		}

		public UrovoDeviceConfiguration GetConfiguration(Browser.Enterprise.IBarcodeScanningService scanningService)
		{
			var decoders = this.GetDefaultDecoders();
			return new UrovoDeviceConfiguration(new DeviceConfigurationMemento(), decoders);
		}

		IDeviceConfiguration GenerateConfiguration(Browser.Enterprise.IBarcodeScanningService scanningService)
		{
			return GetConfiguration(scanningService);
		}

		/// <summary>
		/// Returns a new empty list on each call, so each configuration starts with no decoders and
		/// adding to one list does not affect later calls.
		/// </summary>
		internal static IList<IBarcodeDecoder> GetDefaultDecodersStatic()
		{
			return new List<IBarcodeDecoder>();
		}
	}
}
