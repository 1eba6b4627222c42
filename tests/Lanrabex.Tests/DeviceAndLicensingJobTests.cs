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

		[Fact]
		public void DeviceConfigurationScreenSavesAndAppliesADecoderToTheScanner()
		{
			Host.Launch();
			try
			{
				AppSettings.Instance.DeviceConfigurationSettings.ShowDeviceConfiguration(null);
				Host.Pump(() => ActivityThread.Current is OptionListActivity);
				var screen = Assert.IsType<OptionListActivity>(ActivityThread.Current);
				var options = ((Calcium.ComponentModel.IProvider<System.Collections.Generic.IList<Calcium.UserOptionsModel.IUserOptionReaderWriter>>)screen.ViewModel).ProvidedItem;
				options.Single(o => o.UserOption.Title == "Illumination Brightness").Setting = 7;
				Host.Command("back");

				var saved = Dependency.Resolve<Lanrabex.Browser.Data.IBrowserDatabase>().SelectDeviceConfigurationsAsync().Result;
				Assert.Equal(7, saved.OfType<Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.EmdkDeviceConfiguration>().Single().IlluminationBrightness);
				var service = Dependency.Resolve<Lanrabex.Browser.Enterprise.IBarcodeScanningService>();
				dynamic applied = ((Symbol.XamarinEMDK.Barcode.Scanner)service.GetType().GetField("scanner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(service)).AppliedConfig;
				Assert.Equal(7, (int)applied.ReaderParams.ReaderSpecific.ImagerSpecific.IlluminationBrightness);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
