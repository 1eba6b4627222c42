namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The view that shows the browsing history; the view model names it as its ViewType.
	/// </summary>
	public interface IHistoryView
	{
	}
}
