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

		[Fact]
		public void BuyingTheFullVersionFromTheMainViewEndsUnpaid()
		{
			Host.Launch();
			try
			{
				int toasts = Android.Widget.Toast.Shown.Count;
				var main = (MainViewModel)Dependency.Resolve<IMainViewModel>();
				main.BuyFullVersionCommand.Execute(null);
				Host.Pump();

				// The store's answer is unpaid: the app says so and stays unlicensed, with no thanks for a purchase.
				Assert.Contains(AppResources.Global_ProblemCommunicatingWithServer, Android.Widget.Toast.Shown.Skip(toasts));
				Assert.False(Dependency.Resolve<Lanrabex.Browser.Enterprise.Licensing.IGooglePlayLicensingService>().LicensedCachedValue);
				lock (Dialog.Showing) Assert.DoesNotContain(Dialog.Showing, d => Android.Views.ViewHost.Dump(d.Window.DecorView).Contains(AppResources.Purchase_ThankYouForYourPurchase));
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void NagScreenShowsOnAnUnlicensedApp()
		{
			Host.Launch();
			try
			{
				var nag = Dependency.Resolve<Lanrabex.Browser.Licensing.INagScreenController>();
				var timer = (System.Timers.Timer)nag.GetType().GetField("timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(nag);
				timer.Interval = 10; // the first nag comes 30 to 60 seconds after the start
				string caption = AppResources.Dialogs_EvaluationVersion_Caption;
				Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(d => d.Title == caption); }, 5000);

				Dialog shown;
				lock (Dialog.Showing) shown = Assert.Single(Dialog.Showing, d => d.Title == caption);
				Assert.Contains("NagScreenView", Android.Views.ViewHost.Dump(shown.Window.DecorView));
				Assert.False(AppSettings.Instance.EnterpriseSettings.Licensed);
				shown.Dismiss();
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void UrovoDeviceManagerCallsReachTheDevice()
		{
			Android.Device.UrovoDevice.Install();
			var manager = new Android.Device.DeviceManager();

			Assert.True(manager.SetCurrentTime(1234));
			manager.SetLockTaskMode("com.example", true);

			Assert.Equal(new object[] { 1234L }, Android.Device.UrovoDevice.Settings["setCurrentTime"]);
			Assert.Equal(new object[] { "com.example", true }, Android.Device.UrovoDevice.Settings["setLockTaskMode"]);
		}
	}
}
