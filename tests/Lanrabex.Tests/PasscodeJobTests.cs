/*
 * Checks the launch passcode in two separate runs that share one data folder. The first run turns
 * the lock on from the Options screen and sets a code. The second run launches again and must be
 * stopped by the passcode dialog until the right code is typed. Both runs drive the app only
 * through Host commands and read the screen text from "dump".
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The launch passcode lock through the started app: set in the Options screen, shown by the next launch.</summary>
	[Collection("Device")]
	public class PasscodeJobTests
	{
		/// <summary>
		/// Taps one keypad key per character, building the id from the digit, so "12" taps
		/// Passcode_Button1_PasscodeKey and then Passcode_Button2_PasscodeKey; it never presses
		/// Submit.
		/// </summary>
		static void Enter(string code)
		{
			foreach (var digit in code)
				Host.Command("tap Passcode_Button" + digit + "_PasscodeKey");
		}

		[Fact]
		public void PasscodeSetInOptionsLocksTheNextLaunchUntilTheRightCode()
		{
			using var server = EnterpriseAppTests.Serve(out int port);
			// A new GUID names the data folder, so nothing saved by an earlier test can set or
			// clear the lock; both steps below are given the same folder.
			string url = "http://localhost:" + port + "/one", data = Path.Combine(Path.GetTempPath(), "android-host", "passcode-" + Guid.NewGuid().ToString("N"));
			// The steps run in this order: the second can only pass if the passcode saved by the
			// first is still there.
			Fresh.Run(GetType(), nameof(SetPasscode), url, data);
			Fresh.Run(GetType(), nameof(UnlockAtLaunch), url, data);
		}

		static void SetPasscode(string url, string data)
		{
			Host.Launch(url, data);
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("tap \"Require passcode at launch\" Switch");
			// The switch brings up two dialogs, and both are accepted before the keypad is used.
			Host.Command("tap \"Dialog ok\"");
			Host.Command("tap \"Dialog ok\"");
			// The code is entered and submitted twice, the second time as the confirmation; a
			// mismatch would leave the switch off and fail the check below.
			Enter("1234");
			Host.Command("tap Passcode_Submit_Button");
			Enter("1234");
			Host.Command("tap Passcode_Submit_Button");
			// The dump shows the checked switch as "[x]" after the quoted row label, with only
			// whitespace between them.
			Assert.Matches("Require passcode at launch\"\\s+Switch \\[x\\]", Host.Command("dump"));
			Host.Command("quit");
		}

		static void UnlockAtLaunch(string url, string data)
		{
			Host.Launch(url, data);
			// A relaunch may first show the "New in this version" dialog; it is closed so the next
			// dump reaches the passcode dialog.
			if (Host.Command("dump").Contains("New in this version"))
				Host.Command("tap \"Dialog ok\"");
			Assert.Contains("#PasscodeDialog_PasscodeView", Host.Command("dump"));
			// A wrong code must leave the dialog up and the tab content hidden.
			Enter("9999");
			Assert.Contains("#PasscodeDialog_PasscodeView", Host.Command("dump"));
			Assert.DoesNotContain("#tabWebViewsContainer", Host.Command("dump"));
			Enter("1234");
			var screen = Host.Command("dump");
			Assert.DoesNotContain("#PasscodeDialog_PasscodeView", screen);
			Assert.Contains("#tabWebViewsContainer", screen);
			// Back within five minutes: no lock, the content stays visible.
			Host.Command("home");
			Host.Command("open");
			screen = Host.Command("dump");
			Assert.DoesNotContain("#PasscodeDialog_PasscodeView", screen);
			Assert.Contains("#tabWebViewsContainer", screen);
			Host.Command("quit");
		}
	}
}
