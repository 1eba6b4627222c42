// Stands in for Calcium's marketplace (app store) service: opens the app's store page through an
// Android VIEW intent, and a mock that opens nothing.
using Android.Content;

namespace Calcium.Services
{
	public interface IMarketplaceService
	{
		/// <summary>True while the installed app is a trial.</summary>
		bool Trial { get; }
		/// <summary>Opens the app's store page.</summary>
		void ShowDetails();
		/// <summary>Opens the store page where the user rates the app.</summary>
		void Review();
	}
}

namespace Calcium.MarketplaceModel
{
	using Calcium.Services;

	public class MarketplaceService : IMarketplaceService
	{
		/// <summary>No store can confirm a full purchase here, so the app counts as a trial.</summary>
		public bool Trial => true;

		static void Open(string uri)
		{
			var context = Dependency.TryResolve(out Context registered) ? registered : Android.App.Application.Context;
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
			intent.AddFlags(ActivityFlags.NewTask);
			context.StartActivity(intent);
		}

		public void ShowDetails() => Open("market://details?id=" + Android.App.Application.Context.PackageName);

		public void Review() => ShowDetails();
	}

	/// <summary>Used in debug builds: opens no store page.</summary>
	public class MockMarketplaceService : IMarketplaceService
	{
		public bool Trial { get; set; }
		public void ShowDetails() { }
		public void Review() { }
	}
}
