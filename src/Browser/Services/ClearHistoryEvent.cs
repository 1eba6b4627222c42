namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Represents a request to delete all stored history.
	/// </summary>
	class ClearHistoryEvent
	{
	}
}
