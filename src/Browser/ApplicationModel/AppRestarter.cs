/*
 * Restarts the app by scheduling its own launch intent with AlarmManager and then ending the
 * current process, so the alarm starts a fresh process about 100 ms later. If the context, the
 * package manager or the launch intent is missing, that step is logged and nothing is scheduled.
 * Any exception is caught and logged, and the app keeps running.
 */
namespace Lanrabex.Browser.ApplicationModel {

    using Android.App;
    using Android.Content;

    using Java.Lang;

    internal class AppRestarter {

        private string logTag = "AppRestarter";

        public void Restart(Context context) {

            try {

                if (context != null) {
                    var pm = context.PackageManager;
                    if (pm != null) {

                        var intent = pm.GetLaunchIntentForPackage(context.PackageName);
                        if (intent != null) {

                            intent.AddFlags(ActivityFlags.ClearTop);
                            // A fixed request code combined with CancelCurrent cancels any earlier
                            // pending intent with this code and replaces it, so repeated calls
                            // schedule only one launch.
                            var pendingIntentId = 223344;
                            var pendingIntent = PendingIntent.GetActivity(context, pendingIntentId, intent, PendingIntentFlags.CancelCurrent);
                            var mgr = (AlarmManager)context.GetSystemService(Context.AlarmService);
                            mgr.Set(AlarmType.Rtc, JavaSystem.CurrentTimeMillis() + 100, pendingIntent);
                            // The exit has to come after the alarm is set, because the process is
                            // gone once this line runs.
                            JavaSystem.Exit(0);
                        } else {
                            Android.Util.Log.Error(logTag, "Was not able to restart application, mStartActivity null");
                        }
                    } else {
                        Android.Util.Log.Error(logTag, "Was not able to restart application, PM null");
                    }
                } else {
                    Android.Util.Log.Error(logTag, "Was not able to restart application, Context null");
                }
            } catch (Exception) {
                Android.Util.Log.Error(logTag, "Was not able to restart application");
            }


        }
    }
}
