// Stands in for the Calcium settings model's serializable setting: one setting as an XML element (name, type, location, value).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Calcium.SettingsModel
{
	/// <summary>
	/// &lt;Name Type="..." StorageLocation="..."&gt;value&lt;/Name&gt;. Simple values are written
	/// as invariant text, others as JSON.
	/// </summary>
	public class SerializableSetting
	{
		const string TypeAttribute = "Type", LocationAttribute = "StorageLocation";

		public SerializableSetting(string name, object settingValue, StorageLocation? storageLocation = null)
		{
			Name = name;
			SettingValue = settingValue;
			StorageLocation = storageLocation;
		}

		public SerializableSetting(XElement element)
		{
			Name = element.Name.LocalName;
			var location = (string)element.Attribute(LocationAttribute);
			if (location != null)
				StorageLocation = (StorageLocation)Enum.Parse(typeof(StorageLocation), location);
			var typeName = (string)element.Attribute(TypeAttribute);
			var type = typeName == null ? typeof(string) : Type.GetType(typeName, true);
			SettingValue = FromText(element.Value, type);
		}

		public string Name { get; }
		public object SettingValue { get; }
		public StorageLocation? StorageLocation { get; }

		public XElement ToXElement()
		{
			var element = new XElement(Name);
			if (StorageLocation != null)
				element.SetAttributeValue(LocationAttribute, StorageLocation.Value);
			if (SettingValue != null)
			{
				var type = SettingValue.GetType();
				element.SetAttributeValue(TypeAttribute, type.Assembly == typeof(object).Assembly ? type.FullName : type.FullName + ", " + type.Assembly.GetName().Name);
				element.Value = IsSimple(type) ? Convert.ToString(SettingValue, CultureInfo.InvariantCulture) : JsonConvert.SerializeObject(SettingValue);
			}
			return element;
		}

		public static IEnumerable<SerializableSetting> GetChildrenFromElement(XElement element)
		{
			return element.Elements().Select(e => new SerializableSetting(e)).ToList();
		}

		static bool IsSimple(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Guid);

		static object FromText(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(Guid))
				return Guid.Parse(text);
			if (IsSimple(type))
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return JsonConvert.DeserializeObject(text, type);
		}
	}
}
