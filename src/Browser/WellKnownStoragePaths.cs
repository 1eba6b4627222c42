/*
 * Relative directory names for stored app data, built up with forward slashes; for example,
 * HubBackgroundImageDirectory is Themes/User/HubBackgroundImages. The external storage root is
 * read once from Android when the type initializes.
 */
using Android.OS;


namespace Lanrabex.Browser
{
	internal static class WellKnownStoragePaths
	{
		internal const string BackgroundImagesDirectoryName = "TileBackgroundImages";
		internal const string ThemesDirectory = "Themes";
		internal const string UserThemesDirectory = ThemesDirectory + "/" + "User";
		internal const string HubBackgroundImageDirectory = UserThemesDirectory + "/" + "HubBackgroundImages";
		internal const string SharedDirectory = "Sharing";
		internal const string SharedImagesDirectory = SharedDirectory + "/" + "Images";
		internal const string SavedPagesDirectory = "SavedPages";

		internal static readonly string ExternalStoragePath =Environment.ExternalStorageDirectory.AbsolutePath;


	}
}
