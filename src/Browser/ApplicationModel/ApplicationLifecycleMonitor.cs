/*
 * Turns Android activity lifecycle callbacks into app-wide lifecycle messages published through
 * the Calcium messenger. The nested ActivityLifecycleMonitor is the object Android calls (exposed
 * as ActivityMonitor), and it forwards each callback to a private handler here. Static counters of
 * resumes, pauses, starts and stops give the foreground and visibility flags. Instance fields hold
 * the last resumed activity and the time it stopped. Stopping, resuming and destroying that
 * activity publish Deactivated/Suspending, Activated/Launched and Closing/Exiting, while splash
 * activity events are ignored; messages are dropped while no messenger can be resolved.
 */
namespace Lanrabex.Browser.ApplicationModel {

    using System;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Util;

    using Calcium;
    using Calcium.ApplicationModel;

    using Lanrabex.Browser.Views;

    public class ApplicationLifecycleMonitor {

        /// <summary>
        /// The counters are static, so the flag is shared across instances; e.g. 3 resumes and 2
        /// pauses give true, and an equal count gives false.
        /// </summary>
        public static bool ApplicationInForeground { get { return resumed > paused; } }

        public static bool ApplicationVisible { get { return started > stopped; } }

        private const string logTag = "ApplicationLifecycleMonitor";

        private static int resumed;
        private static int paused;
        private static int started;
        private static int stopped;

        private Activity currentActivity;
        private bool deactivated;
        private DateTime pausedTime;
        /// <summary>
        /// Static so the launch messages go out once per process, even if a new monitor instance is
        /// created.
        /// </summary>
        private static bool launched;


        public ApplicationLifecycleMonitor() {
            this.ActivityMonitor = new ActivityLifecycleMonitor(this);
        }

        /// <summary>
        /// The handlers below run only after this object is registered with the Application as its
        /// activity lifecycle callbacks.
        /// </summary>
        internal Application.IActivityLifecycleCallbacks ActivityMonitor { get; }

        private void HandleActivityCreated(Activity activity) {

            Log.Debug(logTag, "Activity Created: " + activity?.GetType());
            // The registration waits for the BootstrappingComplete event to be raised, so nothing
            // is registered in Dependency at creation time.
            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (_, __) => {

                Dependency.Register(activity);
                Dependency.Register((Context)activity);

            };

        }

        private void HandleActivityStarted(Activity activity) {

            ++started;

            Log.Debug(logTag, "Activity Started: " + activity?.GetType());
            BootstrapperCompletionSignaler.Instance.BootstrappingComplete += (_, __) => {

                Dependency.Register(activity);
                Dependency.Register((Context)activity);
                // When the activity is not an IProvider<IRootViewModel>, the cast yields null and
                // null is what gets registered.
                Dependency.Register((activity as Calcium.ComponentModel.IProvider<IRootViewModel>)?.ProvidedItem);

            };

        }

       

        private void HandleActivityPaused(Activity activity) {

            ++paused;

            Log.Debug(logTag, "Activity Paused: " + activity?.GetType());
        }

