using Android.App;
using Android.App.Admin;
using Android.Content;
using Calcium;

namespace Lanrabex.Browser.Services.Implementation
{
	/// <summary>
	/// Requests device administrator rights through the system add-admin screen.
	/// </summary>
	class DeviceAdminService : IDeviceAdminService
	{
		const int requestCode = 1;
		/// <summary>
		/// The app's own device admin receiver, declared in the manifest.
		/// </summary>
		static Java.Lang.Class receiverJavaClass = Java.Lang.Class.FromType(typeof(ApplicationModel.DeviceAdminReceiverEx));

		public bool IsAdmin()
		{
			var activity = Dependency.Resolve<Activity>();
			var devicePolicyManager = (DevicePolicyManager)activity.GetSystemService(Context.DevicePolicyService);
			// This checks whether the receiver component is an active device
			// administrator.
			var isAdmin = devicePolicyManager.IsAdminActive(GetComponentName(activity));
			return isAdmin;
		}

		/// <summary>
		/// Launches activity to make this app a device administrator. This should be called on the UI thread or will crash.
		/// </summary>
		public void MakeDeviceAdmin()
		{
			var activity = Dependency.Resolve<Activity>();

			var name = GetComponentName(activity);
			Intent intent = new Intent(DevicePolicyManager.ActionAddDeviceAdmin);
			intent.PutExtra(DevicePolicyManager.ExtraDeviceAdmin, name);
			intent.PutExtra(DevicePolicyManager.ExtraAddExplanation, AppResources.DeviceAdministrationService_MakeDeviceAdmin_Description);
			// The result arrives at the activity under request code 1.
			activity.StartActivityForResult(intent, requestCode);
		}

		ComponentName GetComponentName(Context context)
		{
			return new ComponentName(context, receiverJavaClass);
		}
	}
}
