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
		public void AnEnrolledFingerOnTheSensorOpensTheLaunchLock() => LockAndTouch(true);

		[Fact]
		public void WithTheFingerprintSwitchOffTheLaunchLockWaitsForNoFinger() => LockAndTouch(false);

		static void LockAndTouch(bool fingerprint)
		{
			string folder = Path.Combine(Path.GetTempPath(), "android-host", "finger-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(typeof(FingerprintJobTests), nameof(SetPasscodeAndFingerprintLock), folder, fingerprint);
			Fresh.Run(typeof(FingerprintJobTests), nameof(TouchTheLaunchLock), folder, fingerprint);
		}

		/// <summary>A finger enrolled, then in Options the passcode required at launch (and set), and the fingerprint switch turned off (and on again).</summary>
		public void SetPasscodeAndFingerprintLock(string folder, bool fingerprint)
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
				if (fingerprint)
					Host.Command("tap \"" + Fingerprint + "\" Switch");
				Assert.Equal(fingerprint, FingerprintOn());
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>The next launch shows the lock; a touch of the sensor opens it, or with the switch off finds nothing waiting.</summary>
		public void TouchTheLaunchLock(string folder, bool fingerprint)
		{
			Host.Launch(null, folder);
			try
			{
				if (Host.Command("dump").Contains("New in this version"))
					Host.Command("tap \"Dialog ok\"");
				Assert.Contains("#Passcode_Keypad_GridLayout", Host.Command("dump"));
				Assert.Equal(fingerprint ? "" : "nothing waits for a finger", Host.Command("finger touch"));
				Assert.Equal(!fingerprint, Host.Command("dump").Contains("#Passcode_Keypad_GridLayout"));
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
