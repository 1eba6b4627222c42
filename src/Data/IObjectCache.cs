/*
 * Generic key-value cache with a Try lookup, an indexer and Clear.
 */
namespace Lanrabex.Data {
	public interface IObjectCache<TKey, TValue> {
		bool TryGetCacheItem(
			TKey key, 
			out TValue result);

		TValue this[TKey key] { get; set; }

		void Clear();
	}
}
