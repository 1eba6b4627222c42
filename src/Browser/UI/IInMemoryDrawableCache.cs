using Android.Graphics.Drawables;
using Lanrabex.Data;

namespace Lanrabex.Browser.UI
{
	/// <summary>
	/// Drawables made from image URLs, kept in memory by URL.
	/// </summary>
	public interface IInMemoryDrawableCache : IObjectCache<string, Drawable>
	{
	}

	class InMemoryDrawableCache : ObjectCache<string, Drawable>, IInMemoryDrawableCache
	{
	}
}
