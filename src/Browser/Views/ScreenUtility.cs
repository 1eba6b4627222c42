using Android.Content;
using Calcium;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// The size of the screen area the app can use, in pixels.
	/// </summary>
	static class ScreenUtility
	{
		public static (int Width, int Height) GetUsableScreenSize()
		{
			var metrics = Dependency.Resolve<Context>().Resources.DisplayMetrics;
			return (metrics.WidthPixels, metrics.HeightPixels);
		}
	}
}
