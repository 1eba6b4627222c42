// Stands in for the Calcium navigation model: routes registered by path, the navigation service that follows
// them, and the navigation notifications a page's view model receives from its view.
using System;
using System.Collections.Generic;
using System.Linq;
using Calcium.ApplicationModel;
using Calcium.Services;

namespace Calcium.Navigation
{
	public enum NavigationType { New, Back, Forward, Refresh, Activation }

	public class NavigatedArgs : EventArgs
	{
		public NavigatedArgs(object content, Uri uri, NavigationType navigationType, bool isNavigationInitiator)
		{
			Content = content;
			Uri = uri;
			NavigationType = navigationType;
			IsNavigationInitiator = isNavigationInitiator;
		}

		public object Content { get; }
		public Uri Uri { get; }
		public NavigationType NavigationType { get; }
		public bool IsNavigationInitiator { get; }
	}

	public class NavigatingArgs : EventArgs
	{
		public NavigatingArgs(Uri uri, NavigationType navigationType, bool isCancelable, bool isNavigationInitiator)
		{
			Uri = uri;
			NavigationType = navigationType;
			IsCancelable = isCancelable;
			IsNavigationInitiator = isNavigationInitiator;
		}

		public Uri Uri { get; }
		public NavigationType NavigationType { get; }
		public bool IsCancelable { get; }
		public bool IsNavigationInitiator { get; }
		public bool Cancel { get; set; }
	}

	public class NavigatingFromEventArgs : EventArgs
	{
		public NavigatingFromEventArgs(NavigatingArgs args) => Args = args;
		public NavigatingArgs Args { get; }
		public bool Cancel { get => Args.Cancel; set => Args.Cancel = value; }
	}

	/// <summary>Implemented by a view model whose view tells it when it is shown and left.</summary>
	public interface INavigationAware
	{
		void HandleNavigatedTo(NavigatedArgs e);
		void HandleNavigatingFrom(NavigatingArgs e);
	}

	public interface IRoutingService
	{
		void RegisterPath(string path, Action<object> navigationAction);
		/// <summary>Runs the action registered for the path, or for its longest registered prefix.</summary>
		void Navigate(string path, object navigationArgument = null);
	}

	public class RoutingService : IRoutingService
	{
		readonly Dictionary<string, Action<object>> routes = new Dictionary<string, Action<object>>(StringComparer.OrdinalIgnoreCase);

		public void RegisterPath(string path, Action<object> navigationAction)
		{
			lock (routes)
				routes[path] = navigationAction ?? throw new ArgumentNullException(nameof(navigationAction));
		}

		public void Navigate(string path, object navigationArgument = null)
		{
			Action<object> action;
			lock (routes)
			{
				if (!routes.TryGetValue(path, out action))
					action = routes.Where(r => path.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase))
						.OrderByDescending(r => r.Key.Length).Select(r => r.Value).FirstOrDefault();
			}
			if (action == null)
				throw new KeyNotFoundException("No route is registered for " + path);
			action(navigationArgument);
		}
	}

	/// <summary>
	/// Navigates through the routing service and keeps the argument for the page that opens. Going
	/// back finishes the activity on top.
	/// </summary>
	public class NavigationService : INavigationService
	{
		readonly Stack<string> history = new Stack<string>();

		public object NavigationArgument { get; private set; }

		public bool CanGoBack
		{
			get { lock (history) return history.Count > 0; }
		}

		public void Navigate(string relativeUrl, object navigationArgument = null)
		{
			NavigationArgument = navigationArgument;
			lock (history)
				history.Push(relativeUrl);
			Dependency.Resolve<IRoutingService>().Navigate(relativeUrl, navigationArgument);
		}

		public void GoBack()
		{
			lock (history)
			{
				if (history.Count == 0)
					return;
				history.Pop();
			}
			Dependency.Resolve<Android.App.Activity>().Finish();
		}
	}

	/// <summary>
	/// Watches navigation for the framework; started by the app's bootstrapper once its container is filled. It then
	/// announces the app Initialized, and follows Android's activities: Start when the app comes to the foreground (its
	/// first activity starts), Stop when it leaves it (its last started activity stops).
	/// </summary>
	public class NavigationMonitor : Java.Lang.Object, Android.App.Application.IActivityLifecycleCallbacks
	{
		readonly HashSet<Android.App.Activity> started = new HashSet<Android.App.Activity>();

		public void Initialize()
		{
			((Android.App.Application)Android.App.Application.Context).RegisterActivityLifecycleCallbacks(this);
			Publish(ApplicationLifeCycleState.Initialized);
		}

		void Publish(ApplicationLifeCycleState state) => Dependency.Resolve<IMessenger>().PublishAsync(new ApplicationLifeCycleMessage(this, state));
		public void OnActivityStarted(Android.App.Activity activity) { if (started.Add(activity) && started.Count == 1) Publish(ApplicationLifeCycleState.Start); }
		public void OnActivityStopped(Android.App.Activity activity) { if (started.Remove(activity) && started.Count == 0) Publish(ApplicationLifeCycleState.Stop); }
		public void OnActivityCreated(Android.App.Activity activity, Android.OS.Bundle savedInstanceState) { }
		public void OnActivityResumed(Android.App.Activity activity) { }
		public void OnActivityPaused(Android.App.Activity activity) { }
		public void OnActivitySaveInstanceState(Android.App.Activity activity, Android.OS.Bundle outState) { }
		public void OnActivityDestroyed(Android.App.Activity activity) { }
	}
}

namespace Calcium.Services
{
	public interface INavigationService
	{
		object NavigationArgument { get; }
		bool CanGoBack { get; }
		void Navigate(string relativeUrl, object navigationArgument = null);
		void GoBack();
	}
}
