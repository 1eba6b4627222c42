/*
 * Device-admin receiver whose overrides pass each event through to the base DeviceAdminReceiver.
 * Only OnEnabled does more: it resolves IDeviceAdminService from the Calcium container.
 */
namespace Lanrabex.Browser.ApplicationModel {

    using Android.App.Admin;
    using Android.Content;

    using Calcium;

    using Lanrabex.Browser.Services;

    /// <summary>
    /// http://developer.android.com/guide/topics/admin/device-admin.html
    /// </summary>
    public class DeviceAdminReceiverEx : DeviceAdminReceiver {

        /// <summary>
        /// Android calls this once the user grants the app device-admin rights.
        /// </summary>
        public override void OnEnabled(Context context, Intent intent) {
            base.OnEnabled(context, intent);
            var deviceAdminService = Dependency.Resolve<IDeviceAdminService>();
        }

        public override Java.Lang.ICharSequence OnDisableRequestedFormatted(Context context, Intent intent) {
            return base.OnDisableRequestedFormatted(context, intent);
        }

        public override void OnDisabled(Context context, Intent intent) {
            base.OnDisabled(context, intent);
        }

        public override void OnPasswordSucceeded(Context context, Intent intent, Android.OS.UserHandle user) {
            base.OnPasswordSucceeded(context, intent, user);
        }

        public override void OnPasswordFailed(Context context, Intent intent, Android.OS.UserHandle user) {
            base.OnPasswordFailed(context, intent, user);
        }

        /// <summary>
        /// The base OnReceive dispatches the admin broadcast to the matching On* callback above.
        /// </summary>
        public override void OnReceive(Context context, Intent intent) {
            base.OnReceive(context, intent);
        }

    }


}
