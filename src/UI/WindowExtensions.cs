using Android.Views;
using Android.Widget;

namespace Lanrabex.UI
{
    public static class WindowExtensions
    {
        private const SystemUiFlags immersiveFlags = SystemUiFlags.ImmersiveSticky | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen
            | SystemUiFlags.LayoutStable | SystemUiFlags.LayoutHideNavigation | SystemUiFlags.LayoutFullscreen;

        public static bool IsImmersiveModeOn(this Window window)
        {
            return ((int)window.DecorView.SystemUiVisibility & (int)SystemUiFlags.ImmersiveSticky) != 0;
        }

        public static void SetImmersiveMode(this Window window, bool on)
        {
            var decorView = window.DecorView;
            decorView.SystemUiVisibility = (StatusBarVisibility)(on ? (int)decorView.SystemUiVisibility | (int)immersiveFlags : (int)decorView.SystemUiVisibility & ~(int)immersiveFlags);
        }

        /// <summary>
        /// Shows or hides the status bar by clearing or setting the full-screen flag.
        /// </summary>
        public static void SetSystemTrayVisibility(this Window window, bool visible)
        {
            if (visible)
                window.ClearFlags(WindowManagerFlags.Fullscreen);
            else
                window.AddFlags(WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// A secure window cannot be captured in screenshots or shown on non-secure displays.
        /// </summary>
        public static void SetWindowSecurity(this Window window, bool secure)
        {
            if (secure)
                window.AddFlags(WindowManagerFlags.Secure);
            else
                window.ClearFlags(WindowManagerFlags.Secure);
        }

        /// <summary>
        /// The height of all the list's items and the dividers between them.
        /// </summary>
        public static int MeasureHeightInPixels(this ListView listView)
        {
            var adapter = listView.Adapter;
            int height = 0;
            for (int i = 0; i < adapter.Count; i++)
            {
                var item = adapter.GetView(i, null, listView);
                item.Measure(0, 0);
                height += item.MeasuredHeight;
            }

            return height + listView.DividerHeight * System.Math.Max(0, adapter.Count - 1);
        }
    }
}
