/*
 * Changes Appearance settings through the Options screen and checks they still hold after a
 * relaunch on the same data folder. Each test makes a unique folder and runs two steps through
 * Fresh.Run in order: the first launches, changes the setting and quits, and the second launches
 * again and checks the stored value. Launch dismisses the "New in this version" dialog when it
 * appears. TabFill and TextZoom read the live values from the tab header view and the single
 * WebView.
 */
using System;
using System.IO;
using Android.App;
using Android.Views;
using AndroidHost;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The Options screen's Appearance row and range sliders through the started app, kept over a relaunch on the same data.</summary>
	[Collection("Device")]
	public class AppearanceJobTests
	{
		/// <summary>
		/// Finds the tab header text view in the current activity and returns its parent's
		/// background colour.
		/// </summary>
		static Android.Graphics.Color? TabFill() => ((View)ViewHost.Find(ActivityThread.Current, "header_text_view").Parent).BackgroundColorValue;

		/// <summary>
		/// Runs the app on the given data folder. A "New in this version" dialog is closed with its
		/// OK button so it does not cover the screen.
		/// </summary>
		static void Launch(string folder)
		{
			Host.Launch(null, folder);
			if (Host.Command("dump").Contains("New in this version"))
				Host.Command("tap \"Dialog ok\"");
		}

		[Fact]
		public void TabFillColourChosenInAppearanceFillsTheTabHeaderAfterRelaunch()
		{
			// A new GUID folder gives each run empty data, and both steps share it so the second
			// sees what the first saved.
			string folder = Path.Combine(Path.GetTempPath(), "android-host", "appearance-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(ChooseTabFill), folder);
			Fresh.Run(GetType(), nameof(TabFillKept), folder);
		}

		static void ChooseTabFill(string folder)
		{
			Launch(folder);
			var before = TabFill();
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			// The Appearance section must not offer a hub background image.
			Assert.DoesNotContain("Hub background image", Host.Command("dump"));
			Host.Command("tap \"Browser tab background\"");
			Host.Command("tap \"#F44336\"");
			// Cancel must leave the tab fill as it was before the colour was picked, which the
			// assert after back checks.
			Host.Command("tap \"Cancel\"");
			Host.Command("back");
			Assert.Equal(before, TabFill());
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("tap \"Browser tab background\"");
			Host.Command("tap \"#F44336\"");
			Host.Command("tap \"Dialog ok\"");
			Host.Command("back");
			// #F44336 is red 0xF4 = 244, green 0x43 = 67, blue 0x36 = 54, fully opaque.
			Assert.Equal(Android.Graphics.Color.Argb(255, 244, 67, 54), TabFill());
			Host.Command("quit");
		}

		static void TabFillKept(string folder)
		{
			Launch(folder);
			Assert.Equal(Android.Graphics.Color.Argb(255, 244, 67, 54), TabFill());
			Host.Command("quit");
		}

		/// <summary>
		/// Assert.Single fails unless exactly one WebView exists.
		/// </summary>
		static int TextZoom() => Assert.Single(Host.WebViews()).Settings.TextZoom;

		[Fact]
		public void WebPageTextSizeSlidTo1Point5ZoomsThePageTo150AfterRelaunch()
		{
			string folder = Path.Combine(Path.GetTempPath(), "android-host", "textsize-" + Guid.NewGuid().ToString("N"));
			Fresh.Run(GetType(), nameof(SlideTextSize), folder);
			Fresh.Run(GetType(), nameof(TextZoomKept), folder);
		}

		static void SlideTextSize(string folder)
		{
			Launch(folder);
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("slide \"Web page text size\" 150");
			// A slider value of 150 must show as "1.5" beside the slider, and the page's TextZoom
			// must become 150.
			Assert.Matches("\"Web page text size\"\\s+SeekBar\\s+TextView \"1.5\"", Host.Command("dump"));
			Host.Command("back");
			Assert.Equal(150, TextZoom());
			Host.Command("quit");
		}

		static void TextZoomKept(string folder)
		{
			Launch(folder);
			Assert.Equal(150, TextZoom());
			Host.Command("quit");
		}
	}
}
