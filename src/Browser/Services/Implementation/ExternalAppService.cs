using System;
using Android.Content;
using Calcium;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Services.Implementation
{
	/// <summary>
	/// Implements IExternalAppService and provides app specific logic for this Android platform.
	/// </summary>
	public class ExternalAppService : IExternalAppService
	{
		public void OpenVideo(string url, string format = null)
		{
			var uri = Android.Net.Uri.Parse(url);

			var intent = new Intent(Intent.ActionView, uri);
			// Without a format, any video player can handle the intent; StartActivity throws if no
			// app matches.
			if(format == null)
			{
				format = "video/*";
			}
			intent.SetDataAndType(uri, format);
			var context = Calcium.Dependency.Resolve<global::Android.App.Activity>();
			context.StartActivity(intent);
		}
	}
}
