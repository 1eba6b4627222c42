/*
 * Checks across two launches that a stored Trial licence type goes back to Free. The fact runs two
 * methods through Fresh.Run with one shared folder, which each passes to Host.Launch. The first
 * method waits for Free to be written and then stores Trial; the second waits for Free to return.
 */
using System;
using System.IO;
using AndroidHost;
using Lanrabex.Browser;
using Lanrabex.Licensing;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The stored licence type, which the licensing service started by the bootstrapper keeps to the deployment's.</summary>
	[Collection("Device")]
	public class LicenseTypeJobTests
	{
		[Fact]
		public void AStoredTrialLicenseTypeBecomesTheDeploymentsFreeTypeAtTheNextLaunch()
		{
			// A new GUID on every run makes the folder unique, so no earlier run's settings are
			// read.
			string folder = Path.Combine(Path.GetTempPath(), "android-host", "license-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(LaunchAndStoreTrial), folder);
			Fresh.Run(GetType(), nameof(LaunchAgain), folder);
		}

		public void LaunchAndStoreTrial(string folder)
		{
			Host.Launch(null, folder);
			Assert.True(Host.Pump(() => AppSettings.Instance.AppLicenseType == AppLicenseType.Free, 10000), "the first launch stored no licence type");
			AppSettings.Instance.AppLicenseType = AppLicenseType.Trial;
			Host.Command("quit");
		}

		public void LaunchAgain(string folder)
		{
			Host.Launch(null, folder);
			try { Assert.True(Host.Pump(() => AppSettings.Instance.AppLicenseType == AppLicenseType.Free, 10000), "the stored Trial stayed"); }
			finally { Host.Command("quit"); }
		}
	}
}
