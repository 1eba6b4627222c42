// Stands in for Calcium's application life cycle and activity result messages.
using Calcium.Messaging;

namespace Calcium.ApplicationModel
{
	public enum ApplicationLifeCycleState
	{
		Initialized, Launching, Launched, ApplicationStarted, Start, Activating, ActivatingFromBackground, Activated,
		InForeground, EnteredForeground, StartedOrResumed, Resuming, Resumed, Paused, Deactivated, Suspending, Suspended,
		Stop, Closing, Closed, Exiting, Terminating, WillBeUnloaded
	}

	/// <summary>Published when the app changes state: by the framework's NavigationMonitor (Initialized, Start, Stop) and the app's life cycle monitor.</summary>
	public class ApplicationLifeCycleMessage : MessageBase<ApplicationLifeCycleState>
	{
		public ApplicationLifeCycleMessage(object sender, ApplicationLifeCycleState state) : base(sender, state) { }

		public ApplicationLifeCycleState State => Payload;

		/// <summary>True when the app returns too long after it was left to resume where it was.</summary>
		public bool FastResumeExpired { get; set; }
	}

	/// <summary>Carries an activity's OnActivityResult arguments to subscribers.</summary>
	public class ActivityResultMessage
	{
		public ActivityResultMessage(int requestCode, Android.App.Result resultCode, Android.Content.Intent intent)
		{
			RequestCode = requestCode;
			ResultCode = resultCode;
			Intent = intent;
		}

		public int RequestCode { get; }
		public Android.App.Result ResultCode { get; }
		public Android.Content.Intent Intent { get; }
	}
}
