using System;
using System.Linq;
using Android.App;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Lanrabex.Licensing;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class DeviceAndLicensingJobTests
	{
		[Fact]
		public void LicenseScreenShowsTheDeviceUnlicensed()
		{
			Host.Launch();
			try
			{
				Dependency.Resolve<INavigationService>().Navigate(Routes.License);
				Host.Pump();
				var screen = Assert.IsType<LicenseViewActivity>(ActivityThread.Current);
				var view = (Android.Views.ViewGroup)screen.FindViewById(Resource.Id.View_LicenseView);
				// No licence is stored: the licence line is empty beside the device's serial.
				Assert.Equal(UserIdentifiers.GetDeviceId(), ((Android.Widget.TextView)view.GetChildAt(1)).Text);
				Assert.Equal("", ((Android.Widget.TextView)view.GetChildAt(8)).Text ?? "");
				Assert.False(Dependency.Resolve<Lanrabex.Browser.Services.IManagedLicenseService>().IsLicensedAsync().Result);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
