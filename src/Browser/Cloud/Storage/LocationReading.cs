namespace Lanrabex.Browser.Cloud.Storage
{
	/// <summary>
	/// A location reading for cloud storage; the local database doesn't keep these.
	/// </summary>
	public class LocationReading
	{
	}
}
