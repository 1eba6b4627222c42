/*
 * Drives the running app through Host commands to turn the dimmer on, set its level with the
 * Options slider and read the overlay view's alpha. It then checks that taps still reach the tab
 * menu under the overlay and that turning the dimmer off removes it.
 */
using Android.App;
using Android.Views;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The dimmer's overlay on the main screen, through the started app.</summary>
	[Collection("Device")]
	public class DimmerJobTests
	{
		/// <summary>
		/// Opens Options from the menu, moves the dimmer slider and goes back; as the assertions
		/// show, 7000 gives alpha 0.7 and 3000 gives 0.3.
		/// </summary>
		static void SlideLevel(int value)
		{
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("slide \"Dimmer level\" " + value);
			Host.Command("back");
		}

		[Fact]
		public void DimmerOverlayShowsAtTheSlidersLevelLetsTapsThroughAndGoesWhenOff()
		{
			if (Fresh.Elsewhere(this)) return;
			Host.Launch();
			try
			{
				// The welcome screen is skipped only when the dump lists its skip button, so the
				// test works whether or not it appears.
				if (Host.Command("dump").Contains("#Welcome_SkipButton"))
					Host.Command("tap Welcome_SkipButton");
				Host.Command("key Menu");
				Host.Command("tap \"Dimmer enable\"");
				SlideLevel(7000);
				Assert.Contains("#MainView_Overlay_DimmerOverlay", Host.Command("dump"));
				// The same view reference is read again after the second slide, so the level must
				// change this overlay in place, not replace it.
				View overlay = ViewHost.Find(ActivityThread.Current, "MainView_Overlay_DimmerOverlay");
				Assert.Equal(0.7f, overlay.Alpha);
				SlideLevel(3000);
				Assert.Equal(0.3f, overlay.Alpha);

				// The tab header's menu button and the tab menu lie below the overlay, and taps reach them.
				Host.Command("tap header_menu_view");
				Assert.Contains("\"Close all but selected\"", Host.Command("dump"));
				Host.Command("tap \"Close all but selected\"");
				Assert.DoesNotContain("\"Close all but selected\"", Host.Command("dump"));

				Host.Command("key Menu");
				Host.Command("tap \"Dimmer disable\"");
				Assert.DoesNotContain("#MainView_Overlay_DimmerOverlay", Host.Command("dump"));
			}
			finally
			{
				// Quitting in finally closes the app even when an assertion fails, so the next
				// test's launch starts clean.
				Host.Command("quit");
			}
		}
	}
}
