/*
 * Shows an evaluation reminder dialog at random intervals while the app is unlicensed.
 * Initialization starts a timer only when the app is unlicensed. Each tick is posted to the
 * synchronization context, where the next interval is chosen, the license is rechecked and the
 * dialog is shown. Lifecycle messages pause and resume the timer, and a licensed state stops it
 * and clears the first-shown time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Concurrency;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Views;
using Lanrabex.Licensing;
using Lanrabex.ServiceModel;
using Timer = System.Timers.Timer;

namespace Lanrabex.Browser.Licensing
{
	internal class NagScreenController : ServiceBase, INagScreenController, IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		private Timer timer;
		private volatile bool showingDialog;
		private readonly Random random = new Random((int) DateTime.UtcNow.Ticks);

		public NagScreenController()
		{
			Initialized += HandleInitialized;
		}

		private void ClearFirstShowUtc(EnterpriseSettings enterpriseSettings)
		{
			if (enterpriseSettings.LicenseNagFirstShownUtc.HasValue)
			{
				enterpriseSettings
					.LicenseNagFirstShownUtc = null;
			}
		}

		private void HandleInitialized(object sender, EventArgs eventArgs)
		{
			var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;
			if (enterpriseSettings.Licensed)
			{
				ClearFirstShowUtc(enterpriseSettings);
				return;
			}

			if (timer == null)
			{
				// Random.Next excludes its upper bound, so the first reminder comes after 30 to 59
				// seconds.
				var firstNag = TimeSpan.FromSeconds(random.Next(30, 60));
		
				timer = new Timer(firstNag.TotalMilliseconds);
				timer.Elapsed -= HandleTimerTick;
				timer.Elapsed += HandleTimerTick;
				timer.Start();
			}
		}

		private void HandleTimerTick(object sender, EventArgs e)
		{
			var synchronizationContext = Dependency.Resolve<ISynchronizationContext>();

			// Always show unless you're attached to the debugger.
			bool showDialog = true;
			if (DeploymentConfiguration.DebuggerIsOrWasAttached)
			{
				showDialog = false;
			}

			synchronizationContext.Post(
				async delegate
				{
					// Later ticks come 240000 to 419999 ms apart, about four to seven minutes.
					timer.Interval = random.Next(240000, 240000 + 180000);

					// A tick that arrives while a dialog is still open does nothing, so dialogs
					// don't stack.
					if (showingDialog)
					{
						return;
					}

					try
					{
						showingDialog = true;

						var enterpriseSettings = AppSettings.Instance.EnterpriseSettings;
						if (enterpriseSettings.Licensed)
						{
							// Becoming licensed stops the reminders: the timer is dropped, so
							// lifecycle messages no longer restart it.
							timer.Stop();
							timer = null;
							ClearFirstShowUtc(enterpriseSettings);
							return;
						}

						// Recorded once, on the first tick while unlicensed, and passed to the
						// view model.
						if (!enterpriseSettings.LicenseNagFirstShownUtc.HasValue)
						{
							enterpriseSettings.LicenseNagFirstShownUtc = DateTime.UtcNow;
						}

						// With a debugger attached, the first-shown time is still recorded but no
						// dialog appears.
						if (showDialog)
						{
							var view = Dependency.Resolve<INagScreenView>();

							var logic = new NagLogic();
							var viewModel = new NagScreenViewModel(logic, enterpriseSettings.LicenseNagFirstShownUtc);
							var title = AppResources.Dialogs_EvaluationVersion_Caption;
							var controller = new DialogController();
							EventHandler<NagScreenViewModel.DismissRequestedEventArgs> closeStoreHandler = null;
							// The handler removes itself, then closes the dialog with the view
							// model's arguments.
							closeStoreHandler =
								(a, args) =>
								{
									viewModel.DismissRequested -= closeStoreHandler;
									controller.Close(args);
								};
							viewModel.DismissRequested += closeStoreHandler;

							view.DataContext = viewModel;
							await Dependency.Resolve<IDialogService>().ShowDialogAsync(view, title: title, controller: controller)
							                .ConfigureAwait(false);
						}
					}
					catch (Exception ex)
					{
						Log.Error("Exception raised when handling timer tick in NagScreenController.", ex);
					}
					finally
					{
						// Cleared however the dialog ends, so a later tick can show it again.
						showingDialog = false;
					}
				},
				nameof(HandleTimerTick));
		}

		private class NagDialogController : DialogController
		{
			internal NagDialogController()
			{
				Cancellable = false;
			}

			public Task CloseAsync()
			{
				return Task.CompletedTask;
			}
		}

		Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			try
			{
				if (message.State == ApplicationLifeCycleState.StartedOrResumed)
				{
					// timer is null when the app is licensed or not yet initialized, so these
					// calls may do nothing.
					timer?.Start();
				}
				else if (message.State == ApplicationLifeCycleState.Resumed)
				{
					timer?.Start();
				}
				else if (message.State == ApplicationLifeCycleState.Paused)
				{
					timer?.Stop();
				}
			}
			catch (Exception ex)
			{
				Log.Warn("NagController: Exception occurred during life cycle event. " + message.State, ex);
			}

			return Task.CompletedTask;
		}
	}
}
