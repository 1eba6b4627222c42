/*
 * Guards the app with a four-digit launch passcode, asks the user for the stored passcode, and
 * lets them set a new one. Lifecycle messages drive the launch lock: Launching, or an Activated
 * message that needs a reshow, shows a non-dismissible entry overlay. All three flows build a
 * PasscodeEntryViewModel around a close action and store it in the shared requestCloseAction and
 * entryViewModel fields. Each new flow overwrites the previous one, so DismissPasscodeDialog
 * always closes the most recent flow. The two request methods return tasks that their close
 * actions complete.
 */
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.ResourcesModel;
using Calcium.Services;
using Lanrabex.Browser.Views;
using Lanrabex.ServiceModel;
using Lanrabex.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services
{
	class PasscodeService : ServiceBase, IPasscodeService, IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		/// <summary>
		/// True while the launch overlay is showing. It is set in the Launching branch and cleared
		/// by that overlay's close action, by a failed Show, or by a Deactivated message.
		/// </summary>
		bool passcodeEntryScreenVisible;

		/// <summary>
		/// Records that the app was deactivated while the launch overlay was up, so the next
		/// Activated message shows the overlay again.
		/// </summary>
		bool mustReshow;

		const int passcodeLength = 4;

		// Must keep reference to this action to avoid weak reference behaviour.
		Action<PasscodeEntryViewModel> requestCloseAction;

		PasscodeEntryViewModel entryViewModel;

		public PasscodeService()
		{
			// Subscribes at construction, so lifecycle messages are handled as soon as the service
			// exists.
			Messenger.Subscribe(this);
		}

		/// <summary>
		/// Called whenever an ApplicationLifeCycleMessage is published.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>
		/// An asynchronous operation.
		/// </returns>
		Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			// While the overlay is up, only Deactivated is acted on; every other message is
			// ignored, so a second overlay is never stacked on the first.
			if (passcodeEntryScreenVisible)
			{
				if (message.State == ApplicationLifeCycleState.Deactivated)
				{
					mustReshow = true;
					passcodeEntryScreenVisible = false;
				}

				return Task.CompletedTask;
			}

			switch (message.State)
			{
				case ApplicationLifeCycleState.Activated:
					// A resume after deactivation with the overlay showing, or after the
					// fast-resume period expired, falls through to the full launch path.
					if (mustReshow || message.FastResumeExpired)
					{
						// Will reshow.
						mustReshow = false;
						goto case ApplicationLifeCycleState.Launching;
					}
					return Task.CompletedTask;
				case ApplicationLifeCycleState.Launching:
					if (!AppSettings.Instance.LaunchPasscodeRequired)
					{
						return Task.CompletedTask;
					}

					// The flag is set before parsing and showing, so lifecycle messages that
					// arrive meanwhile take the early branch above.
					passcodeEntryScreenVisible = true;
					var passcode = AppSettings.Instance.LaunchPasscode;
					List<int> passcodeList;
					try
					{
						passcodeList = ConvertPasscodeString(passcode);
					}
					catch(Exception ex)
					{
						Dependency.Resolve<ILog>().Warn("Invalid passcode format.", ex);
						return Task.CompletedTask;
					}

					var presenter = Dependency.Resolve<IPasscodeEntryPresenter, PasscodeEntryOverlayPresenter>();

					// Runs when the entry view model requests close. It clears the visible flag,
					// closes and disposes the view model, and announces success without awaiting
					// the publish.
					requestCloseAction = (viewModel) =>
					{
						passcodeEntryScreenVisible = false;
						presenter.Close();
						viewModel.Dispose();
						Messenger.PublishAsync(new PasscodeEnteredCorrectlyMessage(this));
					};

					// Not dismissible, unlike the two flows below, so the overlay can only be
					// closed through its close action.
					entryViewModel = new PasscodeEntryViewModel(requestCloseAction, passcodeList)
					{
						Dismissible = false,
						Description = AppResources.PasscodeEntryViewModel_Launch_Description.Parse()
					};

					// Show is posted to the UI context. If it fails, the flag is cleared so a
					// later Launching or Activated message can try again.
					UISynchronizationContext.PostWithDeferralAsync(() =>
					{
						try
						{
							presenter.Show(entryViewModel);
						}
						catch (Exception ex)
						{
							passcodeEntryScreenVisible = false;
							Log.Error("Exception raised by IPasscodeEntryPresenter.", ex);
						}
					}, 3);

					return Task.CompletedTask;
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Converts the string of numbers in the passcode to a List.
		/// </summary>
		internal static List<int> ConvertPasscodeString(string passcode)
		{
			// Turns each character into one digit: "1234" gives [1,2,3,4], and "12a4" throws at
			// 'a'. Every caller catches that exception.
			AssertArg.IsNotNullOrWhiteSpace(passcode, nameof(passcode));

			var list = new List<int>(passcode.Length);

			foreach (char ch in passcode)
			{
				if (!int.TryParse(ch + String.Empty, out int value))
				{
					throw new Exception("Invalid passcode.");
				}
				list.Add(value);
			}

			return list;
		}

		/// <summary>
		/// Asks two OK/Cancel questions in turn and returns true only when both are accepted;
		/// cancelling the first skips the second.
		/// </summary>
		public async Task<bool> AskUserToConfirmCreatingAPasscodeAsync()
		{
			var dialogService = Dependency.Resolve<IDialogService>();

			bool proceed = await dialogService.AskOkCancelQuestionAsync(
				AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSure_Body,
				AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSure_Caption);
			if (proceed)
			{
				proceed = await dialogService.AskOkCancelQuestionAsync(
					AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Body,
					AppResources.PasscodeOption_Dialog_SetPasscodeAreYouSureConfirmation_Caption);
			}

			return proceed;
		}

		/// <summary>
		/// Resolves to true only when the view model reports HasCode on close. It resolves to false
		/// at once if the stored passcode cannot be parsed, and faults if Show throws.
		/// </summary>
		public Task<bool> RequestPasscodeFromUserAsync(string description = null)
		{
			var passcode = AppSettings.Instance.LaunchPasscode;

			List<int> passcodeList;
			try
			{
				passcodeList = ConvertPasscodeString(passcode);
			}
			catch(Exception ex)
			{
				Dependency.Resolve<ILog>().Warn("PasscodeService: Invalid passcode format.", ex);
				return Task.FromResult(false);
			}

			var source = new TaskCompletionSource<bool>();
			var presenter = Dependency.Resolve<IPasscodeEntryPresenter, PasscodeEntryOverlayPresenter>();

			requestCloseAction = (viewModel) =>
			{
				bool result;
				try
				{
					result = viewModel.Result == PasscodeEntryViewModel.PasscodeEntryResult.HasCode;
				}
				catch (Exception ex)
				{
					source.SetException(ex);
					return;
				}

				try
				{
					presenter.Close();
					viewModel.Dispose();
				}
				catch (Exception ex)
				{
					Dependency.Resolve<ILog>().Warn("Unable to close presenter or dispose viewmodel.", ex);
					return;
				}

				// Return whether user has correctly entered code.
				source.SetResult(result);
			};

			entryViewModel = new PasscodeEntryViewModel(requestCloseAction, passcodeList)
			{
				Dismissible = true,
				Description = description ?? AppResources.PasscodeEntry_RequirePasscode_Description
			};

			try
			{
				// Shown synchronously here, unlike the launch overlay, which is posted to the UI
				// context.
				presenter.Show(entryViewModel);
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Error("TileFolder: Exception raised by IPasscodeEntryPresenter.", ex);
				return Task.FromException<bool>(ex);
			}

			return source.Task;
		}

		/// <summary>
		/// Shows a PasscodeDialog in which the user can change, remove or set a new passcode.
		/// </summary>
		/// <returns>
		/// The result of the dialog - the passcode or lack of it the user selected.
		/// </returns>
		public Task<PasscodeDialogResult> ShowPasscodeDialogAsync(IPasscodeEntryPresenter presenter = null)
		{
			var dialogService = Dependency.Resolve<IDialogService>();

			// Used to determine whether the user entered a new Launch Passcode in the Dialog twice. If needed.
			string[] passcodes = new string[] { null };

			if(presenter == null)
			{
				presenter = Dependency.Resolve<IPasscodeEntryPresenter>();
			}

			var source = new TaskCompletionSource<PasscodeDialogResult>();

			// For a successful set, this action runs twice: the first entry is stored in
			// passcodes, and the view model is reset and retitled without closing. The second
			// entry is then compared with it, and the captured array carries the first entry
			// between the two runs.
			requestCloseAction = (viewModel) =>
			{
				PasscodeDialogResult dialogResult;
				try
				{
					if (viewModel.Result != PasscodeEntryViewModel.PasscodeEntryResult.HasCode || viewModel.Digits == null)
					{
						dialogResult = PasscodeDialogResult.PasscodeNotSetButHasCode;
					}
					else
					{
						var array = new List<int>(viewModel.Digits);
						// For example, five digits fail the length check and give PasscodeNotSet.
						if (!IsValidPasscode(array))
						{
							dialogResult = PasscodeDialogResult.PasscodeNotSet;
						}
						else
						{
							// User has typed a passcode.
							var passcode = String.Join("", array);

							// With "1234" first: a second "1234" saves the passcode, while "1235"
							// shows the mismatch message and closes with PasscodeNotSet, without
							// asking again.
							if (passcodes[0] == null)
							{
								// This is the first entered passcode, ask user to enter again.
								passcodes[0] = passcode;
								viewModel.Reset();
								viewModel.Title = AppResources.PasscodeEntryViewModel_ReenterPasscode_Title;
								return;
							}
							else if (passcodes[0] != passcode)
							{
								// Passcodes don't match.
#pragma warning disable 4014
								dialogService.ShowMessageAsync(AppResources.PasscodeOption_PasscodesMismatch_Body,
									AppResources.PasscodeOption_PasscodesMismatch_Caption);
#pragma warning restore 4014
								dialogResult = PasscodeDialogResult.PasscodeNotSet;
							}
							else
							{
								AppSettings.Instance.LaunchPasscode = passcode;

								// Settings saved.
								var iconToast = Dependency.Resolve<IIconToast>();
								iconToast.IconSymbol = '\uE0DC'.ToString();
								iconToast.IconColorHex = AppSettings.Instance.Theme.AccentColor.ToHexString();
								iconToast.Caption = AppResources.PasscodeOption_Toast_PasscodeSet;
#pragma warning disable 4014
								dialogService.ShowToastAsync(new Calcium.DialogModel.ToastParameters { Body = iconToast });
#pragma warning restore 4014

								dialogResult = PasscodeDialogResult.PasscodeSet;
							}
						}
					}

					// Reached for every outcome except the first entry, which returns above with
					// the view model still open.
					presenter.Close();

					viewModel.Dispose();
				}
				catch (Exception ex)
				{
					// TrySet is used, so a later invocation after completion, for example from
					// DismissPasscodeDialog, does not throw.
					source.TrySetException(ex);
					return; //Cancel.
				}

				source.TrySetResult(dialogResult);
			};

			entryViewModel = new PasscodeEntryViewModel(4, requestCloseAction);
			entryViewModel.Dismissible = true;

			presenter.Show(entryViewModel);
			return source.Task;
		}

		public bool AppPasscodeSet
		{
			get
			{
				// Empty or whitespace means no passcode; anything else must also pass the string
				// validation, so "12a4" counts as not set.
				var passcode = AppSettings.Instance.LaunchPasscode;
				if (string.IsNullOrWhiteSpace(passcode))
				{
					return false;
				}
				var passcodeService = Dependency.Resolve<IPasscodeService>();
				return passcodeService.IsValidPasscode(passcode);
			}
		}

		/// <summary>
		/// Invokes the close action of whichever flow ran last, with its view model, then clears
		/// both fields, so a second call does nothing.
		/// </summary>
		public void DismissPasscodeDialog()
		{
			requestCloseAction?.Invoke(entryViewModel);
			requestCloseAction = null;
			entryViewModel = null;
		}

		/// <summary>
		/// Requires exactly passcodeLength entries, each between 0 and 10 inclusive: [1,2,3,4]
		/// passes and [1,2,3] fails.
		/// </summary>
		private bool IsValidPasscode(IList<int> list)
		{
			if (list == null)
			{
				return false;
			}
			if (list.Count != passcodeLength)
			{
				return false;
			}
			foreach (var c in list)
			{
				if (c < 0 || c > 10)
				{
					return false;
				}
			}

			return true;
		}

		public bool IsValidPasscode(string passcode)
		{
			List<int> list;
			try
			{
				// A conversion failure, such as a non-digit character, is caught below and
				// reported as invalid rather than thrown.
				list = ConvertPasscodeString(passcode);
			}
			catch (Exception)
			{
				//Invalid passcode format.
				return false;
			}
			return IsValidPasscode(list);
		}
	}
}
