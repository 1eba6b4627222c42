using System;
using System.Threading.Tasks;
using GoogleAnalytics.Core;
using Calcium;
using GoogleAnalytics;
using Calcium.Services;
using Newtonsoft.Json;
using Calcium.ApplicationModel;
using Calcium.SettingsModel;
using Lanrabex.ServiceModel;

namespace Lanrabex.Analytics
{
	class AnalyticsService : ServiceBase,
		Calcium.Messaging.IMessageSubscriber<Calcium.SettingsModel.SettingChangeEventArgs>,
		Calcium.Messaging.IMessageSubscriber<Calcium.ApplicationModel.ApplicationLifeCycleMessage>,
		IAnalyticsService
    {
		/// <summary>
		/// Set once by InvokeIfRequired and never cleared; volatile because retries run off the
		/// calling thread.
		/// </summary>
		volatile bool delayExpired = false;
		/// <summary>
		/// Cleared on Deactivated and set again on Activated, Resuming or Terminating; every Send
		/// and Set call returns early while it is false.
		/// </summary>
		volatile bool sendAnalytics = true;
		/// <summary>
		/// Despite the suffix, this is a TimeSpan of 6 seconds measured from createdAt.
		/// </summary>
		TimeSpan initialDispatchDelayMS = TimeSpan.FromSeconds(6);
		/// <summary>
		/// Start of both the dispatch delay and the lifespan timing sent by EndSession.
		/// </summary>
		DateTime createdAt = DateTime.UtcNow;

		public AnalyticsService()
		{
			// Subscribes to settings changes and lifecycle messages for the life of the service.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		Tracker GetTracker()
		{
			return EasyTracker.GetTracker();
		}

		public void SendEvent(string category, string action, string label, int value)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SendEvent(category, action, label, value);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}


		public void SendView(string screenName)
		{
			if (!sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SendView(screenName);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}


		public void SendTime(TimeSpan timeSpan, string category, string variable, string label)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SendTiming(timeSpan, category, variable, label);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}


		public void SendException(string description, bool fatal = false)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SendException(description, fatal);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}

		public void SendSocial(string network, string action, string target)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SendSocial(network, action, target);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}

		public void SetStartSession(bool value)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SetStartSession(value);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}

		public void EndSession()
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					var tracker = GetTracker();
					tracker.SetEndSession(true);

					// Reports how long this service instance has existed, not how long the session
					// lasted.
					tracker.SendTiming(DateTime.UtcNow - this.createdAt, "app", "EndSession Lifespan", null);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}

			});
		}

		public void SetCustomDimension(int index, string value)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SetCustomDimension(index, value);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}

		public void SetCustomMetric(int index, int value)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					this.GetTracker().SetCustomMetric(index, value);
				}
				catch (Exception ex)
				{
					//Do not call Log.Warn here to prevent stack overflow
					// This might not be reported if it is at the very beginning of an app, before logging is configured and ready.
				}
			});
		}

		public void SendTransaction(string transactionId, string sku,
									long totalCostInMicros, string currencyCode = null)
		{
			if (!this.sendAnalytics)
				return;

			InvokeIfRequired(() =>
			{
				try
				{
					// The whole purchase is recorded as a single item of quantity one, priced at
					// the full total.
					var tx = new Transaction(transactionId, totalCostInMicros)
					{
						CurrencyCode = currencyCode
					};

					var item = new TransactionItem()
					{
						SKU = sku,
						PriceInMicros = totalCostInMicros,
						Quantity = 1
					};

					item.PriceInMicros = totalCostInMicros;
					tx.Items.Add(item);

					this.GetTracker().SendTransaction(tx);
				}
				catch (Exception ex)
				{
					Log.Warn("Unable to send view.", ex);
				}
			});
		}

		/// <summary>
		/// Runs synchronously on the caller's thread and skips the startup delay; the returned task
		/// is always already complete.
		/// </summary>
		public Task Dispatch()
		{
			if (!this.sendAnalytics)
				return Task.CompletedTask;

			try
			{
				EasyTracker.Current.Dispatch();
			}
			catch (Exception ex)
			{
				Log.Warn("Unable to send view.", ex);
			}

			return Task.CompletedTask;
		}

		void InvokeIfRequired(Action action)
		{
			// After the delay has expired, actions run synchronously on the UI context and are
			// never deferred again.
			if(this.delayExpired)
			{
				UISynchronizationContext.Send(action);

				return;
			}

			// The delay check runs only on the deferred path; once the 6 seconds since
			// construction have passed, the next retry (every 3.1 seconds) switches to sending on
			// the UI thread directly.
			this.delayExpired = DateTime.UtcNow - this.createdAt > this.initialDispatchDelayMS;

			// Calls made before the delay expires re-enter this method after 3100 ms, so an early
			// call may wait up to two or three retries before it runs.
			SafeExecutor.BeginSafeInvoke(() => this.InvokeIfRequired(action), 3100);
		}

		Task Calcium.Messaging.IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			// Only the analytics consent setting is tracked; other settings changes are ignored.
			if (message.SettingName != "UserAgreesToSendAnalytics")
				return Task.CompletedTask;

			// Track when the user changes this flag.
			string strSettingValue = (message.SettingValue?.ToString() ?? String.Empty);
			
			// Social and View only accept 250 max.
			if (strSettingValue.Length > 200)
				strSettingValue = strSettingValue.Substring(0, 200);

			// A null setting value is sent as an empty label; longer values are cut to 200
			// characters.
			this.SendEvent("SettingChanged", message.SettingName, strSettingValue, 0);

			return Task.CompletedTask;
		}

		Task Calcium.Messaging.IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			switch (message.State)
			{
				case ApplicationLifeCycleState.Activated:
					this.sendAnalytics = true;
					this.SetStartSession(true);
					this.SendEvent("App", "Activated", null, 0);
					break;
				// The closing event and end of session are queued before the flag is reset, so
				// they are only sent if sending was enabled.
				case ApplicationLifeCycleState.Terminating:
					this.SendEvent("App", "Closing", null, 0);
					this.EndSession();
					this.sendAnalytics = true;
					break;
				case ApplicationLifeCycleState.Deactivated:
					// The event is queued while sending is still enabled; clearing the flag
					// afterwards drops later calls until reactivation.
					this.SendEvent("App", "Deactivated", null, 0);
					this.sendAnalytics = false;
					break;
				case ApplicationLifeCycleState.Resuming:
					this.sendAnalytics = true;
					break;
				default:
					// Do nothing
					break;
			}

			return Task.CompletedTask;
		}
	}
}
