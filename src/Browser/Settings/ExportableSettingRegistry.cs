/*
 * Registering a setting records its name, type and storage location. ToXElement reads each
 * registered setting's current value and writes it under ExportableSettings. FromXElement writes
 * back only the entries whose names are still registered. The lock guards the dictionary in case
 * registration and export or import run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Calcium;
using Calcium.Services;
using Calcium.SettingsModel;

namespace Lanrabex.Browser.Settings
{
	/// <summary>
	/// Settings outside the options screens that the configuration export includes. Each one is
	/// written as a SerializableSetting under ExportableSettings, and read back into the settings
	/// service at its registered storage location.
	/// </summary>
	class ExportableSettingRegistry : IExportableSettingRegistry
	{
		internal const string RootName = "ExportableSettings";

		/// <summary>
		/// Keyed by setting name, so registering the same name again replaces its earlier type and
		/// location.
		/// </summary>
		readonly Dictionary<string, Tuple<Type, StorageLocation>> settings = new Dictionary<string, Tuple<Type, StorageLocation>>();

		public void Register(string settingName, Type settingType, StorageLocation location)
		{
			lock (settings)
				settings[settingName] = Tuple.Create(settingType, location);
		}

		public XElement ToXElement()
		{
			var settingsService = Dependency.Resolve<ISettingsService>();
			var root = new XElement(RootName);
			lock (settings)
				foreach (var pair in settings)
					if (settingsService.TryGetSetting(pair.Key, pair.Value.Item1, out object value) && value != null)
						root.Add(new SerializableSetting(pair.Key, value, pair.Value.Item2).ToXElement());
			return root;
		}

		public void FromXElement(XElement element)
		{
			// Accepts either the ExportableSettings element itself or a parent that contains it.
			// If neither is found, nothing is imported.
			XElement root = element.Name == RootName ? element : element.Element(RootName);
			if (root == null)
				return;
			var settingsService = Dependency.Resolve<ISettingsService>();
			foreach (XElement settingElement in root.Elements())
			{
				var setting = new SerializableSetting(settingElement);
				Tuple<Type, StorageLocation> registration;
				// Names with no registration are skipped, so an imported file cannot create new
				// settings.
				lock (settings)
					if (!settings.TryGetValue(setting.Name, out registration))
						continue;
				if (setting.SettingValue != null)
					settingsService.SetSetting(setting.Name, setting.SettingValue, registration.Item2);
			}
		}
	}
}
