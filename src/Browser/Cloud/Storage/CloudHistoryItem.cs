namespace Lanrabex.Browser.Cloud.Storage
{
	/// <summary>
	/// A history entry for cloud storage; the local database doesn't keep these.
	/// </summary>
	public class CloudHistoryItem
	{
	}
}
