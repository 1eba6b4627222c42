/*
 * Launches the app on the device host and checks that MainActivity inflated its layout with the
 * tab strip, application bar and address bar text box, found by resource id; quit is sent even
 * when an assert fails.
 */
using Android.Widget;
using AndroidHost;
using Lanrabex.Browser;
using Lanrabex.Browser.Controls;
using Lanrabex.UI.Controls;
using Xunit;

namespace Lanrabex.Tests
{
	[Collection("Device")]
	public class AndroidMainLayoutTests
	{
		[Fact]
		public void MainActivityInflatesItsLayoutWithTheAddressBarTabStripAndApplicationBar()
		{
			if (Fresh.Elsewhere(this)) return;
			var activity = Host.Launch();
			try
			{
				Assert.IsType<MainActivity>(activity);
				Assert.NotNull(activity.FindViewById<TabStrip>(Resource.Id.browserTabStrip));
				Assert.NotNull(activity.FindViewById<ApplicationBar>(Resource.Id.appBar));
				Assert.NotNull(activity.FindViewById<EditText>(Resource.Id.AddressBar_EditText));
			}
			finally
			{
				Host.Command("quit");
			}
		}
	}
}
