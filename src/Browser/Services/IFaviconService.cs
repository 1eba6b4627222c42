/*
 * Gets and saves favicons as Android Bitmaps keyed by URL, both asynchronously.
 */
using System.Threading.Tasks;
using Android.Graphics;

namespace Lanrabex.Browser.Services
{
	using System.Reflection;

	[Obfuscation(Exclude = true, Feature = "renaming")]
	interface IFaviconService
    {
        Task<Bitmap> GetFaviconAsync(string url);

        Task SaveFaviconAsync(string url, Bitmap icon);
    }
}
