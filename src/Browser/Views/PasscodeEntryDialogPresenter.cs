/*
 * Shows the passcode entry as a modal dialog through the dialog service and reports completion to
 * the view model. Show marks the view model active and awaits the dialog. Close shuts the dialog
 * through the dialog controller, deactivates the view model and disposes the view.
 */
using System.Collections.Generic;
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

namespace Lanrabex.Browser.Views
{
    internal class PasscodeEntryDialogPresenter : IPasscodeEntryPresenter
    {
	    private Action removeAction;
	    private IPasscodeView passcodeEntryView;
	    private PasscodeEntryViewModel entryViewModel;

	    public async void Show(PasscodeEntryViewModel viewModel)
		  {
			  this.entryViewModel = viewModel;
			  this.passcodeEntryView = Dependency.Resolve<IPasscodeView>("PasscodeDialog");

			  this.passcodeEntryView.ViewModel = viewModel;
			  viewModel.Active = true;

			  var dialogController = new DialogController();
			  // Records whether Close ended the dialog, so only a dismissal by other means calls
			  // Complete after the await.
			  bool removeActionCalled = false;
			  this.removeAction = new Action(
				  () =>
					{
						dialogController.Close(EventArgs.Empty);
						removeActionCalled = true;
					});

			// Awaiting here keeps Show suspended until the dialog closes, whichever way it closes.
			await Dependency.Resolve<IDialogService>().ShowDialogAsync(this.passcodeEntryView, new List<object>(), null, -1, dialogController);
			this.removeAction = null;
			if (!removeActionCalled)
			{
				viewModel.Complete();
			}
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
		    if (this.passcodeEntryView != null)
		    {
				this.passcodeEntryView.Dispose();
				this.passcodeEntryView = null;
		    }
	    }
    }
}
