/*
 * Publishes a PeriodicSignal through the messenger on a thread-pool timer, and each signal carries
 * the time since the previous dispatch. Once initialized, the service subscribes to its messages:
 * a Launched or Resumed lifecycle message starts the timer, and a Suspended or Deactivated one
 * stops it. A tick that finds no InUseMessage for over sixty seconds marks the user inactive and
 * stops the timer, though that tick still dispatches. The next InUseMessage restarts the timer.
 */
using Calcium.Messaging;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services.Implementation
{
    internal class PeriodicSignallingService
    : Lanrabex.ServiceModel.ServiceBase, IPeriodicSignallingService,
    IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>,
    IMessageSubscriber<Calcium.SettingsModel.SettingChangeEventArgs>,
    IMessageSubscriber<InUseMessage>
    {
        /// <summary>
        /// Picked once per process as a whole number of minutes from 5 to 9, since the upper bound
        /// of Random.Next is exclusive.
        /// </summary>
        private static readonly TimeSpan defaultPeriod = TimeSpan.FromMinutes(new Random().Next(5, 10));
        private static readonly TimeSpan timeOut = TimeSpan.FromSeconds(60);

        private bool userInactive, initialized;
        private DateTime lastUsed = DateTime.Now;

        /// <summary>
        /// Delay before the first tick, 45 to 59 whole seconds, chosen per instance and reused on
        /// every restart.
        /// </summary>
        private readonly TimeSpan timerDueTimeSpan = TimeSpan.FromSeconds(new Random().Next(45, 60));

        public TimeSpan DispatchPeriod { get; set; } = defaultPeriod;

        public PeriodicSignallingService()
        {
            // Subscribing waits for the Initialized event, so no lifecycle or in-use messages
            // arrive before then.
            Initialized += HandleInitialized;
        }

        private void HandleInitialized(object sender, EventArgs args)
        {
            Messenger.Subscribe(this);
            initialized = true;
        }

        private volatile bool dispatching;

        /// <summary>
        /// MinValue makes the first signal's elapsed period span from year one to now, a very large
        /// TimeSpan.
        /// </summary>
        private DateTime lastDispatched = DateTime.MinValue;

        private async Task DispatchAsync()
        {
            try
            {
                // Skips a tick that arrives while an earlier publish is still being awaited, so
                // signals don't overlap.
                if (this.dispatching)
                {
                    return;
                }
                this.dispatching = true;

                // Example: a previous dispatch at 10:00:00 and this one at 10:07:00 publish a
                // period of seven minutes.
                TimeSpan periodSinceLastDispatch = DateTime.Now - lastDispatched;
                lastDispatched = DateTime.Now;

                await Messenger.PublishAsync(new PeriodicSignal(periodSinceLastDispatch));
            }
            finally
            {
                this.dispatching = false;
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. It is async void, so both parts catch their
        /// exceptions here instead of letting them escape.
        /// </summary>
        private async void HandleTick(object sender)
        {
            try
            {
                // Example: a last InUseMessage at 10:00:00 and a tick at 10:01:05 give 65 s, which
                // is over the 60 s timeout, so the timer stops.
                if (DateTime.Now - lastUsed > timeOut)
                {
                    this.userInactive = true;
                    StopTimer();

                    Log.Debug("PeriodSignallingService: user is inactive. Stopping timer.");
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Unable to stop timer in PeriodicSignallingService.", ex);
                return;
            }

            try
            {
                await DispatchAsync();
            }
            catch (Exception ex)
            {
                Log.Info("Exception raised dispatching periodic signal.", ex);
                return;
            }
        }

        private System.Threading.Timer timer;

        private void StartTimer()
        {
            // Disposing any existing timer first clears the field. Repeated Launched or Resumed
            // messages therefore replace the timer instead of adding a second one.
            StopTimer();

            // A zero or negative DispatchPeriod leaves no timer running.
            if (this.DispatchPeriod > TimeSpan.Zero && this.timer == null)
            {
                this.timer = new System.Threading.Timer(HandleTick, null, timerDueTimeSpan, DispatchPeriod);
            }
        }

        private void StopTimer()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        Task IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>.ReceiveMessageAsync(Calcium.ApplicationModel.ApplicationLifeCycleMessage message)
        {
            switch (message.State)
            {
                case Calcium.ApplicationModel.ApplicationLifeCycleState.Launched:
                    StartTimer();
                    break;
                case Calcium.ApplicationModel.ApplicationLifeCycleState.Suspended:
                    StopTimer();
                    break;
                case Calcium.ApplicationModel.ApplicationLifeCycleState.Deactivated:
                    StopTimer();
                    break;               
                case Calcium.ApplicationModel.ApplicationLifeCycleState.Resumed:
                    StartTimer();
                    break;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Setting changes are received and ignored.
        /// </summary>
        Task IMessageSubscriber<Calcium.SettingsModel.SettingChangeEventArgs>.ReceiveMessageAsync(Calcium.SettingsModel.SettingChangeEventArgs message)
        {
            return Task.CompletedTask;
        }

        Task IMessageSubscriber<InUseMessage>.ReceiveMessageAsync(InUseMessage message)
        {
            // Every message refreshes the activity time that HandleTick compares against the
            // timeout.
            lastUsed = DateTime.Now;

            // Only a stop caused by inactivity restarts here, and the restarted timer waits its
            // due time again before its first tick.
            if (userInactive)
            {
                userInactive = false;
                StartTimer();
            }
            return Task.CompletedTask;
        }
    }
}
