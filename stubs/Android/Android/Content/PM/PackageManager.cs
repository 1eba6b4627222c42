// Stand-in for android.content.pm: the package manager knows only this app (installed, with every permission granted).
using System;
using System.Collections.Generic;
using Android.App;

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }

	[Flags]
	public enum PackageInfoFlags { Activities = 1, Receivers = 2, Services = 4, Providers = 8, Instrumentation = 16, Signatures = 64, MetaData = 128, GidS = 256, Permissions = 4096, SigningCertificates = 134217728, MatchDefaultOnly = 65536, MatchAll = 131072 }

	[Flags]
	public enum ApplicationInfoFlags { System = 1, Debuggable = 2, HasCode = 4, Persistent = 8, UpdatedSystemApp = 128, LargeHeap = 1048576 }

	[Flags]
	public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192, FontScale = 1073741824 }

	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

	public enum ScreenOrientation
	{
		Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7,
		ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10, UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14,
	}

	public enum ComponentEnabledState { Default = 0, Enabled = 1, Disabled = 2, DisabledUser = 3 }

	[Flags]
	public enum ComponentEnableOption { DontKillApp = 1 }

	public class PackageItemInfo : Java.Lang.Object
	{
		public string Name;
		public string PackageName;
		public int Icon;
		public int LabelRes;
		public Android.OS.Bundle MetaData;
		/// <summary>
		/// The label is Name, or PackageName when Name is null, and pm is unused. Android reads the
		/// declared label first.
		/// </summary>
		public Java.Lang.ICharSequence LoadLabelFormatted(PackageManager pm) => new Java.Lang.String(Name ?? PackageName);
		public string LoadLabel(PackageManager pm) => Name ?? PackageName;
	}

	public class ApplicationInfo : PackageItemInfo
	{
		public ApplicationInfoFlags Flags;
		public string DataDir;
		public string SourceDir;
		public string NativeLibraryDir;
		public int TargetSdkVersion = 33;
		public int Uid = 10000;
		public bool Enabled = true;
	}

	public class ActivityInfo : PackageItemInfo
	{
		public ApplicationInfo ApplicationInfo;
		public ScreenOrientation ScreenOrientation = ScreenOrientation.Unspecified;
		public LaunchMode LaunchMode;
		public bool Exported;
	}

	public class ResolveInfo : Java.Lang.Object
	{
		public ActivityInfo ActivityInfo;
		public Java.Lang.ICharSequence LoadLabelFormatted(PackageManager pm) => ActivityInfo?.LoadLabelFormatted(pm);
		public string LoadLabel(PackageManager pm) => ActivityInfo?.LoadLabel(pm);
	}

	public class Signature : Java.Lang.Object
	{
		readonly byte[] bytes;
		public Signature(byte[] bytes) { this.bytes = bytes; }
		public byte[] ToByteArray() => (byte[])bytes.Clone();
		public string ToCharsString() => BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName;
		public string VersionName;
		public int VersionCode;
		public long LongVersionCode => VersionCode;
		public long FirstInstallTime;
		public long LastUpdateTime;
		public ApplicationInfo ApplicationInfo;
		public Signature[] Signatures;
		public ActivityInfo[] Activities;
		public string[] RequestedPermissions;
	}

	public class PackageManager : Java.Lang.Object
	{
		public const string FeatureCamera = "android.hardware.camera", FeatureCameraFlash = "android.hardware.camera.flash",
			FeatureNfc = "android.hardware.nfc", FeatureTelephony = "android.hardware.telephony", FeatureWifi = "android.hardware.wifi",
			FeatureLocation = "android.hardware.location", FeatureFingerprint = "android.hardware.fingerprint",
			FeatureTouchscreen = "android.hardware.touchscreen", FeatureMicrophone = "android.hardware.microphone",
			FeatureBluetooth = "android.hardware.bluetooth", FeatureLocationGps = "android.hardware.location.gps",
			FeatureCameraAny = "android.hardware.camera.any", FeatureSensorAccelerometer = "android.hardware.sensor.accelerometer";
		public const int GetMetaData = 128, GetActivities = 1, GetSignatures = 64, MatchDefaultOnly = 65536;

		internal static readonly PackageManager Instance = new PackageManager();

		/// <summary>The app's version (set by the host); packages besides the app that count as installed; features present.</summary>
		public static string VersionName { get; set; } = "1.0";
		public static int VersionCode { get; set; } = 1;
		public static readonly HashSet<string> InstalledPackages = new HashSet<string>();
		public static readonly HashSet<string> SystemFeatures = new HashSet<string> { FeatureTouchscreen, FeatureWifi };

		bool Known(string packageName) => packageName == HostSettings.PackageName || InstalledPackages.Contains(packageName);

		/// <summary>
		/// Flags are ignored. Every known package gets the app's version, one signature built from
		/// its name's UTF-8 bytes, and no activities, where Android fills these per package and
		/// flags.
		/// </summary>
		public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (!Known(packageName))
				throw new NameNotFoundException(packageName);
			return new PackageInfo
			{
				PackageName = packageName, VersionName = VersionName, VersionCode = VersionCode, ApplicationInfo = GetApplicationInfo(packageName, 0),
				Signatures = new[] { new Signature(System.Text.Encoding.UTF8.GetBytes(packageName)) }, Activities = new ActivityInfo[0],
			};
		}

		public virtual PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

		public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			if (!Known(packageName))
				throw new NameNotFoundException(packageName);
			// Flags are ignored, and MetaData is always an empty bundle, where Android supplies it
			// only with GET_META_DATA.
			return new ApplicationInfo { PackageName = packageName, Name = packageName, DataDir = HostSettings.DataFolder, SourceDir = System.IO.Path.Combine(HostSettings.DataFolder, "base.apk"), MetaData = new Android.OS.Bundle() };
		}

		public virtual ApplicationInfo GetApplicationInfo(string packageName, int flags) => GetApplicationInfo(packageName, (PackageInfoFlags)flags);

		/// <summary>
		/// No component is resolved. The intent carries only the action, the launcher category and
		/// the package.
		/// </summary>
		public virtual Intent GetLaunchIntentForPackage(string packageName)
			=> Known(packageName) ? new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetPackage(packageName) : null;

		/// <summary>
		/// Always null, even for unknown packages, for which Android throws.
		/// </summary>
		public virtual string GetInstallerPackageName(string packageName) => null;
		public virtual bool HasSystemFeature(string name) => SystemFeatures.Contains(name);
		/// <summary>
		/// The queries always return empty lists and ResolveActivity returns null, so no intent
		/// ever resolves to anything.
		/// </summary>
		public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();
		public virtual IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();
		public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => null;
		public virtual IList<PackageInfo> GetInstalledPackages(PackageInfoFlags flags) => new List<PackageInfo> { GetPackageInfo(HostSettings.PackageName, flags) };
		public virtual IList<ApplicationInfo> GetInstalledApplications(PackageInfoFlags flags) => new List<ApplicationInfo> { GetApplicationInfo(HostSettings.PackageName, flags) };
		/// <summary>
		/// Every permission reads as granted for any package, and the enabled setting below is not
		/// stored.
		/// </summary>
		public virtual Permission CheckPermission(string permName, string pkgName) => Permission.Granted;
		public virtual void SetComponentEnabledSetting(ComponentName componentName, ComponentEnabledState newState, ComponentEnableOption flags) { }
		public virtual ComponentEnabledState GetComponentEnabledSetting(ComponentName componentName) => ComponentEnabledState.Default;
		public virtual string GetApplicationLabel(ApplicationInfo info) => info?.Name;
		public virtual Java.Lang.ICharSequence GetApplicationLabelFormatted(ApplicationInfo info) => new Java.Lang.String(info?.Name ?? "");

		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException() { }
			public NameNotFoundException(string name) : base(name) { }
		}
	}
}

namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException() { }
		public AndroidException(string message) : base(message) { }
	}

	public class AndroidRuntimeException : Java.Lang.RuntimeException
	{
		public AndroidRuntimeException() { }
		public AndroidRuntimeException(string message) : base(message) { }
	}
}
