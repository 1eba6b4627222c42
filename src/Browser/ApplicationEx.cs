using Android.App;
using Android.Content;

namespace Lanrabex.Browser
{
    /// <summary>
    /// The app's Application; AppContext is the application context for code with no activity at hand.
    /// </summary>
    public class ApplicationEx : Application
    {
        public static Context AppContext => Application.Context;
    }
}
