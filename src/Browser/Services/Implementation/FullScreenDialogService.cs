/*
 * Shows one full-screen dialog at a time and tears it down when it closes or is replaced by a
 * dialog for the same view. ShowFullScreen resolves a fresh IFullScreenDialog, attaches the view
 * and controller, subscribes to Dismissed and shows it. HandleFullScreenViewDismissed runs the
 * controller's UponClosedAction, then DetachFullScreenDialog clears the dialog's references and
 * the dialog is disposed. The currentView field is shared by both paths and is cleared before a
 * new dialog is set.
 */
namespace Lanrabex.Browser.Services.Implementation
{
    using Calcium;
    using Calcium.Logging;
    using Lanrabex.Browser.Controls;
    using System;

    internal class FullScreenDialogService
    {
        private IFullScreenDialog currentView;

        public object ShowFullScreen(object view, FullScreenController controller)
        {
            AssertArg.IsNotNull(view, nameof(view));
            // currentView is cleared before the old dialog is handled, so a Dismissed event raised
            // during teardown does not match it.
            var oldDialog = currentView;
            currentView = null;
            // The old dialog is torn down here only when it holds the same view object. Otherwise
            // only the field is dropped and the old dialog keeps its subscription.
            if (oldDialog != null && oldDialog.ViewObject == view)
            {
                // Unsubscribing before Dismiss keeps the handler, and so UponClosedAction, from
                // running when a dialog is replaced.
                oldDialog.Dismissed -= HandleFullScreenViewDismissed;
                oldDialog.Dismiss();
                DetachFullScreenDialog(oldDialog);
                oldDialog.DisposeDialog();
            }

            currentView = Dependency.Resolve<IFullScreenDialog>();
            currentView.ViewObject = view;
            currentView.Controller = controller;
            currentView.Dismissed += HandleFullScreenViewDismissed;
            currentView.Show();
            // The returned Guid is created for each call and is not kept by this class.
            return Guid.NewGuid();
        }

        private void DetachFullScreenDialog(IFullScreenDialog dialog)
        {
            dialog.Dismissed -= HandleFullScreenViewDismissed;
            dialog.ViewObject = null;
            dialog.Controller = null;
        }

        /// <summary>
        /// Clears currentView only when the closing dialog is the current one, so a dismissal of an
        /// older dialog does not drop a newer one.
        /// </summary>
        private void HandleFullScreenViewDismissed(object sender, EventArgs eventArgs)
        {
            IFullScreenDialog dialog = (IFullScreenDialog)sender;
            if (currentView == dialog)
            {
                currentView = null;
            }

            if (dialog == null)
            {
                return;
            }

            try
            {
                // A failure in the closing callback is logged at debug level and does not stop the
                // detach and dispose steps below.
                dialog?.Controller?.UponClosedAction?.Invoke();
            }
            catch (Exception ex)
            {
                Dependency.Resolve<ILog>().Debug("Unable to invoke UponClosedAction.", ex);
            }

            DetachFullScreenDialog(dialog);
            try
            {
                // A dialog already disposed elsewhere is ignored here.
                dialog.DisposeDialog();
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
