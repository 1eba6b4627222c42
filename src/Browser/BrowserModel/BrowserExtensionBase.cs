using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using Lanrabex.Browser.Enterprise;
using Lanrabex.UI;

namespace Lanrabex.Browser.BrowserModel
{
    /// <summary>
    /// An extension of the browser.
    /// </summary>
    public abstract class BrowserExtensionBase
    {
        private BrowserViewModel browserViewModel;

        /// <summary>
        /// Creates a resolver token element.
        /// </summary>
        /// <returns>An element that can be resolved later.</returns>
        public abstract XElement CreateResolverToken();

        /// <summary>
        /// The type that may resolve the extension.
        /// </summary>
        public abstract Type ResolverType { get; }

        /// <summary>
        /// Attaches the browser view model.
        /// </summary>
        protected abstract void AttachBrowser(BrowserViewModel browserViewModel);

        /// <summary>
        /// Detaches the browser view model.
        /// </summary>
        protected abstract void DetachBrowser(BrowserViewModel browserViewModel);

        /// <summary>
        /// Returns a value indicating whether navigation to the specified <paramref name="url"/> is allowed.
        /// </summary>
        /// <param name="url">The URL to navigate to.</param>
        /// <returns><see langword="true"/> if navigation to the url is allowed; otherwise <see langword="false"/>. Navigation is allowed by default.</returns>
        public virtual bool NavigationToUrlAllowed(string url)
        {
            // Navigation is allowed by default, so an extension only overrides this to block URLs.
            return true;
        }

        /// <summary>
        /// Gets the javascript that can be injected into the browser proxy.
        /// </summary>
        public virtual string GetJavascript()
        {
            // A null result means this extension has no script to inject.
            return null;
        }

        /// <summary>
        /// The required orientation of the screen, when this extension is active.
        /// </summary>
        public virtual ScreenOrientation? RequiredScreenOrientation { get => default; }

        /// <summary>
        /// Sends a notification to the browser.
        /// </summary>
        /// <param name="notification">The notification payload.</param>
        /// <returns><see langword="true"/> if the notification is handled and no more action is required; otherwise, <see langword="false"/></returns>
        public virtual bool ReceiveScriptNotification(string notification)
        {
            // By default notifications are left unhandled so further handling can take place.
            return false;
        }

        /// <summary>
        /// Processes a script call message.
        /// </summary>
        /// <param name="message">The message to process.</param>
        public virtual ScriptCallResult ProcessScriptCall(ScriptGetResultParameter message)
        {
            // The default is a new, empty result rather than null.
            return new ScriptCallResult();
        }

        /// <summary>
        /// Gets or sets the browser view model.
        /// </summary>
        public BrowserViewModel BrowserViewModel
        {
            get
            {
                return browserViewModel;
            }
            set
            {
                // Setting the same instance again returns early, so DetachBrowser is not called
                // for a view model that stays assigned.
                if (value == browserViewModel)
                    return;

                // Only the outgoing view model is detached here; the new one is not attached by
                // this setter but later, when HandleProxyAttached runs.
                if (browserViewModel != null)
                {
                    this.DetachBrowser(browserViewModel);
                }

                // Assigning null detaches the current view model and leaves the extension with
                // none until a new one is set.
                this.browserViewModel = value;
            }
        }

        /// <summary>
        /// Handles the active changed state of the browser owner.
        /// </summary>
        /// <param name="active">The new active state.</param>
        public virtual void HandleActiveChanged(bool active)
        {

        }

        /// <summary>
        /// Handles the loading of the browser proxy.
        /// </summary>
        public virtual void HandleBrowserLoaded(IBrowserProxy browserProxy)
        {
        }

        /// <summary>
        /// Handles the attaching of the browser proxy.
        /// </summary>
        public virtual void HandleProxyAttached()
        {
            // Attaches whatever view model is current when the proxy attaches, which may be null
            // if none was set; overrides that skip the base call never attach.
            this.AttachBrowser(this.browserViewModel);
        }

        /// <summary>
        /// Determines whether page api calls are allowed.
        /// </summary>
        /// <param name="url">The url of the page that is about to be loaded.</param>
        public virtual async Task<bool> ArePageApiCallsAllowed(string url)
        {
            // Null, empty or whitespace URLs deny API calls without reaching the Uri overload.
            if (string.IsNullOrWhiteSpace(url))
                return false;

            // Relative or malformed URLs also deny API calls, so the Uri overload only ever sees
            // absolute URIs from this path.
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return false;

            return await this.ArePageApiCallsAllowed(uri);
        }

        /// <summary>
        /// Determines whether page api calls are allowed.
        /// </summary>
        /// <param name="uri">The Uri of the page that is about to be loaded.</param>
        public virtual Task<bool> ArePageApiCallsAllowed(Uri uri)
        {
            // Page API calls are denied by default; an extension must override this to grant them.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Handles the closing of the browser.
        /// </summary>
        public virtual void HandleBrowserClosed()
        {
        }

        /// <summary>
        /// Gets the <see cref="TabsExceededAction"/> for this module.
        /// </summary>
        public virtual TabsExceededAction TabsExceededAction
        {
            // By default the extension requests no action when the tab limit is exceeded.
            get { return TabsExceededAction.None; }
        }
    }
}
