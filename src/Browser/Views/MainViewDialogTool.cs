/*
 * Checks that a URL string is absolute, then publishes an internal navigation request for it
 * through the messenger resolved from Dependency.
 */
using System;
using Calcium;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Views
{
	class MainViewDialogTool
	{
		public static void OpenUrl(string url)
		{
			// Relative or malformed URLs return without publishing anything; the raw string, not
			// the parsed Uri, is what gets sent.
			if (!Uri.TryCreate(url, UriKind.Absolute, out var nonSpecialUri))
			{
				return;
			}

			var args = new NavigateCommandArgs(url, TabMode.NewIfAvailable, true, 
				NavigationOptions.SaveHistory, null, NavigateRequestOrigin.Internal);

			Dependency.Resolve<Calcium.Services.IMessenger>().PublishAsync(args);
		}
	}
}
