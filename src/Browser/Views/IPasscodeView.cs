/*
 * Passcode entry: IPasscodeView holds a settable view model and is disposable, while
 * IPasscodeEntryPresenter shows a given view model and closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Lanrabex.Browser.Views
{
	public interface IPasscodeView : IDisposable
    {
        PasscodeEntryViewModel ViewModel { get; set; }
	}

	interface IPasscodeEntryPresenter {
		void Show(PasscodeEntryViewModel viewModel);
		void Close();
	}
}
