namespace Lanrabex.Browser
{
	/// <summary>
	/// A closed tab, kept so that closing it can be undone.
	/// </summary>
	public class ClosedTabInfo
	{
		public string Url { get; set; }
	}
}
