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
		static Android.Graphics.Color? TabFill() => ((View)ViewHost.Find(ActivityThread.Current, "header_text_view").Parent).BackgroundColorValue;

		static void Launch(string folder)
		{
			Host.Launch(null, folder);
			if (Host.Command("dump").Contains("New in this version"))
				Host.Command("tap \"Dialog ok\"");
		}

		[Fact]
		public void TabFillColourChosenInAppearanceFillsTheTabHeaderAfterRelaunch()
		{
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
			Host.Command("tap \"Browser tab background\"");
			Host.Command("tap \"#F44336\"");
			Host.Command("tap \"Cancel\"");
			Host.Command("back");
			Assert.Equal(before, TabFill());
			Host.Command("key Menu");
			Host.Command("tap \"Options\"");
			Host.Command("tap \"Browser tab background\"");
			Host.Command("tap \"#F44336\"");
			Host.Command("tap \"Dialog ok\"");
			Host.Command("back");
			Assert.Equal(Android.Graphics.Color.Argb(255, 244, 67, 54), TabFill());
			Host.Command("quit");
		}

		static void TabFillKept(string folder)
		{
			Launch(folder);
			Assert.Equal(Android.Graphics.Color.Argb(255, 244, 67, 54), TabFill());
			Host.Command("quit");
		}
	}
}
