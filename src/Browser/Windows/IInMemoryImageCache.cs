/*
 * Cache of image bytes keyed by string, with a Try lookup, an indexer and Clear.
 */
namespace Lanrabex.Browser.Windows
{
	interface IInMemoryImageCache
	{
		bool TryGetImageBytes(string imageKey, out byte[] imageBytes);
		byte[] this[string key] { get; set; }
		void Clear();
	}
}
