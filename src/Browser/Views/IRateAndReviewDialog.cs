namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The dialog content that asks the user to rate the app; the options are the dialog's buttons.
	/// </summary>
	public interface IRateAndReviewDialog
	{
	}
}
