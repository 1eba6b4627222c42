/*
 * Saves state as the app leaves. PerformPreExit persists state, sets the exited-correctly flag,
 * publishes a save request and removes the deactivation time. It then ends and dispatches the
 * analytics session.
 */
using Calcium;
using Calcium.Services;
using Calcium.StatePreservation;
using Lanrabex.Analytics;
using System;

namespace Lanrabex.Browser.Views
{
	partial class MainViewModel
	{
		public void PerformPreExit()
		{
			PersistStateSafely();
			SafeExecutor.ExecuteSafely(() => { Lanrabex.Browser.AppSettings.Instance.LastSessionExitedCorrectlyFlag = true; });
			SendSaveStateMessageSafely();
			RemoveDeactivationTimeSetting();
			// Application termination
			try
			{
				var analyticsService = Calcium.Dependency.Resolve<IAnalyticsService>();
				analyticsService.EndSession();
				// Dispatching isn't performed in EndSession (because we don't want it unless the app is going)
				analyticsService.Dispatch();
			}
			catch (Exception)
			{
			}
		}

		private void SendSaveStateMessageSafely()
		{
			SafeExecutor.ExecuteSafely(() =>
			{
				// The request carries the default ApplicationStateTypes value.
				Dependency.Resolve<IMessenger>().PublishAsync(new SaveStateRequest(default(ApplicationStateTypes)), true);
			});
		}

		/// <summary>
		/// Called on deactivation, on close and before exit.
		/// </summary>
		private void RemoveDeactivationTimeSetting()
		{
			this.RemoveSettingValue(DeactivationTimeKey);
		}

		private void RemoveSettingValue(string key)
		{
			var settingsService = Calcium.Dependency.Resolve<ISettingsService>();
			settingsService.RemoveSetting(key);
		}
	}
}
