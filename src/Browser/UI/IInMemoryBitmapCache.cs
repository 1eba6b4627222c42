using Android.Graphics;
using Lanrabex.Data;

namespace Lanrabex.Browser.UI
{
	/// <summary>
	/// Decoded bitmaps (e.g. favicons) kept in memory by file name.
	/// </summary>
	public interface IInMemoryBitmapCache : IObjectCache<string, Bitmap>
	{
	}

	class InMemoryBitmapCache : ObjectCache<string, Bitmap>, IInMemoryBitmapCache
	{
	}
}
