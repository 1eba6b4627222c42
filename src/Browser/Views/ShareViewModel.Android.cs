using System;
using Android.Content;
using Android.Content.PM;
using Calcium;

namespace Lanrabex.Browser.Views
{
	public partial class ShareViewModel
	{
		/// <summary>
		/// Opens the messaging app with the page's address as the message.
		/// </summary>
		private void Sms()
		{
			var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("smsto:"));
			intent.PutExtra("sms_body", String.Format(AppResources.Share_Body_Format1, url));
			waitingForResponse = true;
			AnalyticsService.SendSocial("SMS", "Send", url);
			Dependency.Resolve<Context>().StartActivity(intent);
		}

		/// <summary>
		/// Sharing with a device held close needs NFC.
		/// </summary>
		private bool CanShareViaProximity()
		{
			return Dependency.Resolve<Context>().PackageManager.HasSystemFeature(PackageManager.FeatureNfc);
		}

		/// <summary>
		/// Hands the address to the system's share targets, among which NFC (Beam) sends it to a
		/// device held close.
		/// </summary>
		private void ShareViaProximity()
		{
			var intent = new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraText, url);
			waitingForResponse = true;
			AnalyticsService.SendSocial("Proximity", "Send", url);
			Dependency.Resolve<Context>().StartActivity(Intent.CreateChooser(intent, pageTitle));
		}
	}
}
