namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The view where a bookmark is edited; its data context is the editor's view model.
	/// </summary>
	public interface IFavouriteEditor
	{
		object DataContext { get; set; }
	}
}
