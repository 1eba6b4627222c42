namespace Lanrabex.Browser.ApplicationModel
{
	/// <summary>
	/// The view model of an activity's whole screen.
	/// </summary>
	public interface IRootViewModel
	{
	}
}
