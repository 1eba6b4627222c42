namespace Lanrabex.ApplicationModel
{
	/// <summary>
	/// Asks the main view to exit the app, telling the user when ShowNotification is set, and to
	/// start the app StartAppPackage names, if any.
	/// </summary>
	public class ExitAppRequest
	{
		public ExitAppRequest(bool showNotification)
		{
			ShowNotification = showNotification;
		}

		public bool ShowNotification { get; }

		public string StartAppPackage { get; set; }
	}
}
