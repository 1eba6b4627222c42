using System;
using System.IO;
using Android.App;
using Android.Views;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The fingerprint lock through the started app: the Options screen's switches, the device's enrolled finger and its sensor.</summary>
	[Collection("Device")]
	public class FingerprintJobTests
	{
		const string Fingerprint = "Require fingerprint authorization at launch";

		static bool FingerprintOn()
			=> ((Android.Widget.Switch)ViewHost.FindBeside(ViewHost.FindText(ViewHost.TopWindow(ActivityThread.Current), Fingerprint), "Switch")).Checked;

		[Fact]
		public void AnEnrolledFingerOnTheSensorOpensTheLaunchLock()
		{
			string folder = Path.Combine(Path.GetTempPath(), "android-host", "finger-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(SetPasscodeAndFingerprintLock), folder);
			Fresh.Run(GetType(), nameof(TouchTheLaunchLock), folder);
		}

		/// <summary>A finger enrolled, then in Options the passcode required at launch (and set), and the fingerprint switch turned off and on again.</summary>
		public void SetPasscodeAndFingerprintLock(string folder)
		{
			Host.Launch(null, folder);
			try
			{
				Host.Command("finger enroll");
				foreach (var line in new[] { "key Menu", "tap \"Options\"", "tap \"Require passcode at launch\" Switch", "tap \"Dialog ok\"", "tap \"Dialog ok\"" })
					Host.Command(line);
				foreach (var digit in "2580#2580#")
					Host.Command(digit == '#' ? "tap Passcode_Submit_Button" : "tap Passcode_Button" + digit + "_PasscodeKey");
				Host.Command("tap \"" + Fingerprint + "\" Switch");
				Assert.False(FingerprintOn());
				Host.Command("tap \"" + Fingerprint + "\" Switch");
				Assert.True(FingerprintOn());
			}
			finally
			{
				Host.Command("quit");
			}
		}

		public void TouchTheLaunchLock(string folder)
		{
			Host.Launch(null, folder);
			try
			{
				if (Host.Command("dump").Contains("New in this version"))
					Host.Command("tap \"Dialog ok\"");
				Assert.Contains("#Passcode_Keypad_GridLayout", Host.Command("dump"));
				Assert.Equal("", Host.Command("finger touch"));
				Assert.DoesNotContain("#Passcode_Keypad_GridLayout", Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
