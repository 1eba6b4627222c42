/*
 * Tracks the app's license type across launches. The last stored type is read through a getter
 * delegate, compared with the type from the deployment configuration, and written back through a
 * setter delegate. After the Initialized event, the service subscribes to life-cycle messages and
 * repeats the comparison on each Launching or Resuming message. A change away from a known type is
 * reported as an analytics event that carries the time since first run and the user and device
 * identifiers.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.ServiceModel;
using Lanrabex.ComponentModel;

using Lanrabex.Analytics;

namespace Lanrabex.Licensing
{
    class AppLicensingService : ServiceBase,
        IAppLicensingService, 
        IMessageSubscriber<ApplicationLifeCycleMessage>
    {
        private readonly DateTime firstRunDate;
        private readonly Action<AppLicenseType> setAppLicenseAction;
        private readonly Func<AppLicenseType> getAppLicenseFunc;

        internal AppLicensingService(
            DateTime firstRunDate,
            Func<AppLicenseType> getAppLicenseFunc,
            Action<AppLicenseType> setAppLicenseAction)
        {
            this.firstRunDate=firstRunDate;
            // Both delegates must be non-null; AssertArg rejects null at construction.
            this.getAppLicenseFunc=(
                AssertArg.IsNotNull(getAppLicenseFunc, "getAppLicenseFunc", ".ctor"));
            this.setAppLicenseAction=(
                AssertArg.IsNotNull(setAppLicenseAction, "setAppLicenseAction", ".ctor"));

            // Subscribing to the messenger is deferred to the Initialized handler instead of being
            // done in the constructor.
            Initialized+=HandleInitialized;
        }

        private void HandleInitialized(object sender, EventArgs eventArgs)
        {
            Dependency.Resolve<IMessenger>().Subscribe(this);
        }

        public void DetectDeploymentConfigurationChange()
        {
            AppLicenseType fromValue = getAppLicenseFunc();
            AppLicenseType toValue = DeploymentConfiguration.GetAppLicenseType();

            // A stored Unknown value never triggers the event, and neither does an unchanged type.
            if (fromValue!=AppLicenseType.Unknown && fromValue!=toValue)
            {
                TimeSpan timeSinceFirstRun = DateTime.UtcNow-firstRunDate;
                // Example: 36 hours since first run is formatted as 1.5 days.
                string text = string.Format(
                    "From {0} to {1}. Days since install: {2:0.0} "+
                    "U: {3} "+
                    "D: {4}",
                    fromValue, toValue, timeSinceFirstRun.TotalDays,
                    UserIdentifiers.GetUserId(),
                    UserIdentifiers.GetDeviceId());

                Dependency.Resolve<IAnalyticsService>().SendEvent("Licensing", "License Changed", text);
            }

            // This runs whether or not a change was seen, so after a call that does not throw, the
            // stored value matches the configuration.
            setAppLicenseAction(toValue);
        }

        Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            if (message.State!=ApplicationLifeCycleState.Launching &&
                message.State!=ApplicationLifeCycleState.Resuming)
            {
                return Task.CompletedTask;
            }

            // Errors are logged and swallowed, so the returned task never faults; the logging call
            // is guarded as well.
            try
            {
                DetectDeploymentConfigurationChange();
            }
            catch (Exception ex)
            {
                try { Dependency.Resolve<ILog>().Error("Error raised in AppLicensingService.ReceiveMessageAsync(ApplicationLifeCycleMessage), during call to DetectDeploymentConfigurationChange.", ex); }
                catch { }
            }

            return Task.CompletedTask;
        }
    }
}
