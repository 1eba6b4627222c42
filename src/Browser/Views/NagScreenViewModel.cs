/*
 * View model for the license nag screen, which counts down before its dismiss button is enabled.
 * On construction it asks INagLogic for the starting seconds and dismissibility, then starts a
 * one-second timer. Each tick is posted to the synchronization context, which lowers
 * SecondsRemaining, updates DismissText, and at zero makes the screen dismissible, stops the timer
 * and refreshes DismissCommand. Dismiss stops the timer and raises DismissRequested.
 */
using Calcium;
using Calcium.Concurrency;
using Calcium.InversionOfControl;
using Calcium.UIModel.Input;
using System;
using System.Threading;

namespace Lanrabex.Browser.Views
{
	public class NagScreenViewModel : CustomViewModel
	{
		private readonly INagLogic nagLogic;
		private readonly Timer dismissTimer;
		private DateTime? licenseNagFirstShownUtc;
		private bool dismissible;
		private int secondsRemaining;
		private string dismissText = AppResources.Dialog_Ok;

		public NagScreenViewModel(INagLogic nagLogic, DateTime? licenseNagFirstShownUtc)
		{
			this.nagLogic = AssertArg.IsNotNull(nagLogic, nameof(nagLogic));
			this.licenseNagFirstShownUtc = licenseNagFirstShownUtc;

			this.DismissCommand = new ActionCommand(Dismiss, CanDismiss);

			// A due time of -1 creates the timer stopped, so it cannot tick before Initialize has
			// set the starting values.
			dismissTimer = new Timer(OnTimerTick, null, -1, 1000);

			Initialize();
		}

		public event EventHandler<DismissRequestedEventArgs> DismissRequested;

		protected virtual void OnDismissRequested(DismissRequestedEventArgs e) => DismissRequested?.Invoke(this, e);

		public ActionCommand DismissCommand { get; }

		/// <summary>
		/// Drives DismissCommand's enabled state; Refresh must be called after dismissible changes.
		/// </summary>
		private bool CanDismiss(object arg) => dismissible;

		private void Dismiss(object arg)
		{
			if (!dismissible)
				return;

			this.dismissTimer.Change(-1,-1);
			this.OnDismissRequested(new DismissRequestedEventArgs());
		}

		private void Initialize()
        {
			var nagResult = nagLogic.GetNagResult(this.licenseNagFirstShownUtc);
			this.dismissible = nagResult.Dismissible;
			this.SecondsRemaining = nagResult.SecondsRemaining;
			DismissCommand.Refresh();
			// Due time 0 fires the first tick at once, so a start of 6 immediately shows Dialog_Ok
			// followed by "(5)".
			this.dismissTimer.Change(0, 1000);
		}

		public int SecondsRemaining
        {
			get => this.secondsRemaining;
			private set => Set(ref this.secondsRemaining, value);
		}

		private void OnTimerTick(object state)
        {
			// Timer callbacks run on a pool thread; posting moves the property changes onto the
			// synchronization context.
			Dependency.Resolve<ISynchronizationContext>()
				.Post(DoUpdate);
        }

		private void DoUpdate()
        {
			if(this.SecondsRemaining > 0)
            {
				this.SecondsRemaining--;
				this.DismissText = $"{AppResources.Dialog_Ok} ({this.SecondsRemaining})";
			}

			// Also handles a start of 0: the first tick only stops the timer and refreshes the
			// command.
			if (this.SecondsRemaining <= 0)
			{
				this.dismissible = true;
				dismissTimer.Change(-1, -1);
				this.DismissText = AppResources.Dialog_Ok;
				this.DismissCommand.Refresh();
			}
		}

		public string DismissText
		{
			get => this.dismissText;
			private set => this.Set(ref this.dismissText, value);
		}

		public class DismissRequestedEventArgs : EventArgs
		{}
	}
}
