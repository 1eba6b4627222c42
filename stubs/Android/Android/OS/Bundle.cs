// Stand-in for android.os.Bundle/BaseBundle/IParcelable: a key/value map.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
	public interface IParcelable : Android.Runtime.IJavaObject { }

	public class BaseBundle : Java.Lang.Object
	{
		/// <summary>
		/// Dictionary rejects a null key, so Put and Get calls with a null key throw
		/// ArgumentNullException here, while Android's Bundle accepts null keys; ContainsKey and
		/// the Value-based getters return false or the default instead.
		/// </summary>
		internal readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public ICollection<string> KeySet() => map.Keys.ToList();
		public bool ContainsKey(string key) => key != null && map.ContainsKey(key);
		public bool IsEmpty => map.Count == 0;
		public int Size() => map.Count;
		public void Remove(string key) => map.Remove(key);
		public void Clear() => map.Clear();
		public Java.Lang.Object Get(string key) => map.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? ToJava(v) : null;

		static Java.Lang.Object ToJava(object v) => v switch
		{
			string s => s, int i => i, long l => l, bool b => b, double d => d, float f => f,
			_ => v == null ? null : new JavaBox(v),
		};

		T Value<T>(string key, T defaultValue) => key != null && map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public void PutString(string key, string value) => map[key] = value;
		public string GetString(string key) => Value<string>(key, null);
		public string GetString(string key, string defaultValue) => Value(key, defaultValue);
		public void PutInt(string key, int value) => map[key] = value;
		public int GetInt(string key, int defaultValue = 0) => Value(key, defaultValue);
		public void PutLong(string key, long value) => map[key] = value;
		public long GetLong(string key, long defaultValue = 0) => Value(key, defaultValue);
		public void PutBoolean(string key, bool value) => map[key] = value;
		public bool GetBoolean(string key, bool defaultValue = false) => Value(key, defaultValue);
		public void PutDouble(string key, double value) => map[key] = value;
		public double GetDouble(string key, double defaultValue = 0) => Value(key, defaultValue);
		public void PutStringArray(string key, string[] value) => map[key] = value;
		public string[] GetStringArray(string key) => Value<string[]>(key, null);
		public void PutIntArray(string key, int[] value) => map[key] = value;
		public int[] GetIntArray(string key) => Value<int[]>(key, null);
	}

	sealed class JavaBox : Java.Lang.Object
	{
		internal readonly object Value;
		public JavaBox(object value) { Value = value; }
		public override string ToString() => Value.ToString();
	}

	public sealed class Bundle : BaseBundle, IParcelable
	{
		public Bundle() { }
		public Bundle(Bundle b) { if (b != null) foreach (var kv in b.map) map[kv.Key] = kv.Value; }

		public void PutAll(Bundle b) { foreach (var kv in b.map) map[kv.Key] = kv.Value; }
		public void PutFloat(string key, float value) => map[key] = value;
		public float GetFloat(string key, float defaultValue = 0) => map.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public void PutByte(string key, sbyte value) => map[key] = value;
		public sbyte GetByte(string key) => map.TryGetValue(key, out var v) && v is sbyte b ? b : (sbyte)0;
		public void PutByteArray(string key, byte[] value) => map[key] = value;
		public byte[] GetByteArray(string key) => map.TryGetValue(key, out var v) ? v as byte[] : null;
		public void PutBundle(string key, Bundle value) => map[key] = value;
		public Bundle GetBundle(string key) => map.TryGetValue(key, out var v) ? v as Bundle : null;
		public void PutParcelable(string key, IParcelable value) => map[key] = value;
		public Java.Lang.Object GetParcelable(string key) => map.TryGetValue(key, out var v) ? v as Java.Lang.Object : null;
		public void PutSerializable(string key, Java.IO.ISerializable value) => map[key] = value;
		public Java.IO.ISerializable GetSerializable(string key) => map.TryGetValue(key, out var v) ? v as Java.IO.ISerializable : null;
		public void PutStringArrayList(string key, IList<string> value) => map[key] = value;
		public IList<string> GetStringArrayList(string key) => map.TryGetValue(key, out var v) ? v as IList<string> : null;
		/// <summary>
		/// Stores the text as a string, so the original char sequence object is not kept as
		/// Android's Bundle keeps it.
		/// </summary>
		public void PutCharSequence(string key, Java.Lang.ICharSequence value) => map[key] = value?.ToString();
		public void PutBooleanArray(string key, bool[] value) => map[key] = value;
		public bool[] GetBooleanArray(string key) => map.TryGetValue(key, out var v) ? v as bool[] : null;
	}
}
