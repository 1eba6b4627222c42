// Stand-in for android.os.Build: a fixed description of the stand-in device (settable by the host).
namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Base = 1, Cupcake = 3, Donut = 4, Eclair = 5, Froyo = 8, Gingerbread = 9, Honeycomb = 11, HoneycombMr1 = 12, HoneycombMr2 = 13,
		IceCreamSandwich = 14, IceCreamSandwichMr1 = 15, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, KitkatWatch = 20,
		Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33,
		UpsideDownCake = 34, VanillaIceCream = 35,
	}

	public class Build : Java.Lang.Object
	{
		public static string Manufacturer { get; set; } = "StandIn";
		public static string Model { get; set; } = "StandIn Device";
		public static string Brand { get; set; } = "standin";
		public static string Device { get; set; } = "standin";
		public static string Product { get; set; } = "standin";
		public static string Hardware { get; set; } = "standin";
		public static string Board { get; set; } = "standin";
		public static string Display { get; set; } = "standin";
		public static string Id { get; set; } = "STANDIN";
		public static string Fingerprint { get; set; } = "standin/standin/standin:13/STANDIN/1:user/release-keys";
		public static string Serial { get; set; } = "0123456789";
		public static string Type { get; set; } = "user";
		public static string Tags { get; set; } = "release-keys";
		public static string Host { get; set; } = "localhost";
		public static string User { get; set; } = "standin";
		public static long Time { get; set; }
		public static string Bootloader { get; set; } = "unknown";
		public static string Radio { get; set; } = "unknown";
		public static string CpuAbi { get; set; } = "x86_64";
		public static string[] SupportedAbis { get; set; } = { "x86_64" };
		public static string GetSerial() => Serial;

		public class VERSION
		{
			/// <summary>
			/// Setting SdkInt does not change Release, which stays "13" until set too; on Android
			/// all these are read-only system values.
			/// </summary>
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
			public static string Sdk => ((int)SdkInt).ToString();
			public static string Release { get; set; } = "13";
			public static string Incremental { get; set; } = "1";
			public static string Codename { get; set; } = "REL";
		}

		public class VERSION_CODES
		{
			/// <summary>
			/// Only some level constants are defined, whereas Android's VERSION_CODES has one per
			/// level.
			/// </summary>
			public const int M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33;
		}
	}
}
