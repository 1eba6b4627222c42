/*
 * Presents the passcode entry by toggling the visibility of the resolved view in place. Show makes
 * the view visible and binds the view model; Close hides the view and deactivates the view model.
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

namespace Lanrabex.Browser.Views
{
    internal class PasscodeEntryPresenter : IPasscodeEntryPresenter
    {
	    private Action removeAction;
	    private IPasscodeView passcodeEntryView;
	    private PasscodeEntryViewModel entryViewModel;

	    public void Show(PasscodeEntryViewModel viewModel)
		{
			this.entryViewModel = viewModel;
			this.passcodeEntryView = Dependency.Resolve<IPasscodeView>();

			this.passcodeEntryView.ViewModel = viewModel;
			viewModel.Active = true;

			var passcodeEntryRoot = (View)this.passcodeEntryView;
			passcodeEntryRoot.Visibility = ViewStates.Visible;
			// The closure captures the view itself, so Close hides it even though the view field
			// is not cleared.
			this.removeAction = () =>
			{
				passcodeEntryRoot.Visibility = ViewStates.Gone;
			};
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
