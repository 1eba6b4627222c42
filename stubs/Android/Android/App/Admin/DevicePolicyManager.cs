// Stand-in for Android.App.Admin: DevicePolicyManager keeps the active admins, device owner and lock requests;
// DeviceAdminReceiver dispatches the admin intents to its overrides.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App.Admin
{
	/// <summary>
	/// One shared instance holds the admin state: DeviceAdminReceiver adds or removes its own
	/// component on the enabled and disabled actions before calling its overrides, and it keeps the
	/// disable warning in ResultExtrasWarning.
	/// </summary>
	public class DevicePolicyManager : Java.Lang.Object
	{
		public static readonly DevicePolicyManager Instance = new DevicePolicyManager();
		public const string ActionAddDeviceAdmin = "android.app.action.ADD_DEVICE_ADMIN", ExtraDeviceAdmin = "android.app.extra.DEVICE_ADMIN", ExtraAddExplanation = "android.app.extra.ADD_EXPLANATION";
		public readonly HashSet<ComponentName> ActiveAdmins = new HashSet<ComponentName>();
		/// <summary>The package the host made device owner (null: none).</summary>
		public string DeviceOwnerPackage { get; set; }
		public int LockCount { get; private set; }
		public bool IsAdminActive(ComponentName admin) => ActiveAdmins.Contains(admin);
		/// <summary>
		/// The admin is dropped at once and no disabled broadcast is sent, unlike Android.
		/// </summary>
		public void RemoveActiveAdmin(ComponentName admin) => ActiveAdmins.Remove(admin);
		public bool IsDeviceOwnerApp(string packageName) => packageName != null && packageName == DeviceOwnerPackage;
		public bool IsProfileOwnerApp(string packageName) => false;
		/// <summary>
		/// Only counts the calls; nothing is locked.
		/// </summary>
		public void LockNow() => LockCount++;
		public void SetLockTaskPackages(ComponentName admin, string[] packages) => LockTaskPackages = packages;
		public string[] LockTaskPackages { get; private set; } = new string[0];
		public bool IsLockTaskPermitted(string pkg) => System.Array.IndexOf(LockTaskPackages, pkg) >= 0;
		public void SetKeyguardDisabledFeatures(ComponentName admin, int which) { }
		public void SetCameraDisabled(ComponentName admin, bool disabled) => CameraDisabled = disabled;
		public bool CameraDisabled { get; private set; }
	}

	public class DeviceAdminReceiver : BroadcastReceiver
	{
		public const string ActionDeviceAdminEnabled = "android.app.action.DEVICE_ADMIN_ENABLED", ActionDeviceAdminDisabled = "android.app.action.DEVICE_ADMIN_DISABLED",
			ActionDeviceAdminDisableRequested = "android.app.action.DEVICE_ADMIN_DISABLE_REQUESTED", ActionPasswordFailed = "android.app.action.ACTION_PASSWORD_FAILED",
			ActionPasswordSucceeded = "android.app.action.ACTION_PASSWORD_SUCCEEDED", ExtraDisableWarning = "android.app.extra.DISABLE_WARNING";
		public virtual void OnEnabled(Context context, Intent intent) { }
		public virtual void OnDisabled(Context context, Intent intent) { }
		public virtual Java.Lang.ICharSequence OnDisableRequestedFormatted(Context context, Intent intent) => null;
		public virtual void OnPasswordSucceeded(Context context, Intent intent, UserHandle user) { }
		public virtual void OnPasswordFailed(Context context, Intent intent, UserHandle user) { }
		public DevicePolicyManager GetManager(Context context) => DevicePolicyManager.Instance;
		public ComponentName GetWho(Context context) => new ComponentName(context, GetType());
		public override void OnReceive(Context context, Intent intent)
		{
			switch (intent.Action)
			{
				case ActionDeviceAdminEnabled: DevicePolicyManager.Instance.ActiveAdmins.Add(GetWho(context)); OnEnabled(context, intent); break;
				case ActionDeviceAdminDisabled: DevicePolicyManager.Instance.ActiveAdmins.Remove(GetWho(context)); OnDisabled(context, intent); break;
				case ActionDeviceAdminDisableRequested: var r = OnDisableRequestedFormatted(context, intent); if (r != null) ResultExtrasWarning = r.ToString(); break;
				case ActionPasswordFailed: OnPasswordFailed(context, intent, UserHandle.Current); break;
				case ActionPasswordSucceeded: OnPasswordSucceeded(context, intent, UserHandle.Current); break;
			}
		}
		/// <summary>The warning OnDisableRequested gave last.</summary>
		public string ResultExtrasWarning { get; private set; }
	}
}
