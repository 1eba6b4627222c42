/*
 * Shows Android views full screen through IFullScreenView and tracks each shown view with its
 * FullScreenController. Showing a view saves the window's immersive state, turns immersive mode on
 * and hides the system tray unless the setting keeps it visible. Every close path ends in
 * CloseView, which restores immersive mode, removes the view, raises the controller's closed
 * action when allowed, and raises Dismissed. The views dictionary is shared by all paths. A view
 * missing from it makes the dismiss and top-view checks throw.
 */
namespace Lanrabex.Browser.Services.Implementation
{
    using Android.Views;
    using Calcium;
    using Calcium.Logging;
    using Lanrabex.Browser.Controls;
    using Lanrabex.Browser.Services;
    using Lanrabex.UI;
    using System;
    using System.Collections.Generic;

    public class ViewService : IViewService
    {
        /// <summary>
        /// Holds only the immersive state recorded by the most recent ShowFullScreen. It is reset
        /// to false after each restore.
        /// </summary>
        private bool immersiveModeWasOn;
        public event EventHandler<FullScreenViewDismissedEventArgs> Dismissed;
        /// <summary>
        /// Maps each shown view to its controller. The top-view checks rely on every child of
        /// IFullScreenView having an entry.
        /// </summary>
        private readonly Dictionary<View, FullScreenController> views = new Dictionary<View, FullScreenController>();

        internal ViewService()
        {
        }

        object IViewService.ShowFullScreen(object view, FullScreenController controller)
        {
            var androidView = AssertArg.IsNotNullAndOfType<View>(view, nameof(view));
            // Showing the same view twice is rejected before any window state changes.
            if (views.ContainsKey(androidView))
            {
                throw new ArgumentException("Already contains view " + view);
            }

            var activity = Dependency.Resolve<Android.App.Activity>();
            immersiveModeWasOn = activity.Window.IsImmersiveModeOn();
            if (!AppSettings.Instance.SystemTrayAlwaysVisible)
            {
                activity.Window.SetSystemTrayVisibility(false);
            }
            activity.Window.SetImmersiveMode(true);
            Dependency.Resolve<IFullScreenView>().Show(androidView);
            views[androidView] = controller;
            // A controller asking to close reaches HandleCloseRequested, which finds its view by
            // value.
            controller.CloseRequested += HandleCloseRequested;
            // Returns null, unlike the dialog service, which returns a Guid.
            return null;
        }

        private void HandleCloseRequested(object sender, EventArgs eventArgs)
        {
            FullScreenController controller = (FullScreenController)sender;
            // CloseView removes the entry during this enumeration. The immediate return keeps the
            // enumerator from moving on after the dictionary has changed, which would throw.
            foreach (var item in views)
            {
                if (item.Value == controller)
                {
                    controller.CloseRequested -= HandleCloseRequested;
                    // Passing false means a close requested by the controller never runs its
                    // UponClosedAction.
                    CloseView(item.Key, controller, false);
                    return;
                }
            }
        }

        private void RestoreImmersiveMode()
        {
            var activity = Dependency.Resolve<Android.App.Activity>();
            // The tray is hidden again, not restored, unless the setting keeps it visible.
            if (!AppSettings.Instance.SystemTrayAlwaysVisible)
            {
                activity.Window.SetSystemTrayVisibility(false);
            }
            activity.Window.SetImmersiveMode(immersiveModeWasOn);
            immersiveModeWasOn = false;
        }

        public void Dismiss(object view)
        {
            var androidView = AssertArg.IsNotNullAndOfType<View>(view, nameof(view));
            // The view is dismissed before the lookup, so a view that is not tracked is still
            // removed from the full-screen host before the exception.
            Dependency.Resolve<IFullScreenView>().Dismiss(androidView);
            FullScreenController controller;
            if (!views.TryGetValue(androidView, out controller))
            {
                throw new Exception("View is not in view dictionary. " + androidView);
            }

            views.Remove(androidView);
            // CloseView removes the entry and dismisses the view again. The second Remove just
            // returns false.
            CloseView(androidView, controller);
        }

        /// <summary>
        /// Any exception, including one thrown by UponClosedAction or a Dismissed handler, is
        /// logged and reported as false.
        /// </summary>
        public bool TryDismiss(object view)
        {
            try
            {
                Dismiss(view);
            }
            catch (Exception ex)
            {
                Dependency.Resolve<ILog>().Debug("Unable to close view.", ex);
                return false;
            }
            return true;
        }

        protected virtual void OnDismissed(FullScreenViewDismissedEventArgs e)
        {
            Dismissed?.Invoke(this, e);
        }

        bool IViewService.DismissTopViewIfNonModal()
        {
            IFullScreenView fullScreenView = Dependency.Resolve<IFullScreenView>();
            int viewCount = fullScreenView.ViewCount;
            if (viewCount < 1)
            {
                return false;
            }

            // The last child is the top view. For example, with 3 children, index 2 is checked.
            View view = fullScreenView.GetChildAt(viewCount - 1);
            FullScreenController controller;
            if (!views.TryGetValue(view, out controller))
            {
                throw new Exception("View is not in view dictionary. " + view);
            }

            // A modal top view is left open and the caller gets false.
            if (controller.Mode == FullScreenMode.Modal)
            {
                return false;
            }
            CloseView(view, controller);
            return true;
        }

        public bool HasNonModalTopView
        {
            get
            {
                IFullScreenView fullScreenView = Dependency.Resolve<IFullScreenView>();
                int viewCount = fullScreenView.ViewCount;
                if (viewCount < 1)
                {
                    return false;
                }

                View view = fullScreenView.GetChildAt(viewCount - 1);
                FullScreenController controller;
                if (!views.TryGetValue(view, out controller))
                {
                    throw new Exception("View is not in view dictionary. " + view);
                }

                return controller.Mode != FullScreenMode.Modal;
            }
        }

        /// <summary>
        /// Immersive mode is restored before the view is removed, so handlers of Dismissed see the
        /// window in its restored state.
        /// </summary>
        private void CloseView(View view, FullScreenController controller, bool shouldCallClosedAction = true)
        {
            RestoreImmersiveMode();
            views.Remove(view);
            Dependency.Resolve<IFullScreenView>().Dismiss(view);
            if (shouldCallClosedAction && controller.ShouldCallClosedAction)
            {
                controller.UponClosedAction?.Invoke();
            }
            OnDismissed(new FullScreenViewDismissedEventArgs(view));
        }
    }
}
