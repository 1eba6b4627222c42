namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The view that shows the sharing history; the view model names it as its ViewType.
	/// </summary>
	public interface ISharingHistoryView
	{
	}
}
