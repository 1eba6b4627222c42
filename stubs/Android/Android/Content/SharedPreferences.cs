// Stand-in for android.content.ISharedPreferences: a JSON file per name in the run's shared_prefs folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Android.Content
{
	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
		bool GetBoolean(string key, bool defValue);
		float GetFloat(string key, float defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		string GetString(string key, string defValue);
		ICollection<string> GetStringSet(string key, ICollection<string> defValues);
		void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		void Apply();
		ISharedPreferencesEditor Clear();
		bool Commit();
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
		ISharedPreferencesEditor Remove(string key);
	}

	public interface ISharedPreferencesOnSharedPreferenceChangeListener : Android.Runtime.IJavaObject
	{
		void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
	}

	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

		public SharedPreferences(string path)
		{
			this.path = path;
			if (!File.Exists(path))
				return;
			foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
			{
				var t = p.Value.GetProperty("t").GetString();
				var v = p.Value.GetProperty("v");
				values[p.Name] = t switch
				{
					"b" => v.GetBoolean(), "i" => v.GetInt32(), "l" => v.GetInt64(), "f" => v.GetSingle(),
					"set" => v.EnumerateArray().Select(e => e.GetString()).ToList(), _ => (object)v.GetString(),
				};
			}
		}

		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public ISharedPreferencesEditor Edit() => new Editor(this);

		T Get<T>(string key, T defValue)
		{
			lock (values)
				return values.TryGetValue(key, out var v) ? v is T t ? t : throw new Java.Lang.ClassCastException(key) : defValue;
		}

		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public float GetFloat(string key, float defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public string GetString(string key, string defValue) => Get(key, defValue);
		public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get<List<string>>(key, null) ?? defValues;
		/// <summary>
		/// Listeners are held strongly here, so one that is never unregistered stays alive. Android
		/// keeps only weak references to them.
		/// </summary>
		public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Add(listener); }
		public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Remove(listener); }

		void Save(Dictionary<string, object> changes, bool clear)
		{
			string json;
			lock (values)
			{
				if (clear) values.Clear();
				foreach (var kv in changes)
					if (kv.Value == null) values.Remove(kv.Key); else values[kv.Key] = kv.Value;
				json = JsonSerializer.Serialize(values.ToDictionary(kv => kv.Key, kv => new
				{
					t = kv.Value switch { bool _ => "b", int _ => "i", long _ => "l", float _ => "f", List<string> _ => "set", _ => "s" },
					v = kv.Value,
				}));
			}
			File.WriteAllText(path, json);
			ISharedPreferencesOnSharedPreferenceChangeListener[] ls;
			lock (listeners) ls = listeners.ToArray();
			// Every key in the edit is reported on the committing thread, even one whose value did
			// not change. Android skips unchanged keys and calls listeners on the main thread.
			foreach (var key in changes.Keys)
				foreach (var l in ls)
					l.OnSharedPreferenceChanged(this, key);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences owner;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			bool clear;

			public Editor(SharedPreferences owner) { this.owner = owner; }
			ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
			/// <summary>
			/// This writes the file before returning. Android's Apply writes in the background.
			/// </summary>
			public void Apply() => Commit();
			public ISharedPreferencesEditor Clear() { clear = true; return this; }
			/// <summary>
			/// Never returns false: a failed write throws instead. Android returns false.
			/// </summary>
			public bool Commit() { owner.Save(changes, clear); changes.Clear(); clear = false; return true; }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values?.ToList());
			public ISharedPreferencesEditor Remove(string key) => Put(key, null);
		}
	}
}
