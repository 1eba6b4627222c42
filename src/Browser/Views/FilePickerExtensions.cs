namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The directory a file was last picked from by a screen, kept per screen key in the settings.
	/// </summary>
	static class FilePickerExtensions
	{
		public static string GetRecentDirectory(string key)
		{
			return AppSettings.Instance.FileChooserRecentDirectories.TryGetValue(key, out var directory) ? directory : null;
		}
	}
}