        private void HandleActivityStopped(Activity activity) {

            ++stopped;

            Log.Debug(logTag, "Activity Stopped: " + activity?.GetType());

            // Splash activity stops never count as the app leaving the screen.
            if (activity?.GetType() == typeof(SplashActivity)) {
                return;
            }


            // Only the last resumed activity counts; stopping an earlier activity after another
            // has resumed leaves the app active.
            if (activity == this.currentActivity) {

                this.deactivated = true;
                // This timestamp is read on the next activation to decide whether the fast resume
                // window has run out.
                this.pausedTime = DateTime.UtcNow;
                Log.Debug(logTag, "Application Deactivated.");

                TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Deactivated));
                // In the background the app may be ended without a further call, so it is suspending.
                TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Suspending));
            }

        }

        private void HandleActivityResumed(Activity activity) {

            ++resumed;
            Log.Debug(logTag, "Activity Resumed: " + activity?.GetType());

            // Set before the splash check, so a resumed splash activity also becomes the current
            // activity.
            this.currentActivity = activity;

            if (activity.GetType() == typeof(SplashActivity)) {
                return;
            }

            // The first non-splash resume announces InForeground, Launching and Launched once per
            // process, after bootstrapping (a new process has no fast resume). Later resumes
            // announce Activated and Launched only if the app was deactivated first.
            if (!launched) {
                launched = true;
                // The three messages are awaited one after another, so subscribers see
                // InForeground, Launching and Launched in that order.
                BootstrapperCompletionSignaler.Instance.BootstrappingComplete += async (_, __) => {
                    await TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.InForeground));
                    await TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Launching));
                    await TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Launched) { FastResumeExpired = true });
                };
            } else if (this.deactivated) {

                this.deactivated = false;
                Log.Debug(logTag, "Application Activated.");

                // Example: stopped at 10:00 and resumed at 10:06 gives 6 minutes, which is more
                // than 5, so FastResumeExpired is true.
                var fastResumeExpired = (DateTime.UtcNow - this.pausedTime > TimeSpan.FromMinutes(5));
                // These publishes are not awaited, unlike the first-launch messages.
                TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Activated) {
                    FastResumeExpired = fastResumeExpired
                });
                TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Launched) {
                    FastResumeExpired = fastResumeExpired
                });

            }

        }

        private Calcium.Services.IMessenger TryGetMessenger() {

            // Returns null both before Dependency is initialized and when no IMessenger is
            // registered; callers use ?. so their message is dropped.
            if (Dependency.Initialized && Dependency.TryResolve(out Calcium.Services.IMessenger messenger)) {
                return messenger;
            }
            return null;

        }

        private void HandleActivityDestroyed(Activity activity) {

            Log.Debug(logTag, "Activity Destroyed: " + activity?.GetType());

            if (activity == this.currentActivity) {

                // Destroying the splash activity neither closes nor exits the app.
                if (this.currentActivity?.GetType() != typeof(SplashActivity)) {
                    Log.Debug(logTag, "Application Closing.");
                    TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Closing));

                    // A finishing activity (exit, or back from the last one) ends the app.
                    if (activity.IsFinishing) {
                        // IsFinishing separates a real finish from destruction for a configuration
                        // change, which publishes only Closing.
                        TryGetMessenger()?.PublishAsync(new ApplicationLifeCycleMessage(this, ApplicationLifeCycleState.Exiting));
                    }
                }

            }

        }

        private void HandleActivitySaveInstanceState(Activity activity) {

            
        }

        /// <summary>
        /// It derives from Java.Lang.Object so Android can hold and call it as a Java callback
        /// object.
        /// </summary>
        public class ActivityLifecycleMonitor : Java.Lang.Object, Application.IActivityLifecycleCallbacks {

            private readonly ApplicationLifecycleMonitor monitor;

            public ActivityLifecycleMonitor(ApplicationLifecycleMonitor monitor) {
                this.monitor = monitor;
            }

            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) {
                this.monitor.HandleActivityCreated(activity);
            }

            public void OnActivityDestroyed(Activity activity) {
                this.monitor.HandleActivityDestroyed(activity);
            }

            public void OnActivityPaused(Activity activity) {
                this.monitor.HandleActivityPaused(activity);
            }

            public void OnActivityResumed(Activity activity) {
                this.monitor.HandleActivityResumed(activity);
            }

            public void OnActivitySaveInstanceState(Activity activity, Bundle outState) {
                this.monitor.HandleActivitySaveInstanceState(activity);
            }

            public void OnActivityStarted(Activity activity) {
                this.monitor.HandleActivityStarted(activity);
            }

            public void OnActivityStopped(Activity activity) {
                this.monitor.HandleActivityStopped(activity);
            }

        }

    }
}
