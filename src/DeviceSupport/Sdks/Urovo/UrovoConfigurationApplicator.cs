/*
 * Declares two operations on a ScanManager: one takes a single IBarcodeDecoder, the other a whole
 * UrovoDeviceConfiguration with an error flag passed as an in parameter.
 */
using Lanrabex.DeviceSupport.BarcodeModel;
using Android.Device;
using Android.Device.Scanner.Configuration;

namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	class UrovoConfigurationApplicator
	{
		public UrovoConfigurationApplicator()
		{
		}

		public void SetDecoder(IBarcodeDecoder decoder, ScanManager scanManager)
		{
		}

		public void ConfigureReader(UrovoDeviceConfiguration configuration, ScanManager scanManager, in bool raiseExceptionOnError)
		{
		}
	}
}
