// Stand-in for android.provider.Settings (System/Secure/Global values kept in memory) and MediaStore.
using System.Collections.Generic;
using Android.Content;

namespace Android.Provider
{
	public sealed class Settings : Java.Lang.Object
	{
		public const string ActionSettings = "android.settings.SETTINGS", ActionWifiSettings = "android.settings.WIFI_SETTINGS",
			ActionDataRoamingSettings = "android.settings.DATA_ROAMING_SETTINGS", ActionAirplaneModeSettings = "android.settings.AIRPLANE_MODE_SETTINGS",
			ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS", ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS",
			ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS", ActionSecuritySettings = "android.settings.SECURITY_SETTINGS",
			ActionDisplaySettings = "android.settings.DISPLAY_SETTINGS", ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS",
			ActionNfcSettings = "android.settings.NFC_SETTINGS", ActionDateSettings = "android.settings.DATE_SETTINGS",
			ActionInputMethodSettings = "android.settings.INPUT_METHOD_SETTINGS", ActionSoundSettings = "android.settings.SOUND_SETTINGS",
			ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION",
			ActionManageWriteSettings = "android.settings.action.MANAGE_WRITE_SETTINGS",
			ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS",
			ActionManageAppAllFilesAccessPermission = "android.settings.MANAGE_APP_ALL_FILES_ACCESS_PERMISSION";

		/// <summary>
		/// Always true here, while Android reports whether the app holds the overlay permission.
		/// </summary>
		public static bool CanDrawOverlays(Context context) => true;

		public class NameValueTable : Java.Lang.Object
		{
			internal static string Get(Dictionary<string, string> table, string name) { lock (table) return table.TryGetValue(name, out var v) ? v : null; }
			internal static bool Put(Dictionary<string, string> table, string name, string value) { lock (table) table[name] = value; return true; }
		}

		public sealed class SettingNotFoundException : Android.Util.AndroidException
		{
			public SettingNotFoundException(string msg) : base(msg) { }
		}

		static int Int(Dictionary<string, string> t, string name)
			=> int.TryParse(NameValueTable.Get(t, name), out var v) ? v : throw new SettingNotFoundException(name);

		public sealed class System : NameValueTable
		{
			public const string ScreenOffTimeout = "screen_off_timeout", ScreenBrightness = "screen_brightness",
				ScreenBrightnessMode = "screen_brightness_mode", AccelerometerRotation = "accelerometer_rotation", FontScale = "font_scale";
			/// <summary>
			/// One static table serves whatever ContentResolver is passed and lives only in memory,
			/// so every caller sees each write and the writes are lost when the process ends.
			/// </summary>
			internal static readonly Dictionary<string, string> Values = new Dictionary<string, string>
			{
				[ScreenOffTimeout] = "60000", [ScreenBrightness] = "128", [ScreenBrightnessMode] = "0", [AccelerometerRotation] = "1", [FontScale] = "1.0",
			};
			public static int GetInt(ContentResolver cr, string name) => Int(Values, name);
			public static int GetInt(ContentResolver cr, string name, int def) => int.TryParse(Get(Values, name), out var v) ? v : def;
			public static bool PutInt(ContentResolver cr, string name, int value) => Put(Values, name, value.ToString());
			public static string GetString(ContentResolver cr, string name) => Get(Values, name);
			public static bool PutString(ContentResolver cr, string name, string value) => Put(Values, name, value);
			/// <summary>
			/// Always true here, and PutInt and PutString never throw, while Android checks the
			/// write-settings permission.
			/// </summary>
			public static bool CanWrite(Context context) => true;
		}

		public sealed class Secure : NameValueTable
		{
			public const string AndroidId = "android_id", DefaultInputMethod = "default_input_method", LocationMode = "location_mode";
			internal static readonly Dictionary<string, string> Values = new Dictionary<string, string> { [AndroidId] = "0123456789abcdef", [LocationMode] = "3" };
			public static string GetString(ContentResolver cr, string name) => Get(Values, name);
			public static int GetInt(ContentResolver cr, string name) => Int(Values, name);
			public static int GetInt(ContentResolver cr, string name, int def) => int.TryParse(Get(Values, name), out var v) ? v : def;
		}

		public sealed class Global : NameValueTable
		{
			public const string AirplaneModeOn = "airplane_mode_on", DataRoaming = "data_roaming", AutoTime = "auto_time";
			internal static readonly Dictionary<string, string> Values = new Dictionary<string, string> { [AirplaneModeOn] = "0", [DataRoaming] = "0", [AutoTime] = "1" };
			public static string GetString(ContentResolver cr, string name) => Get(Values, name);
			public static int GetInt(ContentResolver cr, string name) => Int(Values, name);
			public static int GetInt(ContentResolver cr, string name, int def) => int.TryParse(Get(Values, name), out var v) ? v : def;
		}
	}
}
