namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
	/// <summary>
	/// The app's ringer modes and volume streams carry Android's values, so they convert by value.
	/// </summary>
	static class AudioConversions
	{
		internal static Lanrabex.Device.RingerMode ToFrameworkMode(this Android.Media.RingerMode mode) => (Lanrabex.Device.RingerMode)(int)mode;

		internal static Android.Media.RingerMode ToAndroidMode(this Lanrabex.Device.RingerMode mode) => (Android.Media.RingerMode)(int)mode;

		internal static Android.Media.Stream ToAndroidStream(this Lanrabex.Device.VolumeStream stream) => (Android.Media.Stream)(int)stream;
	}
}
