namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The dialog where a page tile is edited; its data context is an EditPageTileDialogViewModel.
	/// </summary>
	public interface IPageTileEditor : System.IDisposable
	{
		object DataContext { get; set; }
	}
}
