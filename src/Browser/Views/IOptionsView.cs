namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The view that shows the options; the view model names it as its ViewType.
	/// </summary>
	public interface IOptionsView
	{
	}
}
