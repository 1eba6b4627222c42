// Stands in for Calcium's wrapper around a device position reading. The app only names the type
// (IGeoLocationRecorder.LastPosition); no member of it is read.
namespace Calcium.GeoLocation
{
	public class GeopositionWrapper
	{
	}
}
