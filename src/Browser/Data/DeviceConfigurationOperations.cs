/*
 * Loads and stores device configurations and their barcode decoders in the app's SQLite file,
 * using the shared connection from SqlLiteConnectionPool. Loading builds each configuration from
 * its memento row, then gives it the decoders whose rows point to that configuration's id. Saving
 * writes the configuration rows first, then prunes, updates or inserts each configuration's
 * decoder rows under its id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanrabex.Data;
using Lanrabex.DeviceSupport;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.Browser.Data
{
	/// <summary>
	/// Reads and writes device configurations: a memento row per configuration, which names its
	/// type, and a decoder memento row per barcode decoder.
	/// </summary>
	class DeviceConfigurationOperations
	{
		readonly BrowserDatabase database;

		public DeviceConfigurationOperations(BrowserDatabase database)
		{
			this.database = database;
		}

		public async Task<IEnumerable<IDeviceConfiguration>> SelectDeviceConfigurationsAsync()
		{
			await database.EnsureInitializedAsync();
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			var result = new List<IDeviceConfiguration>();
			foreach (var memento in connection.Table<DeviceConfigurationMemento>().ToList())
			{
				IDeviceConfiguration configuration = memento.CreateOwner();
				// Decoders are matched by DeviceConfigurationId: a configuration with id 3 gets
				// every decoder row whose DeviceConfigurationId is 3.
				var decoders = connection.Query<BarcodeDecoderMemento>(
					"SELECT * FROM " + BarcodeDecoderMemento.TableName + " WHERE DeviceConfigurationId = ?", memento.DatabaseId);
				configuration.SetBarcodeDecoders(decoders.Select(x => x.CreateOwner()).ToList());
				result.Add(configuration);
			}

			return result;
		}

		/// <summary>
		/// Replaces the stored configurations with the given ones; the decoders of removed
		/// configurations go with them (their foreign key cascades).
		/// </summary>
		public async Task SaveDeviceConfigurationsAsync(IEnumerable<IDeviceConfiguration> deviceConfigurations)
		{
			var configurations = deviceConfigurations.ToList();
			await database.SaveAndDeleteExistingAsync(configurations.Select(x => x.Memento).ToList());
			var connection = SqlLiteConnectionPool.Instance.GetConnection();
			foreach (var configuration in configurations)
			{
				var decoders = configuration.BarcodeDecoderDictionary.Values.Select(x => x.Memento).ToList();
				// Only decoders that are already stored keep their rows. If the expression comes
				// back null, the resulting NOT IN () matches every row, so all of the
				// configuration's stored decoders are deleted.
				string ids = DatabaseUtility.GetIdInExpression(decoders.Where(x => x.ExistsInDatabase), x => x.DatabaseId) ?? string.Empty;
				// The delete runs before the inserts, so decoders added below are not removed
				// again, since they had no id in the list.
				connection.Execute("DELETE FROM " + BarcodeDecoderMemento.TableName + " WHERE DeviceConfigurationId = ? AND Id NOT IN (" + ids + ")", configuration.Memento.DatabaseId);
				foreach (var decoder in decoders)
				{
					decoder.DeviceConfigurationId = configuration.Memento.DatabaseId;
					// Stored decoders are updated in place, and the rest are inserted as new rows.
					if (decoder.ExistsInDatabase)
						connection.Update(decoder);
					else
						connection.Insert(decoder);
				}
			}

			connection.Commit();
		}
	}
}
