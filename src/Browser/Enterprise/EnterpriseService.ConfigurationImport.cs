/*
 * Reads a zipped configuration from a stream, a local file or an HTTP URL, turns its first entry
 * into UTF-8 XML and applies it. File and HTTP reads skip the import when the source is not newer
 * than a given time, and a successful import records the current time as the threshold for the
 * next check. ImportConfigurationAsync applies each XML section independently to bookmarks, tiles,
 * options, registered settings, password, menu, data deletion, theme, URL rules and device
 * configuration, then publishes an options-changed message. The UI variant also marks the user as
 * authenticated, clears the stored threshold and publishes role and option changes.
 */
using Android.Webkit;
using Calcium;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Favourites;
using Lanrabex.Browser.MenuModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Services.Permissions;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Views;
using Lanrabex.Storage;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseService : IEnterpriseService
	{
		/// <summary>
		/// Reads the first ZIP entry from the stream and decodes it as UTF-8.
		/// </summary>
		public async Task<string> GetConfigurationXmlFromArchiveAsync(Stream stream)
		{
			return ConvertConfigurationFileBytesToXmlString(await UnzipConfigurationFileAsync(stream));
		}

		/// <summary>
		/// <para>
		/// Unzip the bytes of the first file in the archive. The configuration ZIP archive only contains
		/// one file, so the first one is the one desired.
		/// </para>
		/// </summary>
		/// <returns>The bytes of the the first file in the archive.</returns>
		private static async Task<byte[]> UnzipConfigurationFileAsync(Stream inputStream)
		{
			// Disposing the ZIP stream also closes the stream passed in.
			using (var archiveStream = new Java.Util.Zip.ZipInputStream(inputStream))
			{
				// Get first file in archive.
				var configEntry = archiveStream.NextEntry;

				// Check an entry exists.
				if (configEntry == null)
					throw new InvalidOperationException("Zip file does not contain a configuration entry.");

				// Create a buffer for the transfer.
				byte[] buffer = new byte[16384];
				using (var outStream = new MemoryStream())
				{
					// Read into bufffer
					int count;
					// Read returns zero or less at the end of the current entry, so only the first
					// entry's bytes are copied even if the archive holds more.
					while ((count = archiveStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						// Write to stream
						outStream.Write(buffer, 0, count);
					}

					// Return contents as bytes for use with other extension methods to convert to useable strings, etc.
					return outStream.ToArray();
				}
			}
		}

		/// <summary>
		/// Downloads the configuration file at a URI and applies it.
		/// </summary>
		/// <param name="uri">The URI of the configuration file.</param>
		/// <param name="applyIfModifiedAfter">If specified, the configuration file will not be applied unless modified after the specified <see cref="DateTimeOffset"/>.</param>
		/// <returns>If the configuration was applied, <see langword="true"/>; otherwise, <see langword="false"/>.</returns>
		public async Task<bool> ApplySettingsAtUriAsync(Uri uri, DateTimeOffset? applyIfModifiedAfter = null)
		{
			// A null URI throws here before any file or network access.
			AssertArg.IsNotNull(uri, nameof(uri));

			// A file URI takes the on-device path; any other scheme is sent to HttpClient.
			if (uri.IsFile)
				return await ApplySettingsUsingFileUriAsync(uri, applyIfModifiedAfter);

			return await ApplySettingsUsingHttpUriAsync(uri, applyIfModifiedAfter);
		}
		private async Task<bool> ApplySettingsUsingFileUriAsync(Uri uri, DateTimeOffset? applyIfModifiedAfter = null)
		{
			// The URI's path part is used directly as a file system path.
			string path = uri.PathAndQuery;

			// if using external storage (not for example, any internal dir),
			// also ensure the permission is granted.
			if (path.StartsWith(WellKnownStoragePaths.ExternalStoragePath, StringComparison.OrdinalIgnoreCase))
			{
				// check permission
				if (!await Dependency.Resolve<Services.IPermissionsService>().IsExternalStoragePermissionGranted())
					return false;
			}

			// get whether the file exists.
			if (!File.Exists(path))
			{
				Log.Info("MDM deployed configuration file does not exist at " + uri.ToString());
				return false;
			}

			// check if the file is modified since it was last downloaded the latest
			// - this is usually not checked if an explict URL is passed in,
			// since it may not be accessible via WebClient lastModified, or else they would
			// use that instead - for use on-device file system instead, etc.
			if (applyIfModifiedAfter != null)
			{
				// The local write time is converted to a DateTimeOffset for the comparison. For
				// example, if the last import was at 10:00 and the file was written at 09:30, it
				// is skipped; a write at 10:05 is applied.
				DateTime lastUpdated = File.GetLastWriteTime(path);
				DateTimeOffset fileModificationFromRemote = applyIfModifiedAfter.Value;
				if (lastUpdated <= fileModificationFromRemote)
				{
					Log.Debug("Configuration file has not been updated. Skipping application of file configuration.");
					return false;
				}
			}

			// read the bytes from the file
			byte[] originalBytes = File.ReadAllBytes(path);

			// Unzip!
			byte[] unzippedBytes = await UnzipBytes(originalBytes);

			// The file is read whole into memory before it is unzipped.
			await ImportConfigurationFromBytesAsync(unzippedBytes);

			return true;
		}
		private Settings.EnterpriseSettings EnterpriseSettings
		{
			// Lazily caches the application's EnterpriseSettings on the first read; the backing
			// field is declared with the other fields of this class.
			get { return enterpriseSettings_UseProperty ?? (enterpriseSettings_UseProperty = AppSettings.Instance.EnterpriseSettings); }
		}

		private HttpClient httpClient_UseProperty;
		private HttpClient HttpClient
		{
			// One HttpClient is created lazily and reused for every download.
			get { return httpClient_UseProperty ?? (httpClient_UseProperty = new HttpClient()); }
		}


		private async Task<bool> ApplySettingsUsingHttpUriAsync(Uri uri, DateTimeOffset? applyIfModifiedAfter = null)
		{
			// This block runs only before the first request, because the header is present
			// afterwards; HttpClient does not allow its properties to be changed once it has sent
			// a request.
			if (!HttpClient.DefaultRequestHeaders.Contains("user-agent"))
			{
				// A response body larger than 256,000 bytes makes the read throw, which the caller
				// logs.
				HttpClient.MaxResponseContentBufferSize = 256000; // 256 KB
				HttpClient.DefaultRequestHeaders.Add("user-agent", "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2; WOW64; Trident/6.0)");
			}

			// Get file from remote URL
			var response = await HttpClient.GetAsync(uri);
			byte[] originalBytes;
			// check if the file is modified since it was last downloaded the latest
			if (applyIfModifiedAfter != null)
			{
				DateTimeOffset? lastUpdated = response.Content.Headers.LastModified;
				if (lastUpdated != null)
				{
					DateTimeOffset fileModificationFromRemote = applyIfModifiedAfter.Value;
					// When the server sends no Last-Modified header, the file is downloaded and
					// applied every time.
					if (lastUpdated <= fileModificationFromRemote)
					{
						Log.Debug("Configuration file has not been updated. Skipping application of remote configuration.");
						return false;
					}
				}
			}
			// The modification check comes first, so a response that is not newer returns false
			// even when its status is an error; otherwise a failed status throws here.
			response.EnsureSuccessStatusCode();
			originalBytes = await response.Content.ReadAsByteArrayAsync();

			// Unzip!
			byte[] unzippedBytes = await UnzipBytes(originalBytes);

			await ImportConfigurationFromBytesAsync(unzippedBytes);

			return true;
		}

		private async Task ImportConfigurationFromBytesAsync(byte[] unzippedBytes)
		{
			string xml = ConvertConfigurationFileBytesToXmlString(unzippedBytes);

			await ImportConfigurationAsync(xml);

			// Records the import time, not the file's own timestamp; later downloads compare
			// against this value.
			EnterpriseSettings.ConfigurationFileLastModified = DateTimeOffset.Now;
		}

		private async Task<byte[]> UnzipBytes(byte[] fileBytes)
		{
			using (var stream = new MemoryStream(fileBytes))
			{
				return await UnzipConfigurationFileAsync(stream);
			}
		}


		public async Task ImportConfigurationAsync(string xml)
		{
			// Null or blank XML throws at once; XDocument.Parse throws on malformed XML, so
			// nothing is applied from a broken file.
			AssertArg.IsNotNullOrWhiteSpace(xml, nameof(xml));

			XDocument document = XDocument.Parse(xml);
			var rootElement = document.Element("Browser");
			if (rootElement == null)
				throw new FormatException("Browser root element is missing.");

			// Bookmarks
			XElement bookmarksElement = rootElement.Element(name: "Bookmarks");
			// Every section below is optional; a missing element leaves that part of the current
			// configuration unchanged.
			if (bookmarksElement != null)
				FavouritesSingleton.Instance.FromXElement(bookmarksElement);

			// Tiles / Shortcuts
			AppSettings appSettings = AppSettings.Instance;
			XElement hubTileElement = rootElement.Element(name: "HubTileService");
			if (hubTileElement != null)
			{
				if (Dependency.Resolve<ITileService>() is IXmlConvertible tilesElement)
					tilesElement.FromXElement(hubTileElement);
			}

			// All Options
			XElement optionsElement = rootElement.Element("Options");
			ISettingsService settings = Dependency.Resolve<ISettingsService>();
			if (optionsElement != null)
			{
				foreach (XElement element in optionsElement.Elements())
				{
					SerializableSetting configElement;
					try
					{
						// Each option element is parsed on its own; a malformed element is logged
						// and skipped while the rest still import.
						configElement = new SerializableSetting(element);
					}
					catch (Exception ex)
					{
						Log.Error("Error converting element to KeyValuePair.", ex);
						continue;
					}
					// A null value would overwrite a setting with nothing, so such options are
					// skipped.
					if (configElement.SettingValue == null)
						continue;

					StorageLocation? storageLocation = configElement.StorageLocation;
					// SetSetting needs a concrete location, so an option without one is skipped
					// with a warning.
					if (storageLocation == null)
					{
						Log.Warn("StorageLocation should have a value.");
						continue;
					}

					try
					{
						string key = configElement.Name;
						settings.SetSetting(key, configElement.SettingValue, storageLocation.Value);
					}
					catch (Exception ex)
					{
						Log.Error("EnterpriseService: Error setting option value:" + configElement.Name, ex);
					}
				}
			}

			// The registry is given the whole root and finds its own elements in it.
			Dependency.Resolve<IExportableSettingRegistry>().FromXElement(rootElement);

			// Password Hash
			var enterpriseSettings = appSettings.EnterpriseSettings;
			XElement passwordHashElement = rootElement.Element("ConfigurationPasswordHash");
			if (passwordHashElement != null)
			{
				String passwordHash = passwordHashElement.Value;
				if (!String.IsNullOrWhiteSpace(passwordHash))
				{
					// Only a non-blank hash turns on the password requirement; an empty or missing
					// element keeps the existing hash and requirement.
					enterpriseSettings.ConfigurationPasswordHash = passwordHash;
					enterpriseSettings.ConfigurationPasswordRequired = true;
				}
			}

			// Menu Customization
			await appSettings.MenuCustomizationSettings.FromXElementAsync(rootElement);

			// Data Deletion settings
			await appSettings.DataDeletionSettings.FromXElementAsync(rootElement);

			// Theme settings are handled as a special case, because they should persist across storage.
			appSettings.Theme.FromXElement(rootElement);
			// The theme is saved explicitly right after loading so that it persists apart from the
			// other settings.
			appSettings.SaveTheme();

			// URL Rules
			await appSettings.UrlRulesSetting.LoadFromXElementAsync(rootElement);

			// Device configurations: imported ones override the vendor's on the device's scanner, as a save from the
			// configuration screen does.
			await appSettings.DeviceConfigurationSettings.LoadFromXElementAsync(rootElement);
			// A Vendors element inside the device configuration section marks the imported
			// configuration as overriding the vendor's own.
			if (rootElement.Element(DeviceConfigurationSettings.XmlNames.Root)?.Element(DeviceConfigurationSettings.XmlNames.Vendors) != null)
				enterpriseSettings.OverrideVendorConfiguration = true;
			// The device configuration is applied only after it and the override flag have both
			// been loaded.
			await ApplyDeviceConfiguration();

			// The options-changed message is published without waiting for delivery.
			Dependency.Resolve<IMessenger>().PublishAsync(new OptionsChangedMessage(this));
		}

		/// <summary>
		/// Imports configurations and sends the appropriate messages to start a wipe and unlock the UI if needed.
		/// It does not do any backup.
		/// </summary>
		/// <param name="xml">The configuration XML.</param>
		public async Task ImportConfigurationWithUIMessagingAsync(String xml)
		{
			// get the role
			UserRoles rolesBeforeImport = AppSettings.Instance.UserRoles;
			// import
			await Dependency.Resolve<IEnterpriseService>().ImportConfigurationAsync(xml);

			// update config password config setting (on-device) that we are signed in
			EnterpriseSettings settings = AppSettings.Instance.EnterpriseSettings;
			// Because the import may have just set a password requirement, the current user is
			// marked as already signed in with it.
			if (settings.ConfigurationPasswordRequired)
				settings.UserAuthenticatedWithConfigurationPassword = true;

			try
			{
				// Clearing the threshold makes the next automatic download apply its file
				// unconditionally, whatever its Last-Modified value.
				settings.ConfigurationFileLastModified = null;
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Warn("EnterpriseAdminViewModel: Unable to set ConfigurationFileLastModified to null.", ex);
			}

			// show modal confirmation message
			Dependency.Resolve<IDialogService>().ShowMessageAsync(AppResources.EnterpriseAdminViewModel_ConfigurationImported_Message);

			IMessenger messenger = Dependency.Resolve<IMessenger>();
			UserRoles rolesAfterImport = AppSettings.Instance.UserRoles;
			await messenger.PublishAsync(new UserRoleChangedEvent(this, rolesBeforeImport, rolesAfterImport));

			// The second options-changed message is published through the safe executor with
			// mustDeliver false, so a failure or missing subscriber does not affect the import.
			await SafeExecutor.BeginSafeInvokeAsync(async () =>
			{
				await messenger.PublishAsync(new OptionsChangedMessage(this), mustDeliver: false);
			}).ConfigureAwait(false);
		}
	}
}
