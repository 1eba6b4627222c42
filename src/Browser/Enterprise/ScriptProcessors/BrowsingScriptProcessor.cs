/*
 * Maps browsing method names sent from page script onto BrowsingScriptHandlers and wraps each
 * answer in a ScriptCallResult. Arguments arrive as loosely typed Parameter01 and Parameter02
 * values and are converted here. Every call runs synchronously and returns its value directly.
 */
using System;
using System.Threading.Tasks;

using Calcium;
using Calcium.Logging;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.BrowserModel.Scripting;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors
{
    internal class BrowsingScriptProcessor : IScriptCallProcessor
    {
        private readonly EnterpriseExtension extension;

        public BrowsingScriptProcessor(EnterpriseExtension extension)
        {
            this.extension = AssertArg.IsNotNull(extension, nameof(extension));
        }

        public ScriptCallResult ProcessCall(string methodName, ScriptGetResultParameter message, EnterpriseExtension extension)
        {
            var scriptHandlers = new BrowsingScriptHandlers(extension);
            var promiseFulfiller = new PromiseFulfiller(extension.BrowserViewModel.browserProxy.InvokeScriptAsync);

            switch (methodName)
            {
                case "setTextZoomLevel":
                    scriptHandlers.SetZoomLevel(Convert.ToSingle(message.Parameter01));
                    return new ScriptCallResult();

                case "getTextZoomLevel":
                    return new ScriptCallResult(scriptHandlers.GetZoomLevel());

                case "getNavigationErrorAction":
                    // The enum goes back as its integer value. A missing or blank URL in
                    // Parameter01 yields the override or the application default rather than a
                    // per-URL entry.
                    return new ScriptCallResult((int)scriptHandlers.GetNavigationErrorAction(message.Parameter01?.ToString()));

                case "setNavigationErrorAction":
                    var strErrorAction = message.Parameter01?.ToString();
                    // Parameter01 holds the action as a number and Parameter02 holds the optional
                    // URL. An empty action passes null, so with no URL the override is cleared and
                    // GetNavigationErrorAction falls back to the application setting.
                    if (!string.IsNullOrEmpty(strErrorAction))
                        scriptHandlers.SetNavigationErrorAction((NavigationErrorAction)Convert.ToInt32(message.Parameter01), message.Parameter02?.ToString());
                    else
                        scriptHandlers.SetNavigationErrorAction(null, message.Parameter02?.ToString());

                    return new ScriptCallResult();

                default:
                    return new ScriptCallResult(null, false); // Not handled
            }
        }

        public Task HandleBrowserLoadedAsync()
        {
            return Task.CompletedTask; // Nothing to do.
        }
    }
}
