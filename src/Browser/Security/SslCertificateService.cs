/*
 * Asks the user for a file, parses its bytes as an X.509 certificate and adds it to the current
 * user's Root store. Dialogs report either an unreadable certificate or a successful install.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.Controls;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.Security
{
	/// <summary>
	/// Lets the user pick a certificate file and adds it to the user's trusted root certificates.
	/// </summary>
	class SslCertificateService : ServiceBase, ISslCertificateService
	{
		public async Task SelectAndInstallCertificateAsync()
		{
			// A null or blank path ends the method at once, with no dialog and no change to any
			// store.
			string path = await Dependency.Resolve<IFilePicker>().ChooseFileAsync(null);
			if (string.IsNullOrWhiteSpace(path))
				return;

			var dialogService = Dependency.Resolve<IDialogService>();
			X509Certificate2 certificate;
			try
			{
				// Only CryptographicException is handled here, so an error reading the file itself
				// reaches the caller.
				certificate = X509CertificateLoader.LoadCertificate(File.ReadAllBytes(path));
			}
			catch (CryptographicException ex)
			{
				Log.Warn("Unable to read certificate " + path, ex);
				await dialogService.ShowMessageAsync(AppResources.Dialog_CertificateInvalid_Body, AppResources.Dialog_CertificateInvalid_Title);
				return;
			}

			using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
			{
				// The store must be opened ReadWrite for Add to succeed, and the using block
				// closes it afterwards.
				store.Open(OpenFlags.ReadWrite);
				store.Add(certificate);
			}

			await dialogService.ShowMessageAsync(AppResources.Dialogs_CertificateInstalled_Message);
		}
	}
}
