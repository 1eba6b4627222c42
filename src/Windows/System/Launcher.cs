/*
 * Opens a link by starting an Android view intent from the Context resolved through Dependency;
 * LaunchUriAsync converts the Uri to text first, and both methods reject a null argument before
 * building the intent.
 */
using System;
using Calcium;

namespace Windows.System
{
	static class Launcher
	{
		public static void LaunchUriAsync(Uri uri)
		{
			AssertArg.IsNotNull(uri, nameof(uri), nameof(LaunchUriAsync));
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
			Dependency.Resolve<Android.Content.Context>().StartActivity(intent);
		}

		public static void LaunchUrl(string url)
		{
			AssertArg.IsNotNull(url, nameof(url), nameof(LaunchUrl));
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(url));
			Dependency.Resolve<Android.Content.Context>().StartActivity(intent);
		}
	}
}
