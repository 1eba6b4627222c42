/*
 * Android object for exposing to page JavaScript in the WebView. It holds the browser view model
 * and an id that must not be blank. Test is exported to scripts under its own name. ILog is
 * resolved on first use and then cached.
 */
using Android.Webkit;
using Calcium;
using Calcium.Logging;
using Java.Interop;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Enterprise
{
    public class EnterpriseJavaScriptInterface : Java.Lang.Object
    {
        private readonly BrowserViewModel vm;
        private ILog log;

        public EnterpriseJavaScriptInterface(BrowserViewModel vm, string id)
        {
            this.vm = vm;
            this.Id = id.AssertIsNotNullOrWhiteSpace(nameof(id));
        }

        public string Id { get; private set; }

        // Don't rename this method
        [Export, JavascriptInterface]
        public void Test(string message)
        {
        }

        private ILog Log
        {
            get { return log ?? (log = Dependency.Resolve<ILog>()); }
        }
    }
}
