/*
 * Keeps the industrial-build device license current by asking a license server about this product
 * and device with an API key, then storing the resulting valid flag and payload in the enterprise
 * settings. Checks run on entering the foreground and on user request; userRequested only chooses
 * which dialogs and toasts appear. When the server gives no status, the stored payload is
 * re-evaluated instead. Any change of the valid flag is published as a
 * ChildLicensedStateChangedMessage.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Runtime;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;
using Newtonsoft.Json;
using Lanrabex.Browser.Settings;
using Lanrabex.Licensing;
using Lanrabex.Browser.Services;
using Lanrabex.ServiceModel;
using Log = Calcium.Logger;
using Lanrabex.Licensing.LicenseModel;

namespace Lanrabex.Browser.Enterprise.Licensing
{
	internal partial class ManagedLicenseService : ServiceBase, IManagedLicenseService, IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		bool checking;
		TimeSpan periodBetweenChecks = TimeSpan.FromMinutes(5);
		readonly object checkingLock = new object();

		#region Construction
		public ManagedLicenseService()
		{
			this.Initialized += HandleInitialized;
		}

		void HandleInitialized(object sender, EventArgs e)
		{
			Messenger.Subscribe(this);
		}

		#endregion

		#region Implementation of IManagedLicenseService

		public Task<bool> IsLicensedAsync()
		{
			// Re-applies the stored payload first, so an expiry that has passed since the last
			// check turns the flag false before it is read.
			TrySetLicenseFromExisting();
			return Task.FromResult(AppSettings.Instance.EnterpriseSettings.LicenseCodeValid);
		}

		public async Task CheckStatusSafelyAsync()
		{
			try
			{
				await CheckStatusAsync(userRequested: false);
			}
			catch (Exception e)
			{
				Log.Warn("Unable to check license status.", e);
			}
		}

		public void RemoveLicense()
		{
			var settings = AppSettings.Instance.EnterpriseSettings;
			settings.LicenseCodeValid = false;
			settings.LicensedJwtPayload = null;
		}

		#endregion

		private string ProductId => EncryptedStrings.Licensing.IndustrialBrowserProductId;

		private string DeviceId => UserIdentifiers.GetDeviceId();

		public async Task CheckStatusAsync(bool userRequested)
		{
			if (!DeploymentConfiguration.Industrial)
				return;

			// Unlocked early exit for the common busy case; the test is repeated under the lock
			// because two callers can both pass this one. The finally block clears the flag on
			// every return below.
			if (checking)
				return;

			lock (checkingLock)
			{
				if (checking)
					return;

				checking = true;
			}

			try
			{
				if (!Dependency.Resolve<INetworkConnectionService>().Connected)
				{
					if (userRequested)
						DialogService.ShowToastAsync(AppResources.Global_NoNetworkConnection);
					return;
				}


				DialogService.ShowToastAsync(AppResources.Global_Checking);

				// A key read from the file takes precedence and is saved to settings. With no file
				// or an empty one the saved key is used, and with neither the check ends silently.
				string key = (await TryGetKeyFromFileAsync()).Value;

				var settings = AppSettings.Instance.EnterpriseSettings;
				if (!string.IsNullOrWhiteSpace(key))
				{
					settings.LicensingApiKey = key;
				}
				else
				{
					key = settings.LicensingApiKey;
				}

				if (string.IsNullOrWhiteSpace(key))
				{
					return;
				}

				var client = new DeviceClient();
				if (settings.LicensingUseDevServer)
				{
					client.LocalDebugEnabled = true;
					client.DebugUrl = @"http://203.0.113.135:7072";
				}

				StatusJwtPayload status = null;
				try
				{
					status = await client.GetStatusAsync(ProductId, DeviceId, key, EncryptedStrings.Licensing.LiciumPublicKey);
				}															
				catch (Exception e)
				{
					Log.Warn("Unable to retrieve license status from DeviceClient.", e);

					// On a user-requested check a server error ends the check after the error
					// dialog. On a background check status stays null and the stored payload is
					// used below.
					if (userRequested)
					{
						DialogService.ShowErrorAsync(AppResources.Options_LicenseServerUnreachableMessage + Environment.NewLine + e.Message);
						return;
					}
				}

				if (status == null)
				{
					Log.Warn("Return license status is null.");
					TrySetLicenseFromExisting();
					return;
				}

				var oldLicensedState = settings.LicenseCodeValid;
				if (status.Licensed)
				{
					// The server's payload is applied only if its product and device match;
					// otherwise the valid flag keeps its old value.
					SetStatusAccordingToLicense((LicensedJwtPayload)status);
					if (settings.LicenseCodeValid)
					{
						// A background check toasts only on a false-to-true change, so a device
						// that stays licensed is not notified on every foreground.
						if (userRequested)
							DialogService.ShowMessageAsync(AppResources.Licensing_LicenseImportedSuccessfullyMessage_Body, AppResources.Global_Success);
						else if (!oldLicensedState)
							DialogService.ShowToastAsync(AppResources.Licensing_LicenseImportedSuccessfullyMessage_Body);
					}
					else
					{
						if (userRequested)
							DialogService.ShowToastAsync(AppResources.Licensing_NotLicensed_Body + " (invalid)");
					}
				}
				else
				{
					settings.LicenseCodeValid = false;
					settings.LicensedJwtPayload = null;
					if (userRequested)
					{
						DialogService.ShowToastAsync(AppResources.Licensing_NotLicensed_Body);
					}
				}

				// Compared with the value captured before this check, so a license that becomes
				// invalid, for example an expired one, is also published.
				if (settings.LicenseCodeValid != oldLicensedState)
				{
					await Messenger.PublishAsync(new ChildLicensedStateChangedMessage(sender: this, isLicensed: settings.LicenseCodeValid));
				}
			}
			finally
			{
				lock (checkingLock)
					checking = false;
			}
		}

		private void TrySetLicenseFromExisting()
		{
			try
			{
				var payload = AppSettings.Instance.EnterpriseSettings.LicensedJwtPayload;
				if (payload != null)
				{
					SetStatusAccordingToLicense(payload);
				}
			}
			catch (Exception e)
			{
				Log.Error("Unable to set license from existing license code.", e);
			}
		}

		/// <summary>
		/// Leaves settings unchanged when the payload belongs to another product or device. A
		/// matching payload is always stored even when expired: an expiry of yesterday sets the
		/// flag false but keeps the payload for later re-evaluation.
		/// </summary>
		private void SetStatusAccordingToLicense(LicensedJwtPayload payload)
		{
			AssertArg.IsNotNull(payload, nameof(payload));
			var settings = AppSettings.Instance.EnterpriseSettings;

			if (payload.ProductId == ProductId && payload.DeviceSerial == DeviceId)
			{
				if (payload.LicenseExpiryDateUtc != null)
				{
					settings.LicenseCodeValid = (payload.LicenseExpiryDateUtc.Value >= DateTime.UtcNow);
				}
				else
				{
					settings.LicenseCodeValid = true;
				}

				settings.LicensedJwtPayload = payload;
			}
		}

		public async Task<TryGetResult<string>> TryGetKeyFromFileAsync()
		{
			var filePath = Dependency.Resolve<IStringParserService>().Parse(WellKnownUrls.ApiKeyFile);
			var uri = new Uri(filePath, UriKind.Absolute);
			string path = uri.LocalPath;

			var permissionsResult = await Dependency.Resolve<IPermissionsService>().ArePermissionsGranted(new System.Collections.Generic.List<PermissionTo>
			{
				PermissionTo.ReadExternalStorage,
				PermissionTo.WriteExternalStorage
			}, AppResources.Permissions_Rationale_LicenseFile);
			// Both storage permissions must be granted and the file must exist, otherwise the
			// default result is returned. Trimming keeps surrounding whitespace or a trailing
			// newline out of the key.
			if (permissionsResult.Item1 && System.IO.File.Exists(path))
			{
				string read = System.IO.File.ReadAllText(path).Trim();
				return new TryGetResult<string>(true, read);
			}

			return new TryGetResult<string>();
		}

		async Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			// Only entering the foreground triggers a check. CheckStatusSafelyAsync logs any
			// failure, so the unawaited task never surfaces an exception.
			if (message.State == ApplicationLifeCycleState.EnteredForeground)
			{
				// Do not block main thread to lay stress on main thread actions.
				Task.Run(async () => { await CheckStatusSafelyAsync(); });
			}
		}

		private void ShowLicenseInvalidError(object errorCode)
		{
			SafeExecutor.BeginSafeInvoke(() =>
			{
				var combinedMessage = Environment.NewLine + string.Format(AppResources.Global_ErrorCode_Format1, errorCode);
				DialogService.ShowErrorAsync(AppResources.EnterpriseLicensingService_LicenseInvalid_Message + combinedMessage);
			});
		}
	}
}
