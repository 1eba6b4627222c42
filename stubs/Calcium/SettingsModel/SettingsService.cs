// Stands in for the Calcium settings model: the settings service over the app's store, with transient values kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Calcium.IO;
using Calcium.Services;

namespace Calcium.SettingsModel
{
	public enum StorageLocation { Default, Local, Roaming, Transient, Sensitive }

	public enum SetSettingResult { Success }

	public enum SettingsStoreStatus { Ready }

	/// <summary>The persistent store the settings service reads and writes (the app hands its own).</summary>
	public interface ISettingsStore
	{
		bool TryGetValue(string key, Type settingType, out object value);
		bool Contains(string key);
		bool Remove(string key);
		Task ClearAsync();
		Task SaveAsync();
		object this[string key] { get; set; }
		SettingsStoreStatus Status { get; }
	}

	public class SettingChangeEventArgs : EventArgs
	{
		public SettingChangeEventArgs(string settingName, object settingValue)
		{
			SettingName = settingName;
			SettingValue = settingValue;
		}

		public string SettingName { get; }
		public object SettingValue { get; }
	}

	public class SettingRemovedEventArgs : EventArgs
	{
		public SettingRemovedEventArgs(string settingName) => SettingName = settingName;
		public string SettingName { get; }
	}

	/// <summary>
	/// Transient settings live in memory for the run; every other location goes to the store.
	/// Each change and removal is published through the messenger.
	/// </summary>
	public class SettingsService : ISettingsService
	{
		readonly ISettingsStore store;
		readonly Dictionary<string, object> transient = new Dictionary<string, object>();
		readonly Dictionary<string, StorageLocation> locations = new Dictionary<string, StorageLocation>();
		readonly object sync = new object();

		public SettingsService(ISettingsStore store)
		{
			this.store = store ?? throw new ArgumentNullException(nameof(store));
		}

		public T GetSetting<T>(string key, T defaultValue = default) => TryGetSetting(key, out T value) ? value : defaultValue;

		public bool TryGetSetting<T>(string key, out T value)
		{
			bool found = TryGetSetting(key, typeof(T), out object result);
			value = result == null ? default : (T)result;
			return found;
		}

		/// <exception cref="InvalidCastException">The stored value can't be read as settingType.</exception>
		public bool TryGetSetting(string key, Type settingType, out object value)
		{
			lock (sync)
			{
				if (!transient.TryGetValue(key, out value) && !store.TryGetValue(key, settingType, out value))
					return false;
			}
			value = ConvertValue(value, settingType);
			return true;
		}

		public bool ContainsSetting<T>(string key)
		{
			try
			{
				return TryGetSetting(key, typeof(T), out _);
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}

		public SetSettingResult SetSetting<T>(string key, T value, StorageLocation storageLocation = StorageLocation.Default)
		{
			if (storageLocation == StorageLocation.Default)
				storageLocation = StorageLocation.Local;
			lock (sync)
			{
				if (storageLocation == StorageLocation.Transient)
				{
					transient[key] = value;
				}
				else
				{
					transient.Remove(key);
					store[key] = value;
				}
				locations[key] = storageLocation;
			}
			Publish(new SettingChangeEventArgs(key, value));
			return SetSettingResult.Success;
		}

		public bool RemoveSetting(string key)
		{
			bool removed;
			lock (sync)
			{
				locations.Remove(key);
				removed = transient.Remove(key) | store.Remove(key);
			}
			Publish(new SettingRemovedEventArgs(key));
			return removed;
		}

		public StorageLocation? GetSettingLocation(string key)
		{
			lock (sync)
			{
				if (locations.TryGetValue(key, out var location))
					return location;
				if (transient.ContainsKey(key))
					return StorageLocation.Transient;
				return store.Contains(key) ? StorageLocation.Local : (StorageLocation?)null;
			}
		}

		public async Task ClearSettings()
		{
			lock (sync)
			{
				transient.Clear();
				locations.Clear();
			}
			await store.ClearAsync();
		}

		static void Publish<TMessage>(TMessage message)
		{
			Dependency.Resolve<IMessenger>().PublishAsync(message);
		}

		/// <summary>
		/// The store gives back its own column types: ints for enums, doubles for floats, and
		/// serialized bytes for other objects. They are turned back into the requested type.
		/// </summary>
		internal static object ConvertValue(object value, Type type)
		{
			if (value == null || type == null || type.IsInstanceOfType(value))
				return value;
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			try
			{
				if (value is byte[] bytes)
				{
					var serializer = Dependency.Resolve<IBinarySerializer>();
					var deserialize = typeof(IBinarySerializer).GetMethod(nameof(IBinarySerializer.Deserialize), new[] { typeof(Stream) });
					return deserialize.MakeGenericMethod(type).Invoke(serializer, new object[] { new MemoryStream(bytes) });
				}
				if (target.IsEnum)
					return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
					return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
			{
				throw new InvalidCastException(ex.Message, ex);
			}
			throw new InvalidCastException($"Setting of type {value.GetType()} can't be read as {type}.");
		}
	}
}

namespace Calcium.Services
{
	using Calcium.SettingsModel;

	public interface ISettingsService
	{
		T GetSetting<T>(string key, T defaultValue = default);
		bool TryGetSetting<T>(string key, out T value);
		bool TryGetSetting(string key, Type settingType, out object value);
		bool ContainsSetting<T>(string key);
		SetSettingResult SetSetting<T>(string key, T value, StorageLocation storageLocation = StorageLocation.Default);
		bool RemoveSetting(string key);
		StorageLocation? GetSettingLocation(string key);
		Task ClearSettings();
	}
}
