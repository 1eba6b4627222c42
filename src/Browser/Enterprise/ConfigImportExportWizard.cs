using System;
using System.IO;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.Controls;

namespace Lanrabex.Browser.Enterprise
{
	/// <summary>
	/// Saves the configuration to a file in a folder the user picks (zipped, with the configured
	/// extension, e.g. "Config-24-3-05-14-07-09.brs"), or imports a file the user picks: a zipped
	/// configuration, or plain XML for a ".xml" file.
	/// </summary>
	class ConfigImportExportWizard
	{
		public async Task ExportAsync()
		{
			string directory = await Dependency.Resolve<IFilePicker>().ChooseDirectoryAsync(null);
			if (string.IsNullOrWhiteSpace(directory))
				return;
			string fileName = "Config-" + DateTime.UtcNow.ToString("yy-M-dd-HH-mm-ss") + AppSettings.Instance.EnterpriseSettings.ConfigurationFileBinaryFileExtension;
			await Dependency.Resolve<IEnterpriseService>().ExportToExternalStorageAsync(directory, fileName);
			await Dependency.Resolve<IDialogService>().ShowToastAsync(AppResources.ExportConfigurationView_FileSaved_Toast);
		}

		public async Task ImportAsync()
		{
			string path = await Dependency.Resolve<IFilePicker>().ChooseFileAsync(null);
			if (string.IsNullOrWhiteSpace(path))
				return;
			var enterpriseService = Dependency.Resolve<IEnterpriseService>();
			string xml;
			try
			{
				using (var stream = File.OpenRead(path))
					xml = path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)
						? await new StreamReader(stream).ReadToEndAsync()
						: await enterpriseService.GetConfigurationXmlFromArchiveAsync(stream);
			}
			catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is FormatException)
			{
				Dependency.Resolve<Calcium.Logging.ILog>().Warn("Unable to read configuration file " + path, ex);
				await Dependency.Resolve<IDialogService>().ShowMessageAsync(AppResources.Enterprise_UnableToImportConfigurationFile_Message);
				return;
			}

			await enterpriseService.ImportConfigurationWithUIMessagingAsync(xml);
		}
	}
}
