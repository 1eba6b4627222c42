/*
 * Settings types. DataDeletionTarget lists the kinds of data that can be deleted.
 * IExportableSettingRegistry registers a setting by name, type and storage location and is
 * XML-convertible. IHomepageResolver gives the home page URL and builds navigation arguments
 * asynchronously; both interfaces have singleton defaults.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Calcium.InversionOfControl;
using Calcium.SettingsModel;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings
{
	/// <summary>
	/// Implicit values run from Cookies at 0 to CachedImagesAndFiles at 4.
	/// </summary>
	[Serializable]
	public enum DataDeletionTarget {
		Cookies,
		BrowsingHistory,
		SavedPasswords,
		AutofillFormData,
		CachedImagesAndFiles,
	}

	[DefaultType(typeof(ExportableSettingRegistry), Singleton = true)]
	interface IExportableSettingRegistry : Calcium.IO.IXmlConvertible
	{
		void Register( string settingName, Type settingType, StorageLocation location );
    }

	[DefaultType(typeof(HomepageResolver), Singleton = true)]
	interface IHomepageResolver {
		string HomePageUrl { get; }
		Task<Lanrabex.Browser.BrowserModel.NavigateCommandArgs> CreateHomepageArgsAsync();
	}
}
