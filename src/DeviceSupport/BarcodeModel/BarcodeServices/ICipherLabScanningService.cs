/*
 * Declares a scanning service whose only member is ApiVersionWithPatch, a read-only string.
 */
using Lanrabex;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    public interface ICipherLabScanningService
	{
        string ApiVersionWithPatch { get; }
    }
}
