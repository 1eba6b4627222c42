/*
 * Exercises licensing and device screens in the launched app: the licence screen's unlicensed
 * state and its refusal of an imported licence file, the device configuration screen storing a
 * setting and pushing it to the scanner, the purchase command ending in a server-problem message,
 * the nag dialog on an unlicensed app, and two device-manager calls. Dialogs are found through
 * Dialog.Showing, which is always read under its lock, and each UI test quits the app in finally.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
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
		public void LicenseScreenShowsTheDeviceUnlicensedAndRefusesAnUnsignedLicenceFile()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				Dependency.Resolve<INavigationService>().Navigate(Routes.License);
				Host.Pump();
				// Navigating to Routes.License must leave LicenseViewActivity current after one
				// pump.
				var screen = Assert.IsType<LicenseViewActivity>(ActivityThread.Current);
				var view = (ViewGroup)screen.FindViewById(Resource.Id.View_LicenseView);
				// No licence is stored: the licence line says so beside the device's serial.
				Assert.Equal(UserIdentifiers.GetDeviceId(), ((TextView)view.GetChildAt(1)).Text);
				Assert.Equal(AppResources.Licensing_NotLicensed_Body, ((TextView)view.GetChildAt(8)).Text);
				Assert.False(Dependency.Resolve<Lanrabex.Browser.Services.IManagedLicenseService>().IsLicensedAsync().Result);

				// The user imports a licence file that isn't signed by the licensor, picking it in the screen's file picker.
				string folder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
				System.IO.Directory.CreateDirectory(folder);
				// The file is placed in the external storage root, the folder the picker is
				// expected to list.
				System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "forged.lic"), "e30.eyJMaWNlbnNlZCI6dHJ1ZX0.forged");
				// All flattens a view tree depth first, yielding the view and then every
				// descendant, so a ListView nested anywhere in a dialog can be found.
				IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);
				List<Dialog> before;
				// Dialogs already showing are recorded so the predicates below match only dialogs
				// opened after this point.
				lock (Dialog.Showing) before = Dialog.Showing.ToList();
				// The picker is the new, visible dialog whose view tree contains a ListView.
				Func<Dialog, bool> isPicker = d => !before.Contains(d) && d.IsShowing && All(d.Window.DecorView).OfType<ListView>().Any();
				view.GetChildAt(9).PerformClick(); // Import
				Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(isPicker); }, 5000);
				AlertDialog picker;
				lock (Dialog.Showing) picker = (AlertDialog)Dialog.Showing.Single(isPicker);
				var files = All(picker.Window.DecorView).OfType<ListView>().Single();
				// Picks the first row of the file list, then confirms with the positive button.
				files.PerformItemClick(files.GetChildAt(0), 0, 0);
				picker.GetButton((int)DialogButtonType.Positive).PerformClick();
				// The refusal is recognised by the text "License is invalid." in the new dialog's
				// dumped view tree.
				Func<Dialog, bool> refusal = d => !before.Contains(d) && d.IsShowing && Android.Views.ViewHost.Dump(d.Window.DecorView).Contains("License is invalid.");
				Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(refusal); }, 5000);

				// The app refuses it with its own message and stays unlicensed.
				Dialog refused;
				lock (Dialog.Showing) refused = Assert.Single(Dialog.Showing, d => refusal(d));
				refused.Dismiss();
				Assert.Equal(AppResources.Licensing_NotLicensed_Body, ((TextView)view.GetChildAt(8)).Text);
				// After the refusal is dismissed the status text is unchanged and LicenseCodeValid
				// stays false.
				Assert.False(AppSettings.Instance.EnterpriseSettings.LicenseCodeValid);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void DeviceConfigurationScreenSavesAndAppliesADecoderToTheScanner()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// ShowDeviceConfiguration(null) opens OptionListActivity, whose view model
				// provides the option list as reader-writers through which the brightness is set.
				AppSettings.Instance.DeviceConfigurationSettings.ShowDeviceConfiguration(null);
				Host.Pump(() => ActivityThread.Current is OptionListActivity);
				var screen = Assert.IsType<OptionListActivity>(ActivityThread.Current);
				var options = ((Calcium.ComponentModel.IProvider<System.Collections.Generic.IList<Calcium.UserOptionsModel.IUserOptionReaderWriter>>)screen.ViewModel).ProvidedItem;
				options.Single(o => o.UserOption.Title == "Illumination Brightness").Setting = 7;
				// Leaving the screen with back comes before the checks that the value reached both
				// the stored EmdkDeviceConfiguration and the scanner.
				Host.Command("back");

				var saved = Dependency.Resolve<Lanrabex.Browser.Data.IBrowserDatabase>().SelectDeviceConfigurationsAsync().Result;
				Assert.Equal(7, saved.OfType<Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.EmdkDeviceConfiguration>().Single().IlluminationBrightness);
				var service = Dependency.Resolve<Lanrabex.Browser.Enterprise.IBarcodeScanningService>();
				// The service's private scanner field is read by reflection, and its AppliedConfig
				// is walked dynamically down to the imager's illumination brightness.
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
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// The number of toasts shown so far is taken so Skip searches only toasts raised
				// by the purchase.
				int toasts = Android.Widget.Toast.Shown.Count;
				var main = (MainViewModel)Dependency.Resolve<IMainViewModel>();
				main.BuyFullVersionCommand.Execute(null);
				Host.Pump();

				// The store's answer is unpaid: the app says so and stays unlicensed, with no thanks for a purchase.
				Assert.Contains(AppResources.Global_ProblemCommunicatingWithServer, Android.Widget.Toast.Shown.Skip(toasts));
				// LicensedCachedValue stays false and no showing dialog contains the purchase
				// thanks.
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
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				var nag = Dependency.Resolve<Lanrabex.Browser.Licensing.INagScreenController>();
				// The controller's private timer is read by reflection and its interval cut to 10
				// ms, so the dialog appears within the 5-second pump.
				var timer = (System.Timers.Timer)nag.GetType().GetField("timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(nag);
				timer.Interval = 10; // the first nag comes 30 to 60 seconds after the start
				string caption = AppResources.Dialogs_EvaluationVersion_Caption;
				Host.Pump(() => { lock (Dialog.Showing) return Dialog.Showing.Any(d => d.Title == caption); }, 5000);

				Dialog shown;
				lock (Dialog.Showing) shown = Assert.Single(Dialog.Showing, d => d.Title == caption);
				// The nag dialog is picked out by its caption, and its view tree must contain
				// NagScreenView.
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
			// After Install, UrovoDevice.Settings records each call's arguments under its method
			// name; the int 1234 arrives as the long 1234L.
			Android.Device.UrovoDevice.Install();
			var manager = new Android.Device.DeviceManager();

			Assert.True(manager.SetCurrentTime(1234));
			manager.SetLockTaskMode("com.example", true);

			Assert.Equal(new object[] { 1234L }, Android.Device.UrovoDevice.Settings["setCurrentTime"]);
			Assert.Equal(new object[] { "com.example", true }, Android.Device.UrovoDevice.Settings["setLockTaskMode"]);
		}
	}
}
