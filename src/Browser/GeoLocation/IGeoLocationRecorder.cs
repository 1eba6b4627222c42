/*
 * Exposes the last geoposition, wrapped in Calcium's GeopositionWrapper.
 */
using Calcium.GeoLocation;

namespace Lanrabex.Browser.GeoLocation
{
	interface IGeoLocationRecorder
	{
		GeopositionWrapper LastPosition { get; }
	}
}
