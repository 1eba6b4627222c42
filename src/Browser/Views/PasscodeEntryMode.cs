/*
 * Passcode entry is either RequiredInput, the default, or SettingPasscode.
 */
using System.Reflection;

namespace Lanrabex.Browser.Views
{
	[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
	public enum PasscodeEntryMode
	{
		RequiredInput = 0,
		SettingPasscode = 1
	}
}
