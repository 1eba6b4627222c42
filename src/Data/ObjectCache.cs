using System.Collections.Generic;

namespace Lanrabex.Data
{
	/// <summary>
	/// An IObjectCache over a dictionary; reads and writes are locked.
	/// </summary>
	public class ObjectCache<TKey, TValue> : IObjectCache<TKey, TValue>
	{
		readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

		public bool TryGetCacheItem(TKey key, out TValue result)
		{
			lock (items)
				return items.TryGetValue(key, out result);
		}

		public TValue this[TKey key]
		{
			get { lock (items) return items[key]; }
			set { lock (items) items[key] = value; }
		}

		public void Clear()
		{
			lock (items)
				items.Clear();
		}
	}
}
