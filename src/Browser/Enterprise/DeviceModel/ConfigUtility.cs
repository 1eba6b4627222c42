using System.Collections.Generic;

namespace Lanrabex.Browser.Enterprise.DeviceModel
{
	/// <summary>
	/// Debug aid of the settings applicators: records, per setting id, the value sent to the reader
	/// and the setting's default.
	/// </summary>
	internal class ConfigUtility
	{
		readonly Dictionary<string, (object Value, object Default)> values = new Dictionary<string, (object, object)>();

		public void RecordDefaultValue<T>(string id, T value, T settingDefault) => values[id] = (value, settingDefault);
	}
}
