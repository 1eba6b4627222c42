using System;
using System.Security.Cryptography;
using System.Text;
using Android.Provider;

namespace Lanrabex.Licensing
{
	/// <summary>
	/// Anonymous ids of this device and its user: Base64 SHA-1 hashes of the device's Android id, so
	/// the id itself never leaves the device. Null when the device has no Android id (the emulator).
	/// </summary>
	static class UserIdentifiers
	{
		public static string DeviceId => GetDeviceId();

		public static string GetDeviceId() => Hash(string.Empty);

		public static string GetUserId() => Hash("user:");

		/// <summary>
		/// Differs from GetUserId, so what a third party sees can't be matched with the app's own reports.
		/// </summary>
		public static string GetUserIdForThirdParties() => Hash("third-party:");

		private static string Hash(string purpose)
		{
			string androidId = Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
			if (string.IsNullOrEmpty(androidId))
				return null;
			using (var sha = SHA1.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + androidId)));
		}
	}
}
