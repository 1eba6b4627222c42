/*
 * Presents the passcode entry view as an overlay on the current activity. Show binds the resolved
 * view to the view model, makes it visible and overlays it. Close invokes the action returned by
 * OverlayView once and deactivates the view model; each step is skipped when it is already done.
 */
using Calcium;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.DeviceSupport;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Content;
using Android.Widget;

using System;
using Calcium.DialogModel;
using Calcium.Services;
using Lanrabex;
using Lanrabex.UI;

namespace Lanrabex.Browser.Views
{
    internal class PasscodeEntryOverlayPresenter : IPasscodeEntryPresenter
    {
	    private Action removeAction;
	    private IPasscodeView passcodeEntryView;
	    private PasscodeEntryViewModel entryViewModel;

	    public void Show(PasscodeEntryViewModel viewModel)
		{
			this.entryViewModel = AssertArg.IsNotNull(viewModel, nameof(viewModel));
			this.passcodeEntryView = Dependency.Resolve<IPasscodeView>();
			// A null resolution becomes an explicit exception here, before the view is bound or
			// cast.
			if (this.passcodeEntryView == null)
			{
				throw new System.Exception("PasscodeEntryOverlayPresenter: passcodeEntryView resolved as null.");
			}

			this.passcodeEntryView.ViewModel = viewModel;
			viewModel.Active = true;
			((View)this.passcodeEntryView).Visibility = ViewStates.Visible;
            
            var activity = Dependency.Resolve<Activity>();
			this.removeAction = ViewOverlayer.OverlayView(activity, (View)this.passcodeEntryView);
        }

	    public void Close()
	    {
		    if (this.removeAction != null)
		    {
			    this.removeAction();
				this.removeAction = null;
		    }
		    if (this.entryViewModel != null)
		    {
			    this.entryViewModel.Active = false;
			    this.entryViewModel = null;
		    }
	    }
    }
}
