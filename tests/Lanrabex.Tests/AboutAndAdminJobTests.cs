/*
 * Drives the launched app through the host's text commands to check four things: the launchpad's
 * About and Downloads buttons, Enterprise administration's password, reset and licence screens,
 * device-admin activation, and the main menu's orientation lock. Each test returns early when
 * Fresh.Elsewhere(this) says so and starts the app through Launch. Each sends "quit" in its
 * finally block, so the next test in the serialized "Device" collection finds the app closed.
 * Results are read from the "dump" text, the external intents recorded by ActivityThread, the
 * current activity and AppSettings.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidHost;
using Calcium;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The launchpad's About and Downloads buttons, the main menu's Enterprise administration and orientation lock, through the started app.</summary>
	[Collection("Device")]
	public class AboutAndAdminJobTests
	{
		/// <summary>
		/// Starts the app and taps past the welcome screen only when its skip button shows in the
		/// dump. It returns the concrete main view model from the container, so tests can read
		/// command captions and the selected tab.
		/// </summary>
		static MainViewModel Launch()
		{
			Host.Launch();
			if (Host.Command("dump").Contains("#Welcome_SkipButton"))
				Host.Command("tap Welcome_SkipButton");
			return (MainViewModel)Dependency.Resolve<IMainViewModel>();
		}

		/// <summary>
		/// Searches the recorded external intents for one with the given action. The list stays
		/// locked while it is enumerated, so an intent recorded on another thread can't change it
		/// mid-search.
		/// </summary>
		static bool Sent(string action)
		{
			lock (ActivityThread.ExternalIntents) return ActivityThread.ExternalIntents.Any(i => i.Action == action);
		}

		[Fact]
		public void LaunchpadAboutSendsFeedbackListsTheLogAndItsButtonsOpenHelpAndDownloads()
		{
			if (Fresh.Elsewhere(this)) return;
			var main = Launch();
			try
			{
				// The launchpad opens by tapping the caption of its toggle command. The same tap
				// closes it again after Downloads.
				Host.Command("tap \"" + main.Commands.ToggleLaunchPadCommand.Text + "\"");
				Host.Command("tap Launchpad_About_IconButton");
				Assert.Contains("\"" + AppResources.About_Title + "\"", Host.Command("dump"));
				Host.Command("tap \"Send feedback\"");
				Assert.True(Sent(Intent.ActionSendto), "no feedback mail");

				Host.Command("tap \"" + AppResources.About_ViewLog + "\"");
				// The answer is built from the current UTC date's day, month and two-digit year,
				// and is then typed in reverse order.
				var code = DateTime.UtcNow.Day + "" + DateTime.UtcNow.Month + DateTime.UtcNow.Year.ToString().Substring(2);
				Host.Command("text \"Enter developer console passcode.\" EditText " + new string(code.Reverse().ToArray()));
				Host.Command("tap \"Dialog ok\"");
				// The log fills in asynchronously, so the test pumps until a row showing "Info"
				// appears in the dump.
				Assert.True(Host.Pump(() => Host.Command("dump").Contains("\"Info\"")), "no log rows listed");
				// The two back presses leave the log screen and then About, which returns to the
				// launchpad for the Downloads button.
				Host.Command("back");
				Host.Command("back");

				Host.Command("tap Launchpad_Downloads_IconButton");
				Assert.True(Sent(DownloadManager.ActionViewDownloads), "no view-downloads intent");
				Host.Command("tap \"" + main.Commands.ToggleLaunchPadCommand.Text + "\"");
				Host.Command("tap \"?\"");
				// The null-conditional reads allow for no tab being selected, or no URI yet, while
				// the help page is still opening.
				Assert.True(Host.Pump(() => main.SelectedBrowserViewModel?.Uri?.ToString() == WellKnownUrls.AppHelp), "help page not open");
			}
			finally
			{
				Host.Command("quit");
			}
		}

		/// <summary>
		/// Types the text into the EditText of the dialog showing this prompt, then confirms it
		/// with that dialog's OK button.
		/// </summary>
		static void Answer(string prompt, string text)
		{
			Host.Command("text \"" + prompt + "\" EditText " + text);
			Host.Command("tap \"Dialog ok\"");
		}

		[Fact]
		public void EnterpriseAdministrationSetsAPasswordAsksForItResetsAndShowsTheLicence()
		{
			if (Fresh.Elsewhere(this)) return;
			var main = Launch();
			try
			{
				// The prompt is formatted with 8 so it matches the shown text exactly. The
				// five-letter "short" must leave that prompt open, while the nine-letter
				// "longpass1" goes on to the confirm prompt.
				string item = main.Commands.ShowEnterpriseAdministrationCommand.Text, enter = string.Format(AppResources.Enterprise_EnterPasswordDialog_Message_Format1, 8);
				// Enabling the dimmer first gives the later reset a changed setting to undo.
				Host.Command("key Menu");
				Host.Command("tap \"Dimmer enable\"");
				Host.Command("key Menu");
				Host.Command("tap \"" + item + "\"");
				Host.Command("tap \"Set a configuration password\"");
				Host.Command("tap \"Dialog ok\"");
				Answer(enter, "short");
				Assert.Contains("\"" + enter + "\"", Host.Command("dump"));
				Answer(enter, "longpass1");
				Answer(AppResources.Enterprise_ConfirmPasswordDialog_Message, "longpass1");
				// Signing out leaves administration, so the main activity must be current again.
				Host.Command("tap \"Sign out\"");
				Assert.IsType<MainActivity>(ActivityThread.Current);

				Host.Command("key Menu");
				Host.Command("tap \"" + item + "\"");
				// A wrong password keeps the user on the main activity. Only the password set
				// above opens the administration activity.
				Answer(AppResources.Enterprise_EnterConfigurationPassword_Message, "wrongpass");
				Assert.IsType<MainActivity>(ActivityThread.Current);
				Host.Command("key Menu");
				Host.Command("tap \"" + item + "\"");
				Answer(AppResources.Enterprise_EnterConfigurationPassword_Message, "longpass1");
				Assert.IsType<EnterpriseAdministrationActivity>(ActivityThread.Current);

				Assert.True(AppSettings.Instance.DimmerEnabled);
				Host.Command("tap \"Reset configuration\"");
				Host.Command("tap \"Dialog ok\"");
				// The restart message arrives asynchronously after the reset is confirmed.
				Assert.True(Host.Pump(() => Host.Command("dump").Contains(AppResources.App_PleaseRestart)), "no restart message");
				Host.Command("tap \"Dialog ok\"");
				Assert.False(AppSettings.Instance.DimmerEnabled);
				// After the reset no password is set, so the entry for disabling it is shown
				// disabled.
				Assert.Contains("\"" + AppResources.Enterprise_DisableAdministrationPassword + "\" (disabled)", Host.Command("dump"));

				Host.Command("tap \"Manage license\"");
				Assert.Contains("\"" + AppResources.Licensing_NotLicensed_Body + "\"", Host.Command("dump"));
				// A blank licence file, picked in the screen's file picker, is refused.
				string folder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
				// The file is written to the external storage root, with a single space as its
				// content, so the import picker lists it.
				System.IO.Directory.CreateDirectory(folder);
				System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "blank.lic"), " ");
				Host.Command("tap \"" + AppResources.Global_Import + "\"");
				Host.Command("tap \"blank.lic\"");
				Host.Command("tap \"Dialog ok\"");
				Assert.Contains("\"" + AppResources.Licensing_NotLicensed_Body + "\"", Host.Command("dump"));
				Assert.False(AppSettings.Instance.EnterpriseSettings.LicenseCodeValid);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void MakeDeviceAdminAsksTheSystemToActivateTheAppsOwnReceiver()
		{
			if (Fresh.Elsewhere(this)) return;
			var main = Launch();
			try
			{
				Host.Command("key Menu");
				Host.Command("tap \"" + main.Commands.ShowEnterpriseAdministrationCommand.Text + "\"");
				Host.Command("tap \"" + AppResources.EnterpriseAdministrationView_Button_MakeDeviceAdmin + "\"");
				Host.Command("tap \"Dialog ok\"");
				Intent request;
				lock (ActivityThread.ExternalIntents)
					request = ActivityThread.ExternalIntents.Last(i => i.Action == Android.App.Admin.DevicePolicyManager.ActionAddDeviceAdmin);
				var admin = (ComponentName)request.GetParcelableExtra(Android.App.Admin.DevicePolicyManager.ExtraDeviceAdmin);

				// The system enables the receiver the request names: it must be one the app declares.
				var receiver = typeof(MainActivity).Assembly.GetType(admin.ClassName);
				// The class name is the failure message, so a failed run shows which component the
				// request named.
				Assert.True(receiver != null && receiver.IsSubclassOf(typeof(Android.App.Admin.DeviceAdminReceiver)), admin.ClassName);
				((Android.App.Admin.DeviceAdminReceiver)Activator.CreateInstance(receiver)).OnReceive(ActivityThread.Current,
					new Intent(Android.App.Admin.DeviceAdminReceiver.ActionDeviceAdminEnabled));
				// Only after the receiver handles the enabled broadcast must the admin service
				// report that the app is a device admin.
				Assert.True(Dependency.Resolve<Lanrabex.Browser.Services.IDeviceAdminService>().IsAdmin());
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void MainMenuLocksTheOrientationAndUnlocksIt()
		{
			if (Fresh.Elsewhere(this)) return;
			Launch();
			try
			{
				Host.Command("key Menu");
				Host.Command("tap \"Lock orientation\"");
				// Locking requests portrait here, and unlocking returns to Unspecified. Each
				// change also swaps the menu entry's caption.
				Assert.Equal(Android.Content.PM.ScreenOrientation.Portrait, ActivityThread.Current.RequestedOrientation);
				Host.Command("key Menu");
				Assert.Contains("\"Unlock orientation\"", Host.Command("dump"));
				Host.Command("tap \"Unlock orientation\"");
				Assert.Equal(Android.Content.PM.ScreenOrientation.Unspecified, ActivityThread.Current.RequestedOrientation);
				Host.Command("key Menu");
				Assert.Contains("\"Lock orientation\"", Host.Command("dump"));
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
