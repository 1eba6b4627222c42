/*
 * Listener with three callbacks: ready to scan, scanned data with its native id, and a scan error
 * code.
 */
namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	internal interface IUrovoListener
	{
		void OnReadyToScan();

		void OnScanned(int nativeId, string data);

		void OnScanError(int errorCode);
	}
}
