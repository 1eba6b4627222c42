using Android.Graphics;
using Android.Views;

namespace Lanrabex.UI
{
    /// <summary>
    /// Colours the system tray: the window draws the bar background itself, in the given colour.
    /// </summary>
    public static class SystemUIUtility
    {
        public static void SetStatusBarColor(Window window, Color color)
        {
            window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            window.SetStatusBarColor(color);
        }
    }
}
