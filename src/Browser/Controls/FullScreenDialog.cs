/*
 * Shows the view held in ViewObject inside an AlertDialog stretched to fill the screen. OnCreate
 * applies the full-screen style, OnCreateDialog wraps the view, and OnStart sizes the window again
 * once the dialog exists. Closing raises Dismissed until DisposeDialog marks the dialog disposed
 * and drops every handler. After that, dismiss callbacks return without raising the event or
 * calling the base.
 */
namespace Lanrabex.Browser.Controls
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Calcium;
    using Services;
    using System;
    using System.Reflection;
    using Lanrabex.Browser.Launcher;

    [Obfuscation(Exclude = true, Feature = "renaming")]
    class FullScreenDialog : DialogFragment, IFullScreenDialog
    {
        #region Fields

        AlertDialog alertDialog;
        bool disposed;

        #endregion Fields

        #region Properties
        
        public object ViewObject { get; set; }

        public FullScreenController Controller { get; set; }

        #endregion Properties

        #region Methods

        void IFullScreenDialog.Show()
        {
            var activity = Dependency.Resolve<Activity>();
            Show(activity.FragmentManager, "Full Screen Dialog");
        }

        public override void OnStart()
        {
            base.OnStart();
            // Dialog may be null, so the window is only resized when one exists.
            var dialog = this.Dialog;
            if (dialog != null)
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {    
            var activity = Dependency.Resolve<Activity>();

            // ViewObject must hold an Android View; any other non-null object makes this cast
            // throw.
            var view = (View)ViewObject;
            alertDialog = new AlertDialog.Builder(activity)
                .SetView(view)
                .Create();

            var lp = ViewGroup.LayoutParams.MatchParent;
            alertDialog.Window.SetLayout(lp, lp);

            return alertDialog;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // have to use this to allow dialog to go to edge of screen
            SetStyle(DialogFragmentStyle.Normal, Resource.Style.DialogFullScreenStyle);
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            if (disposed)
                return;

            OnDismissed(new FullScreenDialogDismissedEventArgs());

            base.OnDismiss(dialog);
        }

        public event EventHandler<FullScreenDialogDismissedEventArgs> Dismissed;

        protected virtual void OnDismissed(FullScreenDialogDismissedEventArgs e)
        {
            if (disposed)
                return;

            Dismissed?.Invoke(this, e);
        }

        void IFullScreenDialog.DisposeDialog()
        {
            if (disposed)
                return;

            // Set before the handlers are cleared, so any later dismiss exits early in both
            // OnDismiss and OnDismissed.
            disposed = true;

            Dismissed = null;
        }

        #endregion Methods
    }
}
