/*
 * Downloads a zipped configuration file from the configured URL, or for Industrial deployments
 * from a fixed on-device location, and then applies the remote configuration. Each trigger runs
 * both steps in order, and a failure in either step is only logged. The threshold passed on is the
 * stored time of the last import, so an unchanged file is not applied again.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.Services;
using Lanrabex.Data;
using Lanrabex.Storage;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseService
	{
		/// <summary>
		/// Declared async void so lifecycle messages can start it without waiting; every exception
		/// is caught here because nothing can observe an exception from an async void method.
		/// </summary>
		private async void DownloadAndApplyConfigurationSafely()
		{
			try
			{
				await DownloadAndApplyConfigurationAsync();
			}
			catch (Exception ex)
			{
				Log.Debug("Unable to download configuration file.", ex);
			}
			// Kept in its own try block so that the remote configuration is still applied when the
			// download step throws.
			try
			{
				// The code sets no password or signing key for the remote settings file.
				await Dependency.Resolve<IRemoteConfigurationService>().ApplyAsync(string.Empty, null);
			}
			catch (Exception ex)
			{
				Log.Debug("Unable to apply remote configuration.", ex);
			}
		}
		private async Task DownloadAndApplyConfigurationAsync()
		{
			// Try to download the config file
			String fileUrl = EnterpriseSettings.ConfigurationFileUrl;

			// if not url, try and import from MDM
			if (String.IsNullOrWhiteSpace(fileUrl))
			{
				// The on-device import is tried only for Industrial deployments where no
				// configuration password is set; in every other case an empty URL means there is
				// nothing to do.
				if (DeploymentConfiguration.Industrial && !EnterpriseSettings.ConfigurationPasswordRequired)
					await TryImportMdmConfigurationAsync();

				// Nothing to do
				return;
			}

			Uri uri;
			// A relative or malformed URL is logged and ignored instead of throwing, because this
			// runs on every activation.
			if (!Uri.TryCreate(fileUrl, UriKind.Absolute, out uri))
			{
				Log.Debug("File URL is invalid.");
				return;
			}

			// The stored value is the moment of the last successful import, set in
			// ImportConfigurationFromBytesAsync, and not the server's timestamp; null makes the
			// file apply unconditionally.
			DateTimeOffset? fileLastDownloaded = EnterpriseSettings.ConfigurationFileLastModified;
			await ApplySettingsAtUriAsync(uri, fileLastDownloaded);
		}

		/// <summary>
		/// Tries to import the config file from a locked down, on-device location.
		/// This is meant for Industrial (private) devices managed via MDM.
		/// </summary>
		private async Task<bool> TryImportMdmConfigurationAsync()
		{
			DateTimeOffset? fileLastDownloaded = EnterpriseSettings.ConfigurationFileLastModified;
			// The parser expands placeholders in the combined URL and file extension, so the final
			// path depends on current settings.
			IStringParserService parser = Dependency.Resolve<IStringParserService>();
			// parse the URL, replace ${suffix} with the current suffix setting.
			String urlWithoutExtension = Lanrabex.Browser.WellKnownUrls.ConfigurationAutoApplyWithoutExtension;
			String extension = AppSettings.Instance.EnterpriseSettings.ConfigurationFileBinaryFileExtension;
			String urlWithoutExtensionParsed = parser.Parse(urlWithoutExtension + extension);
			// attempt to build a valid URL
			if (!Uri.TryCreate(urlWithoutExtensionParsed, UriKind.Absolute, out Uri uri))
			{
				Log.Info("URL to MDM config file is not a valid URL. " + urlWithoutExtensionParsed);
				return false;
			}

			// Gets its true or false result from the shared URI path, which picks a file or HTTP
			// read from the URI scheme.
			return await ApplySettingsAtUriAsync(uri, fileLastDownloaded);
		}

		/// <summary>
		/// Converts the bytes of the configuration XML file to a string. This may be used
		/// instead of <see cref="GetConfigurationXmlFromArchiveAsync"/> when the bytes are
		/// fetched using a custom mechanism.	
		/// </summary>
		internal static String ConvertConfigurationFileBytesToXmlString(byte[] bytes)
		{
			// Get XML string from byte array.
			String xml = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
			// Decodes all bytes as UTF-8; a byte order mark at the start would be kept as a
			// character in the string.
			return xml;
		}
	}
}
