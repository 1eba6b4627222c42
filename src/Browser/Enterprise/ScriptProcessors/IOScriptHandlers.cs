/*
 * Holds the extension for IO script calls. The constructor only checks that the extension is
 * non-null and stores it, next to a view-model shortcut and a messenger resolved when the object
 * is created.
 */
using Android.Provider;

using Calcium;
using Calcium.Services;
using Newtonsoft.Json;
using Lanrabex.Browser.Enterprise.FileSystem;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    internal class IOScriptHandlers
    {
        private readonly EnterpriseExtension extension;
        private BrowserModel.BrowserViewModel VM => extension.BrowserViewModel;

        private readonly IMessenger messenger = Dependency.Resolve<IMessenger>();

        public IOScriptHandlers(EnterpriseExtension extension)
        {
            this.extension = AssertArg.IsNotNull(extension, nameof(extension));
        }
    }
}
