// Stand-in for Android.Manifest: the permission names the app asks for.
namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE", WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE",
				UseFingerprint = "android.permission.USE_FINGERPRINT", AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION",
				AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
		}
	}
}
