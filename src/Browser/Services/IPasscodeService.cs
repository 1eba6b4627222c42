/*
 * Passcode handling: asks the user for a passcode with an optional description, shows an entry
 * dialog through an optional presenter, and asks for confirmation before creating a passcode. It
 * also validates a passcode string, reports whether an app passcode is set, and dismisses the
 * dialog. Dialog outcomes are PasscodeDialogResult values.
 */
using Calcium.InversionOfControl;
using Lanrabex.Browser.Views;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// PasscodeSet is zero and so is the default. PasscodeNotSetButHasCode separates a declined
	/// change when a passcode already exists from PasscodeNotSet, where no passcode was set.
	/// </summary>
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum PasscodeDialogResult
	{
		[Description( "A passcode was set" )]
		PasscodeSet = 0,
		[Description( "A passcode was not set" )]
		PasscodeNotSet = 1,
        [Description( "There is a passcode but the user chose not to set it" )]
        PasscodeNotSetButHasCode = 2,
		[Description("User canceled")]
		Cancel = 3,
    }

	interface IPasscodeService
    {
        Task<bool> RequestPasscodeFromUserAsync(string description = null);

        Task<PasscodeDialogResult> ShowPasscodeDialogAsync(IPasscodeEntryPresenter presenter = null);

        Task<bool> AskUserToConfirmCreatingAPasscodeAsync();
       
        bool IsValidPasscode(string passcode);

        bool AppPasscodeSet { get; }
	    void DismissPasscodeDialog();
	}
}
