/*
 * Watches the accelerometer when orientation is locked or shake to refresh is on. It shows the
 * screen orientation lock indicator when the recorded device orientation changes.
 * RefreshAccelorometerMonitoringState decides whether to stop monitoring, start it, or also attach
 * the reading handler. The handler accepts at most one reading per 500 ms and handles one at a
 * time, doing the orientation work on the UI thread through BeginInvoke. A busy flag, set under a
 * lock, is cleared in a finally block or on the path that skips the work.
 */
using System;
using Calcium.Device.Sensors;
using Microsoft.Phone.Controls;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        private class SensorsInternal
        {
            private readonly MainActivity mainActivity;
            /// <summary>
            /// True from when a reading is accepted until its UI work finishes, so overlapping
            /// readings are dropped.
            /// </summary>
            private bool handlingAccelorometerChange;
            /// <summary>
            /// Orientation inferred from the last handled reading; null until the first one.
            /// </summary>
            private Lanrabex.UI.ScreenOrientation? lastPageOrientation;
            private bool disableAccelerometerDueToApplicationState;
            private IAccelerometer accelerometer;
            private bool readingMonitoringEventAttached;
            private readonly object accelerometerProcessLock = new object();
            private DateTime accelerometerReadingObservedAt = DateTime.UtcNow;

            internal SensorsInternal(MainActivity mainActivity)
            {
                this.mainActivity = mainActivity;
            }

            internal void RefreshAccelorometerMonitoringState()
            {
                var viewModel = this.mainActivity.ViewModel;
                if (viewModel == null)
                {
                    return;
                }

                var shakeToRefresh = viewModel.ShakeToRefresh;
                var orientationLocked = viewModel.SupportedPageOrientation != SupportedPageOrientation.PortraitOrLandscape;

                // Monitoring stops when disabled by application state, or when orientation is free
                // and shake to refresh is off.
                if (this.disableAccelerometerDueToApplicationState || !orientationLocked && !shakeToRefresh)
                {
                    this.StopMonitoring();
                    return;
                }

                // The accelerometer is resolved once; a new instance starts with no handler
                // attached.
                if (this.accelerometer == null)
                {
                    this.accelerometer = Calcium.Dependency.Resolve<IAccelerometer>();
                    this.readingMonitoringEventAttached = false;
                }

                // The reading handler is needed only for a locked orientation. With only shake to
                // refresh on, monitoring starts without it.
                if (orientationLocked && !this.readingMonitoringEventAttached)
                {
                    // Removing the handler before adding it keeps a single subscription.
                    this.accelerometer.ReadingChanged -= this.HandleAccelerometerReadingChanged;
                    this.accelerometer.ReadingChanged += this.HandleAccelerometerReadingChanged;
                    this.readingMonitoringEventAttached = true;
                }

                this.accelerometer.StartMonitoring();
            }

            private void HandleAccelerometerReadingChanged(object sender, AccelerometerReadingChangedEventArgs e)
            {
                // A quick check before taking the lock; the check inside the lock is the one that
                // decides.
                if (this.handlingAccelorometerChange)
                {
                    return;
                }

                var now = DateTime.UtcNow;
                // Readings within 500 ms of the last accepted one are dropped. The timestamp is
                // updated before the busy check, so a reading dropped as busy still restarts the
                // window.
                if (now - this.accelerometerReadingObservedAt < TimeSpan.FromMilliseconds(500))
                {
                    return;
                }

                this.accelerometerReadingObservedAt = now;

                lock (this.accelerometerProcessLock)
                {
                    if (this.handlingAccelorometerChange)
                    {
                        return;
                    }

                    this.handlingAccelorometerChange = true;
                }

                // Readings are interpreted only when the LockOrientation setting is on; otherwise
                // the busy flag is released at once.
                if (AppSettings.Instance.LockOrientation)
                {
                    this.mainActivity.BeginInvoke(() =>
                    {
                        try
                        {
                            if (this.lastPageOrientation != Lanrabex.UI.ScreenOrientation.Portrait)
                            {
                                var acceleration = e.Reading.RawAcceleration;
                                var y = acceleration.Y;

                                // Not yet portrait: a y value above 0.7 or below -0.7 records
                                // portrait and shows the indicator. For example, 0.9 records
                                // portrait and 0.3 records landscape. The indicator therefore
                                // appears only when the recorded orientation changes.
                                if (y > 0.7 || y < -0.7)
                                {
                                    this.lastPageOrientation = Lanrabex.UI.ScreenOrientation.Portrait;

                                    if (MainActivity.MainViewModel.OrientationIndicatorEnabled)
                                    {
                                        this.mainActivity.screenOrientationLock.Show();
                                    }
                                }
                                else
                                {
                                    this.lastPageOrientation = Lanrabex.UI.ScreenOrientation.Landscape;
                                }
                            }
                            else
                            {
                                // From portrait: an x value above 0.7 or below -0.7 records
                                // landscape and shows the indicator; anything else keeps portrait.
                                var acceleration = e.Reading.RawAcceleration;
                                var x = acceleration.X;

                                if (x > 0.7 || x < -0.7)
                                {
                                    this.lastPageOrientation = Lanrabex.UI.ScreenOrientation.Landscape;

                                    if (MainActivity.MainViewModel.OrientationIndicatorEnabled)
                                    {
                                        this.mainActivity.screenOrientationLock.Show();
                                    }
                                }
                                else
                                {
                                    this.lastPageOrientation = Lanrabex.UI.ScreenOrientation.Portrait;
                                }
                            }
                        }
                        finally
                        {
                            // Released in finally, so an exception in the UI work cannot leave
                            // later readings blocked.
                            lock (this.accelerometerProcessLock)
                            {
                                this.handlingAccelorometerChange = false;
                            }
                        }
                    });

                    return;
                }

                lock (this.accelerometerProcessLock)
                {
                    this.handlingAccelorometerChange = false;
                }
            }

            private void StopMonitoring()
            {
                // There is nothing to stop if the accelerometer was never resolved.
                if (this.accelerometer == null)
                {
                    return;
                }

                this.accelerometer.ReadingChanged -= this.HandleAccelerometerReadingChanged;
                this.readingMonitoringEventAttached = false;
                this.accelerometer.StopMonitoring();
            }
        }
    }
}
