/*
 * Calls the licensing code directly, without launching the app. The constructor puts a test
 * DialogService, a SQLite-backed settings service and the application context into Dependency.
 * Each fact then calls one licensing service and checks its result along with the dialogs and
 * toasts that DialogService recorded. The facts cover a licence with a forged signature, a server
 * that refuses a status check, and store purchases that come to nothing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Calcium;
using Calcium.DialogModel;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise.Licensing;
using Lanrabex.Browser.Licensing;
using Lanrabex.Browser.Data;
using Lanrabex.Licensing;
using Lanrabex.Licensing.LicenseModel;
using Lanrabex.SettingsModel;
using Vendors.Licensing;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>
	/// Facts in one xUnit collection run one at a time. The shared Dependency registrations and the
	/// change to HttpClient.DefaultProxy rely on that.
	/// </summary>
	[Collection("Licensing")]
	public class LicensingTests
	{
		/// <summary>
		/// xUnit builds a new instance for each fact, so each fact sees only the dialogs it caused.
		/// </summary>
		readonly DialogService dialogs = new DialogService();

		public LicensingTests()
		{
			HostSettings.ResourceFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
			HostSettings.ResourceDesignerType = typeof(Resource);
			Dependency.Register<IDialogService>(dialogs);
			// The settings table and service are set up only while none is registered, since the
			// registration outlives a single test instance.
			if (!Dependency.IsRegistered<ISettingsService>())
			{
				SqlLiteConnectionPool.Instance.GetConnection().CreateTable<StorageSetting>();
				var store = new SqliteSettingsStore();
				store.Initialize();
				Dependency.Register<ISettingsService>(new SettingsService(store));
			}
			Dependency.Register<Context>(Application.Context);
		}

		/// <summary>
		/// This is URL-safe base64 with no padding, as JWT segments use: '+' becomes '-', '/'
		/// becomes '_', and trailing '=' is removed.
		/// </summary>
		static string Base64Url(string json) =>
			Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

		async Task<OpenDialog> AnswerNextDialogAsync()
		{
			// Polls up to 500 times at 10 ms, about five seconds, for a dialog. Single then fails
			// if none or more than one is open.
			for (int i = 0; i < 500 && dialogs.OpenDialogs.Count == 0; i++)
				await Task.Delay(10);
			var dialog = dialogs.OpenDialogs.Single();
			// Answers with index 0, which lets the call that opened the dialog carry on.
			dialog.Respond(0);
			return dialog;
		}

		static string ForgedLicence()
		{
			// The expiry is a year ahead in Unix seconds, so time is not what makes the token
			// fail.
			long exp = DateTimeOffset.UtcNow.AddYears(1).ToUnixTimeSeconds();
			// Well formed and claiming a licence for this product and device, but its signature is forged.
			return Base64Url("{\"alg\":\"RS256\",\"typ\":\"JWT\"}") + "." +
				Base64Url("{\"Licensed\":true,\"ProductId\":\"\",\"DeviceSerial\":\"" + UserIdentifiers.GetDeviceId() + "\",\"Exp\":" + exp + "}") + "." +
				Base64Url("forged");
		}

		[Fact]
		public void LicenceNotSignedByTheLicensorDoesNotParse()
		{
			// Any exception passes the test. Parsing against the public key must refuse the token.
			Assert.ThrowsAny<Exception>(() => new DeviceClient().ParseToken(ForgedLicence(), EncryptedStrings.Licensing.LiciumPublicKey));
		}

		[Fact]
		public async Task ImportedLicenceNotSignedByTheLicensorIsRefusedWithTheAppsMessage()
		{
			var importing = new ManagedLicenseService().ImportLicenseWithUIAsync(ForgedLicence());

			var dialog = await AnswerNextDialogAsync();

			Assert.False(await importing);
			// The dialog's text must begin with the app's invalid-licence message.
			Assert.StartsWith("License is invalid.", dialog.Content as string);
		}

		[Fact]
		public async Task StatusCheckAgainstTheRefusingServerGrantsNoStatus()
		{
			using var server = new LicenceServer();
			// The process-wide default proxy is saved so that finally can put it back for later
			// tests.
			var proxy = HttpClient.DefaultProxy;
			// This machine's HTTP proxy setting sends the licence client's requests to the server stand-in.
			HttpClient.DefaultProxy = new WebProxy(server.Url);
			try
			{
				var refused = await Assert.ThrowsAsync<HttpRequestException>(() => new DeviceClient().GetStatusAsync(
					EncryptedStrings.Licensing.IndustrialBrowserProductId, UserIdentifiers.GetDeviceId(), "api-key",
					EncryptedStrings.Licensing.LiciumPublicKey));

				// The refusal must surface as an HttpRequestException that carries the 403 status.
				Assert.Contains("403", refused.Message);
				// A request count above zero shows the call reached the local server through the
				// proxy, so the 403 came from that server and not from somewhere else.
				Assert.True(server.Requests > 0);
			}
			finally
			{
				HttpClient.DefaultProxy = proxy;
			}
		}

		[Fact]
		public async Task SubscriptionBoughtThroughTheStoreEndsUnpaid()
		{
			Dependency.Register<Activity>(new Activity());
			var donator = new GooglePlayDonator();

			var product = await donator.GetProduct();
			await donator.PurchaseSafelyAsync(product);

			var licensing = Dependency.Resolve<IGooglePlayLicensingService>();
			await licensing.CheckStatusAsync();
			// After the purchase, the status check leaves the cached value unlicensed, shows the
			// server-problem toast and opens no dialog.
			Assert.False(licensing.LicensedCachedValue);
			Assert.Contains(dialogs.Toasts, t => t.Body as string == AppResources.Global_ProblemCommunicatingWithServer);
			Assert.Empty(dialogs.OpenDialogs);
		}

		[Fact]
		public async Task HtmlAppPurchaseThroughTheStoreFailsAndLeavesTheProductUnowned()
		{
			Dependency.Register<Activity>(new Activity());
			IInAppPurchaseService purchases = new InAppPurchaseService();

			// Buying by the hosted app's id and product name fails. Neither the combined "pkg_Pro"
			// id nor the app's list of owned products shows the product afterwards.
			Assert.Equal(PurchaseAddInResult.Failed, await purchases.PurchaseProductAsync("pkg", "HtmlApp_Pro"));
			Assert.False(purchases.OwnsProduct("pkg_Pro"));
			Assert.Empty(await purchases.GetOwnedProductsForHostedAppAsync("pkg"));
		}
	}
}
