namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// The content of a browser tab.
	/// </summary>
	public interface ITabContent
	{
	}
}
