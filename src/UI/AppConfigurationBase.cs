namespace Lanrabex.UI
{
	/// <summary>
	/// The app's current configuration: the screen orientation.
	/// </summary>
	public class AppConfigurationBase
	{
		public ScreenOrientation ScreenOrientation { get; set; }
	}
}
