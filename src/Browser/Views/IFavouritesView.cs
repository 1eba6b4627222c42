namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The view that shows the bookmarks; the view model names it as its ViewType.
	/// </summary>
	public interface IFavouritesView
	{
	}
}
