/*
 * Drives a numeric passcode pad in two modes: checking an entry against an expected code, or
 * collecting a new code of a fixed length. The digit, delete and okay commands change the digit
 * collection and then refresh property and command states. Completion is reported through a
 * callback that reads Result. Wrong full-length entries flash a visual state and clear the digits;
 * from the third failure on, each also runs a ten-second countdown. Dismissal by the back key or
 * from outside sets Result to Dismiss before the callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Services;
using Lanrabex.UI;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
	public class PasscodeEntryViewModel
		: CustomViewModel, IMessageSubscriber<BackKeyPressedEvent>, IDisposable
	{
		private readonly ObservableCollection<int> digits = new ObservableCollection<int>();
		private readonly IList<int> expectedCode;
		private readonly Action<PasscodeEntryViewModel> matchedFunc;
		private readonly Action<PasscodeEntryViewModel> entryCompleteAction;
		private int passcodeLength;
		private bool disposed;
		private int attemptCount;
		private readonly ActionCommand<int> enterDigitCommand;
		private bool match;
		private bool okayButtonVisible;
		private readonly ActionCommand deleteDigitCommand;
		private PasscodeEntryMode entryMode;
		private readonly ErrorHandlingCommand okayCommand;
		private string description;
		private bool awaitingTimeout;
		private int timeoutSecondsRemaining;

		private PasscodeEntryViewModel()
		{
			// Only delete and okay have can-execute checks; digit entry is always enabled and
			// enforces the length cap itself.
			this.enterDigitCommand = new ActionCommand<int>(arg => this.EnterDigit(arg));
			this.deleteDigitCommand = new ActionCommand(arg => this.DeleteDigit(arg), arg => this.CanDeleteDigit(arg));
			this.okayCommand = new ErrorHandlingCommand("Set Passcode Okay", arg => this.PerformOkay(arg), arg => this.IsOkayEnabled(arg));
		}

		public bool Dismissible { get; set; } = true;

		/// <summary>
		/// Constructs a new instance of PasscodeEntryViewModel.
		/// </summary>
		public PasscodeEntryViewModel(Action<PasscodeEntryViewModel> matchedFunc, IList<int> expectedCode)
			: this()
		{
			// In required-input mode the code length comes from the expected code, and the same
			// delegate serves as both the match callback and the completion callback.
			this.entryMode = PasscodeEntryMode.RequiredInput;
			this.expectedCode = AssertArg.IsNotNull(expectedCode, nameof(expectedCode));
			this.passcodeLength = expectedCode.Count;
			this.matchedFunc = AssertArg.IsNotNull(matchedFunc, nameof(matchedFunc));
			this.entryCompleteAction = matchedFunc;
			this.Reset();
		}

		public PasscodeEntryViewModel(int passcodeLength, Action<PasscodeEntryViewModel> completeFunc) : this()
		{
			// Setting mode leaves expectedCode and matchedFunc null; they are only read in
			// required-input mode.
			this.entryMode = PasscodeEntryMode.SettingPasscode;
			this.passcodeLength = AssertArg.IsGreaterThan(0, passcodeLength, nameof(passcodeLength));
			this.entryCompleteAction = AssertArg.IsNotNull(completeFunc, nameof(completeFunc));
			this.Reset();
		}

		internal void UponDismissedExternally()
		{
            // The presenters' Close clears Active, so a dismissal after closing does not fire the
            // callback again.
            if (this.Active)
            {
				this.Result = PasscodeEntryResult.Dismiss;
				SafeExecutor.ExecuteSafely(() => this.entryCompleteAction(this));
			}
		}

		internal void Complete()
		{
			SafeExecutor.ExecuteSafely(() => this.entryCompleteAction(this));
		}

		public PasscodeEntryResult Result { get; private set; }

		private void RefreshCommands()
		{
			this.okayCommand.RefreshAsync();
			this.deleteDigitCommand.Refresh();
			this.enterDigitCommand.Refresh();
        }

		public Task ReceiveMessageAsync(BackKeyPressedEvent message)
		{
			// The message is only marked cancelled when the pad is both dismissible and active;
			// otherwise it passes through untouched.
			if (this.Dismissible && this.Active)
			{
				this.Result = PasscodeEntryResult.Dismiss;
				message.Cancel = true;
				SafeExecutor.ExecuteSafely(() => this.entryCompleteAction(this));
			}

			return Task.CompletedTask;
		}

		public ActionCommand<int> EnterDigitCommand
		{
			get { return this.enterDigitCommand; }
		}

		public IEnumerable<int> Digits
		{
			get { return this.digits; }
		}

		private async void EnterDigit(int arg)
		{
			try
			{
				// Digits beyond passcodeLength are dropped, so the count never exceeds it.
				if (this.digits.Count < this.passcodeLength)
				{
					this.digits.Add(arg);
				}
				
				if (this.entryMode == PasscodeEntryMode.RequiredInput)
				{
					// Checked after every digit. CodesMatch fails until the counts are equal, for
					// example 3 digits against a 4-digit code.
					var match = this.CodesMatch();
					this.Match = match;
					if (match)
					{
						// Called directly rather than through SafeExecutor, so an exception from
						// it lands in the catch below.
						this.matchedFunc(this);
					}
					else if (this.digits.Count == this.passcodeLength)
					{
						this.VisualState = VisualStates.WrongPasscode;
						// The clear and the reset run through two nested BeginInvoke calls, so
						// they happen after this handler returns rather than inline.
						this.BeginInvoke(() =>
						{
							this.BeginInvoke(() =>
							{
								this.digits.Clear();
								this.RefreshDigitsReceivedValue();
								this.RefreshCommands();
								this.VisualState = string.Empty;
							});
						});
						this.RefreshCommands();
						++this.attemptCount;
						// attemptCount only grows, so the third wrong full-length entry and every
						// later one start the countdown.
						if (this.attemptCount >= 3)
						{
							this.TimeoutSecondsRemaining = 10;
							this.AwaitingTimeout = true;
							// Shows 10 down to 1, one second apart, then clears AwaitingTimeout;
							// the refreshes below run only after the countdown ends.
							for (int i = 10; i > 0; i--)
							{
								this.TimeoutSecondsRemaining = i;
								await Task.Delay(1000);
							}

							this.AwaitingTimeout = false;
						}
					}
				}
				this.RefreshDigitsReceivedValue();
				this.RefreshCommands();
			}
			catch (Exception e)
			{
				this.Log.Error("Exception raised in PasscodeEntryViewModel.EnterDigit", e);
			}
		}

		public bool Match
		{
			get { return this.match; }
			private set { this.Set(ref this.match, value); }
		}

		public bool OkayButtonVisible
		{
			get { return this.okayButtonVisible; }
			private set { this.Set(ref this.okayButtonVisible, value); }
		}

		private bool CodesMatch()
		{
			// The length check comes first, so a partial entry never matches even when its digits
			// form a prefix of the code.
			if (this.digits.Count != this.expectedCode.Count)
			{
				return false;
			}

			for (int i = 0; i < this.digits.Count; ++i)
			{
				var digitA = this.digits[i];
				var digitB = this.expectedCode[i];

				if (digitA != digitB)
				{
					return false;
				}
			}

			return true;
		}

		public ICommand DeleteDigitCommand
		{
			get { return this.deleteDigitCommand; }
		}

		private void DeleteDigit(object arg)
		{
			// Deleting on an empty pad does nothing but refresh.
			if (this.digits.Count > 0)
			{
				this.digits.RemoveAt(this.digits.Count - 1);
			}

			this.RefreshDigitsReceivedValue();
			this.RefreshCommands();
		}

		private bool CanDeleteDigit(object arg)
		{
			return this.digits.Any();
		}

		public void Reset()
		{
			// Result defaults to HasCode; only the dismissal paths switch it to Dismiss.
			this.Result = PasscodeEntryResult.HasCode;
			this.digits.Clear();
			this.Match = false;
			// The okay button is shown only when setting a passcode; required input completes on a
			// match instead.
			this.OkayButtonVisible = this.entryMode == PasscodeEntryMode.SettingPasscode;
			this.RefreshDigitsReceivedValue();
			this.RefreshCommands();
			this.Title = AppResources.PasscodeEntryViewModel_EnterPasscode_Title;
			this.Description = string.Empty;
		}

		public PasscodeEntryMode EntryMode
		{
			get { return this.entryMode; }
			private set { this.Set(ref this.entryMode, value); }
		}

		public ICommand OkayCommand
		{
			get { return this.okayCommand; }
		}

		private void PerformOkay(object arg)
		{
		    if (this.entryMode != PasscodeEntryMode.SettingPasscode)
		    {
		        return;
		    }

		    // Because digits are capped at passcodeLength, this holds only when the entry is
		    // exactly full, matching IsOkayEnabled.
		    if (this.digits.Count >= this.passcodeLength)
		    {
				SafeExecutor.ExecuteSafely(() => this.entryCompleteAction(this));
			}
		}

		private bool IsOkayEnabled(object arg)
		{
			if ((this.entryMode == PasscodeEntryMode.SettingPasscode) &&
				(this.digits.Count >= this.passcodeLength))
			{
				return true;
			}

			return false;
		}

		public int DigitsReceived
		{
			get { return this.digits.Count; }
		}

		private void RefreshDigitsReceivedValue()
		{
			// DigitsReceived is computed from the collection, so every change to the digits must
			// raise its notification here.
			this.OnPropertyChanged(nameof(this.DigitsReceived));
		}

		public string Description
		{
			get { return this.description; }
			set { this.Set(ref this.description, value); }
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					// The disposed flag makes repeated Dispose calls skip the unsubscribe.
					Messenger.Unsubscribe(this);
				}
			}

			this.disposed = true;
		}

		public bool AwaitingTimeout
		{
			get { return this.awaitingTimeout; }
			private set { this.Set(ref this.awaitingTimeout, value); }
		}

		public int TimeoutSecondsRemaining
		{
			get { return this.timeoutSecondsRemaining; }
			private set { this.Set(ref this.timeoutSecondsRemaining, value); }
		}

		public static class VisualStates
		{
			public const string WrongPasscode = nameof(WrongPasscode);
		}

		[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		public enum PasscodeEntryResult
		{
			/// <summary>
			/// Dismiss is 0, the default value, but both constructors set Result through Reset.
			/// </summary>
			Dismiss = 0,
			HasCode = 1
		}
	}
}
