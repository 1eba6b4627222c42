/*
 * Builds the configuration XML from user options, registered exportable settings, bookmarks,
 * tiles, the password hash, menu, data deletion, theme and device configuration.
 * GetConfigurationXmlAsync is the single source of that XML. It is then written as a one-entry ZIP
 * to a file path or storage folder, or compressed into a protocol handler URL. The ZIP entry
 * layout matches what the import side reads, which is only the first entry.
 */
using Calcium;
using Calcium.IO;
using Calcium.SettingsModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Lanrabex.Browser.Enterprise
{
	partial class EnterpriseService : IEnterpriseService
	{
		/// <summary>
		/// XML element names cannot contain spaces, so a key such as "Home Page" is written as the
		/// element "Home--Page".
		/// </summary>
		private const string elementSpaceKeyReplacement = "--";
		/// <summary>
		/// The name of the XML element containing the class version.
		/// </summary>
		private const string formatVersionElementName = "ClassVersion";

		/// <summary>
		/// The element order here is the export format; import looks sections up by name, so the
		/// order does not matter there.
		/// </summary>
		public async Task<string> GetConfigurationXmlAsync()
		{
			// The settings are flattened from all option groupings so that each option gets one
			// pass below.
			Calcium.Services.IUserOptionsService userOptionsService = Dependency.Resolve<Calcium.Services.IUserOptionsService>();

			List<Calcium.UserOptionsModel.IUserOptionReaderWriter> userOptions = new List<Calcium.UserOptionsModel.IUserOptionReaderWriter>();
			foreach (var category in userOptionsService.UserOptionGroupings)
			{
				foreach (var userOption in category)
					userOptions.Add(userOption);
			}
			Calcium.Services.ISettingsService settings = Dependency.Resolve<Calcium.Services.ISettingsService>();

			// All Options
			AppSettings appSettings = AppSettings.Instance;
			var optionsElement = new XElement("Options");
			foreach (var userOption in userOptions)
			{
				var settingKey = userOption.UserOption.SettingKey;
				// Theme is skipped here because it is exported as its own section further down.
				if ((String.IsNullOrWhiteSpace(settingKey)) || (settingKey == "Theme"))
					continue;

				var settingType = userOption.UserOption.SettingType;
				if (settingType == null)
					continue;

				object objectValue;
				// An option whose setting has no stored value is left out of the export, and is
				// then unchanged by import.
				if (!settings.TryGetSetting(settingKey, settingType, out objectValue))
					continue;

				//create XElement object
				StorageLocation? settingLocation = settings.GetSettingLocation(settingKey);
				// When the location is unknown, the StorageLocation enum's default value is
				// written.
				StorageLocation storageLocation = settingLocation.GetValueOrDefault();
				var xmlKey = settingKey.Replace(" ", elementSpaceKeyReplacement);
				XElement configElement;
				try
				{
					// A value that cannot be serialized skips only that option, so one bad setting
					// does not stop the whole export.
					configElement = CreateXElementForObject(xmlKey, objectValue, storageLocation);
				}
				catch (Exception exception)
				{
					Log.Warn("Problem serializing setting: " + settingKey, exception);
					continue;
				}

				optionsElement.Add(configElement);
			}
			// Writes format version 2 as the first child of the Browser root.
			var rootElement = new XElement("Browser", new XElement(formatVersionElementName, 2));
			rootElement.Add(optionsElement);

			//also any registered settings other than the app's built-in AppSettings set
			System.Xml.Linq.XElement exportableSettingsElement = Dependency.Resolve<IExportableSettingRegistry>().ToXElement();
			rootElement.Add(exportableSettingsElement);

			// Bookmarks
			System.Xml.Linq.XElement bookmarksElement = Favourites.FavouritesSingleton.Instance.ToXElement();
			rootElement.Add(bookmarksElement);

			// HomeTiles / Shortcuts
			IXmlConvertible tilesElement = Dependency.Resolve<MenuModel.ITileService>() as IXmlConvertible;
			// Tiles are exported only when the tile service also implements IXmlConvertible.
			if (tilesElement != null)
			{
				System.Xml.Linq.XElement hubTileService = tilesElement.ToXElement();
				rootElement.Add(hubTileService);
			}

			String configurationPasswordHash = AppSettings.Instance.EnterpriseSettings.ConfigurationPasswordHash;
			// The hash is exported as stored, so an imported file carries the same configuration
			// password.
			var configurationPasswordHashElement = new System.Xml.Linq.XElement("ConfigurationPasswordHash", configurationPasswordHash);
			rootElement.Add(configurationPasswordHashElement);

			System.Xml.Linq.XElement menuCustomizationElement = await appSettings.MenuCustomizationSettings.ToXElementAsync();
			rootElement.Add(menuCustomizationElement);

			System.Xml.Linq.XElement dataDeletionElement = await appSettings.DataDeletionSettings.ToXElementAsync();
			rootElement.Add(dataDeletionElement);

			System.Xml.Linq.XElement themeElement = AppSettings.Instance.Theme.ToXElement();
			rootElement.Add(themeElement);

			// Device configurations: the stored ones, else the defaults generated for each SDK.
			XElement deviceConfigurationElement = await appSettings.DeviceConfigurationSettings.ToXElementAsync();
			// When the stored device settings have no Vendors element, the generated default
			// configuration for each SDK is added under a new Vendors element.
			if (deviceConfigurationElement.Element(DeviceConfigurationSettings.XmlNames.Vendors) == null)
				deviceConfigurationElement.Add(new XElement(DeviceConfigurationSettings.XmlNames.Vendors, Dependency.Resolve<DeviceSupport.IDeviceConfigurationService>().GenerateDeviceConfigurations().Select(c => c.ToXElement())));
			rootElement.Add(deviceConfigurationElement);

			String configXml = rootElement.ToString();
			// XElement.ToString writes no XML declaration, so a UTF-8 declaration is prepended by
			// hand.
			configXml = string.Concat("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\" ?>\r\n", configXml);
			// Contents of configuration XML file
			return configXml;
		}

		public async Task ExportToExternalStorageAsync(String filePath)
		{
			string xml = await GetConfigurationXmlAsync();

			// Convert to bytes in memory and compress.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xml);
			// FileMode.Create truncates an existing file, so a repeated export overwrites the
			// previous one.
			using (var outStream = System.IO.File.Open(filePath, System.IO.FileMode.Create))
			{
				await ZipAsync(outStream, bytes);
			}
		}

		public async Task<string> ExportToExternalStorageAsync(String directory, string fileName)
		{
			string xml = await GetConfigurationXmlAsync();

			// Convert to bytes in memory and compress.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xml);
			Lanrabex.Storage.StorageFolder folder;
			// if the folder is not specified, use the external storage
			// folder as we never write configuration here anymore.
			if (!string.IsNullOrWhiteSpace(directory))
				folder = new Lanrabex.Storage.StorageFolder(directory);
			else
				folder = new Lanrabex.Storage.StorageFolder(Android.OS.Environment.ExternalStorageDirectory.Path);

			// ReplaceExisting overwrites a file of the same name; the returned path tells the
			// caller where it was written.
			Lanrabex.Storage.StorageFile file = await folder.CreateFileAsync(fileName, Lanrabex.Storage.CreationCollisionOption.ReplaceExisting);
			using (var outStream = await file.OpenAsync(Lanrabex.Storage.FileAccessMode.ReadWrite))
			{
				await ZipAsync(outStream, bytes);
			}
			return file.Path;
		}

		private async Task ZipAsync(Stream outputStream, byte[] bytes)
		{
			using (var zipStream = new Java.Util.Zip.ZipOutputStream(outputStream))
			{
				// The only entry in the archive; the import side reads the first entry whatever
				// its name.
				var entry = new Java.Util.Zip.ZipEntry("Config.bin");

				await zipStream.PutNextEntryAsync(entry);

				// write zip entry data
				await zipStream.WriteAsync(bytes);

				// finish off file
				zipStream.CloseEntry();
			}
		}

		/// <summary>
		/// Pushes the stored device configurations to the scanning service; used after import and
		/// once at service start-up.
		/// </summary>
		private async Task ApplyDeviceConfiguration()
		{
			DeviceConfigurationSettings settings = AppSettings.Instance.DeviceConfigurationSettings;
			await settings.ApplyDeviceConfigurationsAsync();
		}

		public async Task<string> GetConfigurationProtocolHandlerUrlAsync()
		{
			// Write XML and compress configuration elements
			String configXml = await GetConfigurationXmlAsync();
			// The compressed XML is encoded into the URL body so that a whole configuration fits
			// in one link.
			byte[] contentBytes = Lanrabex.Data.StringCompressor.CompressString(configXml);

			// Convert string to "web safe" base64
			var base64 = Convert.ToBase64String(contentBytes, 0, contentBytes.Length);
			// Standard base64 characters are swapped for URL-friendly ones; for example "ab+/=="
			// becomes "ab.-__". The protocol handler reverses exactly this mapping.
			String webSafeBase64 = base64.Replace('=', '_').Replace('+', '.').Replace('/', '-');

			// Return protocol handler URL
			return BrowserConfigurationProtocol + ":" + webSafeBase64;
		}
	}
}
