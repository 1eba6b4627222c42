/*
 * Two in-process checks on a started app. The first turns off an option through its switch on the
 * Options screen and expects the setting to be saved once the screen is left. The second gives the
 * passcode dialog a view model with a known code and presses its keys to watch the indicators and
 * the match callback.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Views;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class ScreensTests
	{
		/// <summary>
		/// Flattens a view tree depth first, with each view listed before its children.
		/// </summary>
		static IEnumerable<View> All(View v) => new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).SelectMany(i => All(g.GetChildAt(i))) : new View[0]);

		[Fact]
		public void AnOptionSwitchedOffInTheOptionsScreenIsSavedToTheSettings()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// The option must start on so that switching it off shows a change.
				Assert.True(AppSettings.Instance.RestoreTabsAtStartup);
				Dependency.Resolve<INavigationService>().Navigate("/Options");
				Host.Pump(() => ActivityThread.Current is OptionsTabsActivity, 5000);
				var options = Assert.IsType<OptionsTabsActivity>(ActivityThread.Current);

				// The option's title is found by its exact text, and its row is the title's
				// parent.
				var title = All(options.Window.DecorView).OfType<TextView>().Single(t => t.Text == AppResources.Options_RestoreTabsAtStartup);
				var option = (ViewGroup)title.Parent;
				var toggle = Enumerable.Range(0, option.ChildCount).Select(option.GetChildAt).OfType<CompoundButton>().Single();
				Assert.True(toggle.Checked);
				// Clicking the row's only CompoundButton switches the option off.
				toggle.PerformClick();

				Host.Command("back");
				Host.Pump(() => ActivityThread.Current is not OptionsTabsActivity, 5000);
				// The setting is checked only after the screen is left.
				Assert.False(AppSettings.Instance.RestoreTabsAtStartup);
			}
			finally
			{
				Host.Command("quit");
			}
		}

		[Fact]
		public void ThePasscodeDialogsKeysEnterTheCodeAndItsIndicatorsFollow()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				bool matched = false;
				var dialog = Dependency.Resolve<IPasscodeView>("PasscodeDialog");
				var view = (View)dialog;
				// The callback sets matched, and the code the dialog expects is the digits 2, 0, 2
				// and 6.
				dialog.ViewModel = new PasscodeEntryViewModel(_ => matched = true, new[] { 2, 0, 2, 6 });

				// After three correct digits, indicators one to three are checked, the fourth is
				// not, and the callback has not run.
				foreach (var key in new[] { Resource.Id.Passcode_Button2_PasscodeKey, Resource.Id.Passcode_Button0_PasscodeKey, Resource.Id.Passcode_Button2_PasscodeKey })
					view.FindViewById(key).PerformClick();
				Assert.True(view.FindViewById<CheckBox>(Resource.Id.Passcode_DigitReceivedIndicator3).Checked);
				Assert.False(view.FindViewById<CheckBox>(Resource.Id.Passcode_DigitReceivedIndicator4).Checked);
				Assert.False(matched);

				// The fourth digit completes the code, which makes the view model run the
				// callback.
				view.FindViewById(Resource.Id.Passcode_Button6_PasscodeKey).PerformClick();
				Assert.True(matched);
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
