// Stand-in for android.content.Context: one app-wide state (receivers, preferences, files in HostSettings.DataFolder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
	[Flags]
	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

	[Flags]
	public enum Bind { AutoCreate = 1, DebugUnbind = 2, NotForeground = 4, None = 0 }

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, MultipleTask = 0x08000000, ClearTop = 0x04000000,
		ForwardResult = 0x02000000, PreviousIsTop = 0x01000000, ExcludeFromRecents = 0x00800000, BroughtToFront = 0x00400000,
		ResetTaskIfNeeded = 0x00200000, LaunchedFromHistory = 0x00100000, ClearWhenTaskReset = 0x00080000, NewDocument = 0x00080000,
		NoUserAction = 0x00040000, ReorderToFront = 0x00020000, NoAnimation = 0x00010000, ClearTask = 0x00008000, TaskOnHome = 0x00004000,
		GrantReadUriPermission = 1, GrantWriteUriPermission = 2,
	}

	public abstract partial class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity", AlarmService = "alarm", AudioService = "audio", ClipboardService = "clipboard",
			ConnectivityService = "connectivity", DevicePolicyService = "device_policy", DownloadService = "download",
			InputMethodService = "input_method", KeyguardService = "keyguard", LayoutInflaterService = "layout_inflater",
			LocationService = "location", NotificationService = "notification", PowerService = "power", SearchService = "search",
			SensorService = "sensor", StorageService = "storage", TelephonyService = "phone", UiModeService = "uimode",
			UsbService = "usb", VibratorService = "vibrator", WallpaperService = "wallpaper", WifiService = "wifi",
			WindowService = "window", PrintService = "print", NfcService = "nfc", BatteryService = "batterymanager",
			AccessibilityService = "accessibility", CameraService = "camera", FingerprintService = "fingerprint",
			UserService = "user", JobSchedulerService = "jobscheduler", DisplayService = "display", BluetoothService = "bluetooth",
			RestrictionsService = "restrictions", TextServicesManagerService = "textservices", AppOpsService = "appops",
			VibratorManagerService = "vibrator_manager", BiometricService = "biometric";

		/// <summary>Factories for GetSystemService by name; stand-ins of other areas (views, device) add theirs.</summary>
		public static readonly Dictionary<string, Func<Context, Java.Lang.Object>> SystemServices = new Dictionary<string, Func<Context, Java.Lang.Object>>();
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
		static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
		static Resources resources;

		static Context()
		{
			SystemServices[AlarmService] = c => new AlarmManager();
			SystemServices[DownloadService] = c => new DownloadManager();
			SystemServices[PowerService] = c => new PowerManager();
			SystemServices[VibratorService] = c => new Vibrator();
			SystemServices[ClipboardService] = c => new ClipboardManager();
			SystemServices[KeyguardService] = c => new KeyguardManager();
		}

		protected Context() { }
		protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>
		/// One instance per service name is shared by all contexts and built with the application
		/// context, unlike Android, where each context gets its own.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService(string name)
		{
			lock (services)
			{
				if (!services.TryGetValue(name, out var s) && SystemServices.TryGetValue(name, out var make))
					services[name] = s = make(ApplicationContext ?? this);
				return s;
			}
		}

		/// <summary>
		/// Always null here, unlike Android, which returns the service of that class.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService(Java.Lang.Class serviceClass) => null;

		public virtual Resources Resources => resources ??= new Resources();
		public virtual Context ApplicationContext => Application.Context;
		public virtual string PackageName => HostSettings.PackageName;
		public virtual string PackageCodePath => Path.Combine(HostSettings.DataFolder, "base.apk");
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual ContentResolver ContentResolver => ContentResolver.Instance;
		public virtual ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);
		public virtual Resources.Theme Theme => Resources.NewTheme();
		public virtual Looper MainLooper => Looper.MainLooper;
		public virtual AssetManager Assets => Resources.Assets;
		/// <summary>
		/// The theme is ignored here, and Theme above builds a new theme on every read instead of
		/// keeping one per context as Android does.
		/// </summary>
		public virtual void SetTheme(int resid) { }

		public string GetString(int resId) => Resources.GetString(resId);
		public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
		public Java.Lang.ICharSequence GetText(int resId) => Resources.GetText(resId);
		public string GetTextFormatted(int resId) => Resources.GetString(resId);

		public virtual void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1, null);
		public virtual void StartActivity(Intent intent, Bundle options) => StartActivity(intent);
		public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

		/// <summary>
		/// Only records the intent in ActivityThread.Started and creates no service. StopService
		/// always answers true and BindService always false, unlike Android.
		/// </summary>
		public virtual ComponentName StartService(Intent service) { ActivityThread.Started.Add(service); return service.Component; }
		public virtual ComponentName StartForegroundService(Intent service) => StartService(service);
		public virtual bool StopService(Intent service) => true;
		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => false;
		public virtual void UnbindService(IServiceConnection conn) { }

		/// <summary>Delivers the intent (on the main loop) to every registered receiver whose filter matches.</summary>
		public virtual void SendBroadcast(Intent intent)
		{
			// Receivers registered through any context get the intent. The permission overloads
			// below ignore the permission, and an ordered broadcast is delivered like a normal
			// one, with no order or result.
			List<(BroadcastReceiver receiver, IntentFilter filter, Context context)> targets;
			lock (receivers)
				targets = receivers.Where(r => r.filter.Match(intent)).ToList();
			foreach (var t in targets)
				new Handler(Looper.MainLooper).Post(() => t.receiver.OnReceive(t.context, intent));
		}

		public virtual void SendBroadcast(Intent intent, string receiverPermission) => SendBroadcast(intent);
		public virtual void SendOrderedBroadcast(Intent intent, string receiverPermission) => SendBroadcast(intent);

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			if (receiver != null)
				lock (receivers) receivers.Add((receiver, filter, this));
			return ActivityThread.StickyIntent(filter);
		}

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ActivityFlags flags) => RegisterReceiver(receiver, filter);
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags) => RegisterReceiver(receiver, filter);

		public virtual void UnregisterReceiver(BroadcastReceiver receiver)
		{
			lock (receivers)
				if (receivers.RemoveAll(r => r.receiver == receiver) == 0)
					throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
		}

		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			lock (preferences)
			{
				if (!preferences.TryGetValue(name, out var p))
					preferences[name] = p = new SharedPreferences(Path.Combine(HostSettings.Folder("shared_prefs"), name + ".json"));
				return p;
			}
		}

		public virtual Java.IO.File FilesDir => new Java.IO.File(HostSettings.Folder("files"));
		public virtual Java.IO.File CacheDir => new Java.IO.File(HostSettings.Folder("cache"));
		public virtual Java.IO.File ExternalCacheDir => new Java.IO.File(HostSettings.Folder("external", "cache"));
		public virtual Java.IO.File NoBackupFilesDir => new Java.IO.File(HostSettings.Folder("no_backup"));
		public virtual Java.IO.File DataDir => new Java.IO.File(HostSettings.DataFolder);
		public virtual Java.IO.File GetExternalFilesDir(string type) => new Java.IO.File(type == null ? HostSettings.Folder("external", "files") : HostSettings.Folder("external", "files", type));
		/// <summary>
		/// Returns a single directory, while Android lists one per external storage volume.
		/// </summary>
		public virtual Java.IO.File[] GetExternalFilesDirs(string type) => new[] { GetExternalFilesDir(type) };
		public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => new Java.IO.File(HostSettings.Folder("app_" + name));
		public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Path.Combine(HostSettings.Folder("databases"), name));
		public virtual Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(Path.Combine(HostSettings.Folder("files"), name));
		public virtual Stream OpenFileInput(string name) => File.OpenRead(Path.Combine(HostSettings.Folder("files"), name));
		public virtual Stream OpenFileOutput(string name, FileCreationMode mode)
			=> new FileStream(Path.Combine(HostSettings.Folder("files"), name), (mode & FileCreationMode.Append) != 0 ? FileMode.Append : FileMode.Create);
		public virtual bool DeleteFile(string name) { var p = Path.Combine(HostSettings.Folder("files"), name); var e = File.Exists(p); File.Delete(p); return e; }
		public virtual string[] FileList() => Directory.GetFiles(HostSettings.Folder("files")).Select(Path.GetFileName).ToArray();
		public virtual bool DeleteDatabase(string name) { var p = GetDatabasePath(name).AbsolutePath; var e = File.Exists(p); File.Delete(p); return e; }

		/// <summary>
		/// Every permission reads as granted here, unlike Android, which reports whether the app
		/// actually holds it.
		/// </summary>
		public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
		public virtual Permission CheckCallingOrSelfPermission(string permission) => Permission.Granted;
		public virtual void RevokeUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags) { }
		public virtual void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) { }

		/// <summary>Forgets registered receivers, services and preferences (for a fresh start in tests).</summary>
		public static void ResetState()
		{
			lock (receivers) receivers.Clear();
			lock (services) services.Clear();
			lock (preferences) preferences.Clear();
			resources = null;
		}
	}

	[Flags]
	public enum ReceiverFlags { Exported = 2, NotExported = 4, VisibleToInstantApps = 1 }

	public interface IServiceConnection : Android.Runtime.IJavaObject
	{
		void OnServiceConnected(ComponentName name, IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	public class ContextWrapper : Context
	{
		Context baseContext;

		/// <summary>An activity's window under the name its code sees, so that Window.IdAndroidContent reads through the Window property as on Android.</summary>
		public class Window : Android.Views.Window { public Window(Context context) : base(context) { } }

		public ContextWrapper(Context context) { baseContext = context; }
		protected ContextWrapper() { }
		protected ContextWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context BaseContext => baseContext;
		protected virtual void AttachBaseContext(Context @base) { baseContext = @base; }
	}

	public class ComponentName : Java.Lang.Object, IParcelable
	{
		public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public ComponentName(Context pkg, string cls) : this(pkg?.PackageName ?? HostSettings.PackageName, cls) { }
		public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg, cls.Name) { Type = cls.Type; }
		public ComponentName(Context pkg, Type cls) : this(pkg, cls.FullName) { Type = cls; }
		internal Type Type { get; set; }
		public string PackageName { get; }
		public string ClassName { get; }
		public string ShortClassName => ClassName;
		public string FlattenToString() => PackageName + "/" + ClassName;
		public string FlattenToShortString() => FlattenToString();
		public override bool Equals(object obj) => obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;
		public override int GetHashCode() => (PackageName + "/" + ClassName).GetHashCode();
	}
}
