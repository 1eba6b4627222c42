/*
 * Converts the cached device configuration list to and from XML. Loading accepts either a wrapper
 * element holding DeviceConfigurationSetting or that element itself, and builds one configuration
 * per DeviceConfiguration child through the resolved service. It then replaces the stored list
 * through SaveDeviceConfigurationsAsync. Exporting reads the list through
 * GetDeviceConfigurationsAsync and writes it under a versioned root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.Serialization;
using Calcium;
using Calcium.Logging;
using Lanrabex.Browser.Data;
using Lanrabex.DeviceSupport;

namespace Lanrabex.Browser.Settings
{
	public partial class DeviceConfigurationSettings
	{
		/// <summary>
		/// Written out as ClassVersion; loading does not read it back.
		/// </summary>
		private const int formatVersion = 1;

		public async Task EnsureInitializedAsync()
		{
			await this.GetDeviceConfigurationsAsync();
		}

		public async Task LoadFromXElementAsync(XElement element)
		{
			AssertArg.IsNotNull(element, nameof(element));

			// The fallback lets callers pass either the parent element or the
			// DeviceConfigurationSetting element directly.
			var rootElement = element.Element("DeviceConfigurationSetting") ?? element;
			var vendors = rootElement.Element("Vendors");
			// With no Vendors element, nothing is saved and the stored configurations stay as they
			// were.
			if (vendors != null)
			{
				var list = new List<IDeviceConfiguration>();
				var service = Dependency.Resolve<IDeviceConfigurationService>();
				foreach (var el in vendors.Elements("DeviceConfiguration"))
				{
					try
					{
						var configuration = service.CreateConfiguration(el);
						list.Add(configuration);
					}
					catch (Exception e)
					{
						Dependency.Resolve<ILog>().Error(
							"Unable to create configuration from vendor element: " + el, e);
						// Rethrowing means one bad element aborts the whole load before anything
						// is saved.
						throw;
					}
				}

				await this.SaveDeviceConfigurationsAsync(list);
			}
		}

		public async Task<XElement> ToXElementAsync()
		{
			var configurations = await GetDeviceConfigurationsAsync();

			var element = new XElement(
				"DeviceConfigurationSetting",
				new XElement("ClassVersion", formatVersion));
			// An empty list writes no Vendors element, so loading that output back leaves the
			// stored list unchanged instead of clearing it.
			if (configurations.Any())
			{
				var vendors = new XElement("Vendors");
				foreach (var v in configurations)
				{
					var node = v.ToXElement();
					vendors.Add(node);
				}

				element.Add(vendors);
			}

			return element;
		}

		internal static class XmlNames
		{
			internal const string Root = "DeviceConfigurationSetting";
			internal const string VersionElement = "ClassVersion";
			internal const string Vendors = "Vendors";
		}
	}
}
