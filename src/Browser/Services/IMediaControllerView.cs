using Android.Views;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// The media player's control strip, shown and hidden by the media controller service.
	/// </summary>
	public interface IMediaControllerView
	{
		ViewStates Visibility { get; set; }
	}
}
