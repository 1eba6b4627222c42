/*
 * Imports a license token the user supplies and rejects it with an error dialog unless it parses,
 * is a licensed payload, matches this product and device, and has not expired. An accepted payload
 * is applied through SetStatusAccordingToLicense and confirmed to the user.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Lanrabex.Licensing.LicenseModel;
using Log = Calcium.Logger;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Enterprise.Licensing
{
	partial class ManagedLicenseService
	{
		public async Task<bool> ImportLicenseWithUIAsync(string licenseText)
		{
			var client = new DeviceClient();
			if (System.Diagnostics.Debugger.IsAttached)
				client.LocalDebugEnabled = true;

			LicensedJwtPayload payLoad;
			try
			{
				// The "as" cast turns a token of another payload type into null, which the next
				// check reports separately from a parse failure.
				payLoad = client.ParseToken(licenseText, EncryptedStrings.Licensing.LiciumPublicKey) as LicensedJwtPayload;
			}
			catch (Exception e)
			{
				await DialogService.ShowErrorAsync("License is invalid." + e.Message);
				return false;
			}
			
			if (payLoad == null)
			{
				Log.Info("Imported License is null or not LicensedJwtPayload.");
				await DialogService.ShowErrorAsync("License is invalid.");
				return false;				
			}

			if (!payLoad.Licensed)
			{
				await DialogService.ShowErrorAsync("License is invalid.");
				return false;
			}
				
			if (payLoad.ProductId != ProductId || payLoad.DeviceSerial != DeviceId)
			{
				AnalyticsService.SendEvent(Analytics.AnalyticsCategories.Licensing, "Failed to import license.", "No matching product ID.");
				await DialogService.ShowErrorAsync("License file does not contain a valid license for this product.");
				return false;
			}

			if (payLoad.LicenseExpiryDateUtc.HasValue)
			{
				// An expiry exactly equal to now passes here, matching the >= test in
				// SetStatusAccordingToLicense.
				if (payLoad.LicenseExpiryDateUtc.Value < DateTime.UtcNow)
				{
					AnalyticsService.SendEvent(Analytics.AnalyticsCategories.Licensing, "Failed to import license.", "License has expired.");
					await DialogService.ShowErrorAsync("The license is expired.");
					return false;
				}
			}

			SetStatusAccordingToLicense(payLoad);
			AnalyticsService.SendEvent(Analytics.AnalyticsCategories.Licensing, "License imported successfully.", String.Empty);
			await DialogService.ShowMessageAsync("License Imported Successfully.");
			return true;
		}

		public bool LicensedCachedValue
		{
			// Returns the stored flag without re-checking expiry; IsLicensedAsync re-evaluates the
			// stored payload first.
			get { return AppSettings.Instance.EnterpriseSettings.LicenseCodeValid; }
		}
	}
}
