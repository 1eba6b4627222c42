using System;
using Android.App;
using Calcium;
using Lanrabex.Browser.Controls;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Shows a view full screen through the view service and asks for it to be closed; the view
	/// service runs UponClosedAction once the view is gone, unless ShouldCallClosedAction is false.
	/// </summary>
	public class FullScreenController
	{
		readonly object view;

		public FullScreenController(object view, Activity activity, FullScreenMode mode, Action<object> closedAction)
		{
			this.view = view;
			Activity = activity;
			Mode = mode;
			UponClosedAction = () => closedAction?.Invoke(view);
		}

		public Activity Activity { get; }

		public FullScreenMode Mode { get; }

		public Action UponClosedAction { get; }

		public bool ShouldCallClosedAction { get; set; } = true;

		public event EventHandler CloseRequested;

		public void Show() => Dependency.Resolve<IViewService>().ShowFullScreen(view, this);

		public void Close() => CloseRequested?.Invoke(this, EventArgs.Empty);
	}
}
