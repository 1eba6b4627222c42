/*
 * Provides the app-level exit and restart actions by resolving the current Android activity from
 * the dependency container: exit finishes every activity in its task affinity, and restart hands
 * it to AppRestarter.
 */
namespace Lanrabex.Browser
{
	using Lanrabex.ApplicationModel;
	using Android.App;
	using Calcium;
	using Lanrabex.Browser.ApplicationModel;

	class BrowserApp : IApp
	{
		public void Exit()
		{
			var activity = Dependency.Resolve<Activity>();
			activity.FinishAffinity();
		}

		public void Restart()
		{
			var activity = Dependency.Resolve<Activity>();
			var restarter = new AppRestarter();
			restarter.Restart(activity);
		}

		public LaunchMode LaunchMode { get; private set; }
		public LaunchReason LaunchReason { get; private set; }
	}
}
