using Lanrabex.Browser.Enterprise;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
	/// <summary>
	/// The service for makers without a supported SDK: the scanner-less stub, which keeps the
	/// configuration it is given and reports the scanner as unsupported.
	/// </summary>
	internal class BarcodeServiceForUnknown : BarcodeScanningServiceStub
	{
	}
}
