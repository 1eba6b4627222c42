/*
 * Browser extension that subscribes itself to the messenger for network, scanner, button, power,
 * lifecycle, key and NFC messages, injects the page host scripts, user scripts and CSS, and
 * applies the remote application's browser settings. The remote application given to the
 * constructor is its configuration source throughout, and changes to its properties re-apply the
 * matching settings. Script call processors live in a lazily built dictionary shared with
 * ProcessScriptCall. They are notified after page load and disposed when the browser closes or the
 * extension is disposed. Settings are applied when a browser attaches and partly reset when it
 * detaches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Views;
using Calcium;
using Calcium.ApplicationModel;
using Calcium.Device;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise.ScriptProcessors;
using Lanrabex.Browser.NfcModel;
using Lanrabex.Browser.Views;
using static Lanrabex.Browser.Views.MainViewModel;

namespace Lanrabex.Browser.Enterprise
{
    /// <summary>
    /// A browser extension that injects enterprise specific capabilities into the browser.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = false)]
    internal partial class EnterpriseExtension : BrowserExtensionBase,
        IMessageSubscriber<NetworkAvailabilityChangedMessage>,
        IMessageSubscriber<BarcodeScannerDataReceivedEvent>,
        IMessageSubscriber<BarcodeReadErrorEvent>,
        IMessageSubscriber<HardwareButtonModel.HardwareButtonPressedMessage>,
        IMessageSubscriber<RemainingBatteryChargeEvent>,
        IMessageSubscriber<PowerSourceChangeEvent>,
        IMessageSubscriber<ApplicationLifeCycleMessage>,
        IMessageSubscriber<KeyPressMessage>,
        IMessageSubscriber<NfcTagReceivedMessage>,
        IDisposable
    {
        /// <summary>
        /// Guards lazy creation of scriptCallProcessors in ProcessScriptCall.
        /// </summary>
        private readonly object scriptCallProcessorsLock = new object();
        /// <summary>
        /// Null until the first script call and again after RemoveScriptProcessors. Keys are the
        /// first segment of a script API name.
        /// </summary>
        private Dictionary<string, IScriptCallProcessor> scriptCallProcessors;
        internal BarcodeUtility barcodeUtility;
        /// <summary>
        /// Count of 1 makes barcode scan handling run one scan at a time across threads.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);
        /// <summary>
        /// Backing field for Log, filled on first use.
        /// </summary>
        private ILog log_UseProperty;
        /// <summary>
        /// Latest meta tags reported by the page, replaced whole on each notification.
        /// </summary>
        private List<MetaTag> metaElements;

        /// <summary>
        /// Creates a new instance of the browser extension
        /// </summary>
        public EnterpriseExtension(IRemoteWebApplication remoteApplication)
        {
            // Throws for a null application, so RemoteApplication is set for the rest of the
            // object's life.
            this.RemoteApplication = AssertArg.IsNotNull(remoteApplication, nameof(remoteApplication));
            
            AppSettings.Instance.UrlRulesSetting.GetItems();

            // Subscribing in the constructor means messages can arrive before a browser is
            // attached, which is why the handlers check BrowserViewModel for null.
            Dependency.Resolve<IMessenger>().Subscribe(this);

            remoteApplication.PropertyChanged += this.HandleRemoteApplicationPropertyChanged;

            this.barcodeUtility = new BarcodeUtility();
        }

        private void HandleRemoteApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // UserAgent and zoom changes re-apply all view-model settings, rotation publishes the
            // new required orientation, and the viewport properties re-apply only the misc view
            // settings. Other properties are ignored.
            switch (e.PropertyName)
            {
                case nameof(IRemoteWebApplication.UserAgent):
                    this.SetBrowserViewModelProperties(this.BrowserViewModel);
                    break;
                case nameof(IRemoteWebApplication.TextZoom):
                case nameof(IRemoteWebApplication.UserCanZoom):
                    this.SetBrowserViewModelProperties(this.BrowserViewModel);
                    break;
                case nameof(IRemoteWebApplication.ScreenRotation):
                    Dependency.Resolve<IMessenger>().PublishAsync(new RequiredOrientationChangedMessage(this, this.RequiredScreenOrientation));
                    break;
                case nameof(IRemoteWebApplication.UseWideViewPort):
                case nameof(IRemoteWebApplication.LoadWithOverviewMode):
                    this.SetMiscViewProperties(this.BrowserViewModel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the javascript that will be injected into the browser when the browser loads a page.
        /// </summary>
        /// <remarks>
        /// This method should return a value quickly.
        /// </remarks>
        public override string GetJavascript()
        {
            // NOTE WELL: This method is called on the UI thread.

            string result = JSScripts.Enterprise.PageHost + Environment.NewLine +
                            JSScripts.Enterprise.Airlock + Environment.NewLine;

            // PageHost and Airlock are always injected first, in that order, each followed by a
            // newline. The shim is appended only when enabled.
            if (this.RemoteApplication.InjectCipherLabJSShim)
            {
                result += JSScripts.Enterprise.CipherLab;
            }

            return result;
        }

        
        /// <summary>
        /// Runs after page load in this order: append-to-body scripts, page-load scripts, user CSS,
        /// then processor notification. Each step is awaited in turn and each failure is logged, so
        /// one bad item does not stop the rest. Because the method is async void, an exception
        /// outside these try blocks never reaches the caller.
        /// </summary>
        public override async void HandleBrowserLoaded(IBrowserProxy browserProxy)
        {
            var appendToBodyJS = RemoteApplication.JavaScriptItems.Where(x => x.ExecutionEvent == ScriptExecutionEvent.AppendToBody && x.Enabled && !String.IsNullOrWhiteSpace(x.Content));
            foreach (var item in appendToBodyJS)
            {
                var script = item.Content;
                if (!String.IsNullOrWhiteSpace(script))
                {
                    // Base64 keeps the script text from ending the double-quoted literal passed to
                    // appendJSToBody.
                    var scriptBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(script));
                    var javascript = $"pageHost.ii.appendJSToBody(\"{scriptBase64}\")";
                    try
                    {                        
                        await browserProxy.InvokeScriptAsync(javascript);
                    }
                    catch (Exception error)
                    {
                        this.Log.Warn("Unable to append JavaScript to document.", error);
                    }
                }
            }




            // inject user javascript
            var userJs = RemoteApplication.JavaScriptItems.Where(x => x.ExecutionEvent == ScriptExecutionEvent.PageLoad && x.Enabled && !String.IsNullOrWhiteSpace(x.Content));
            foreach (var item in userJs)
            {
                var script = item.Content;
                if (!String.IsNullOrWhiteSpace(script))
                {
                    try
                    {
                        await browserProxy.InvokeUserScriptAsync(script, item.Name + " (Page Load) ");
                    }
                    catch (Exception error)
                    {
                        this.Log.Warn("Unable to run user JavaScript in browser extension.", error);
                    }
                }
            }


            // inject user css
            var cssItem = RemoteApplication.CssItem;
            if (cssItem != null && cssItem.Enabled && !String.IsNullOrWhiteSpace(cssItem.Content))
            {
                // Escapes unescaped single quotes, CR and LF so the CSS fits inside the
                // single-quoted innerHTML literal below; a'b becomes a\'b.
                var css = JavaScriptUtility.ReplaceUnescapedSingleQuotes(cssItem.Content, @"\'").Replace("\r", "\\r").Replace("\n", "\\n");

                if (!String.IsNullOrWhiteSpace(css))
                {
                    var javascript = "var css_User = document.createElement('style'); css_User.type = 'text/css';  css_User.innerHTML = '" + css + "';  window.document.body.appendChild(css_User);";

                    try
                    {
                        await browserProxy.InvokeUserScriptAsync(javascript, "CSS");
                    }
                    catch (Exception error)
                    {
                        this.Log.Warn("Unable to inject user CSS in browser extension.", error);
                    }
                }
            }

            // Only processors already created by a script call are notified; the registry is not
            // built here.
            if (scriptCallProcessors != null)
            {
                // Iterates a snapshot, because RemoveScriptProcessors can change or drop the
                // dictionary while the awaits are pending.
                foreach (var item in scriptCallProcessors.Values.ToList())
                {
                    try
                    {
                        await item.HandleBrowserLoadedAsync();
                    }
                    catch (Exception error)
                    {
                        this.Log.Error("Error raised notifying script call processor of browser loaded.", error);
                    }
                }
            }
        }

        public override XElement CreateResolverToken()
        {
            var resolver = new EnterpriseExtensionResolver();

            return resolver.CreateResolverToken(this);
        }

        public override Type ResolverType
        {
            get { return typeof (EnterpriseExtensionResolver); }
        }

        async Task IMessageSubscriber<NetworkAvailabilityChangedMessage>.ReceiveMessageAsync(NetworkAvailabilityChangedMessage message)
        {
            // NOTE WELL: THIS METHOD IS CALLED ON A BACKGROUND THREAD

            await SafeExecutor.ExecuteSafelyAsync(SendNetworkAvailabilityChangedMessage);
        }

        private string GetSsidName()
        {
            var networkService = Dependency.Resolve<INetworkConnectionService>();

            // This placeholder text is returned when the service reports no SSID.
            return networkService.Ssid ?? "<Not Connected>";
        }

        /// <summary>
        /// Puts a backslash before '/', '\' and '"'; for example a"b becomes a\"b. A null argument
        /// throws at text.Length.
        /// </summary>
        private static string JsonEscape(string text)
        {
            var builder = new System.Text.StringBuilder(text.Length);

            foreach (char c in text)
            {
                switch (c)
                {
                    case '/': builder.AppendFormat("{0}{1}", '\\', '/'); break;
                    case '\\': builder.AppendFormat("{0}{0}", '\\'); break;
                    case '\"': builder.AppendFormat("{0}{1}", '\\', '\"'); break;
                    default: builder.Append(c); break;
                }
            }

            return builder.ToString();
        }

        private ILog Log
        {
            get
            {
                return this.log_UseProperty ?? (this.log_UseProperty = Dependency.Resolve<ILog>());
            }
        }

        /// <summary>
        /// Battery-level and power-source events both end in InvokeBatteryJavaScriptEvent, run
        /// through SafeExecutor.InvokeIfRequiredAsync.
        /// </summary>
        async Task IMessageSubscriber<RemainingBatteryChargeEvent>.ReceiveMessageAsync(RemainingBatteryChargeEvent message)
        {
            await SafeExecutor.InvokeIfRequiredAsync(InvokeBatteryJavaScriptEvent);
        }

        async Task IMessageSubscriber<PowerSourceChangeEvent>.ReceiveMessageAsync(PowerSourceChangeEvent message)
        {
            // NOTE WELL: this method is called on a background thread.

            await SafeExecutor.InvokeIfRequiredAsync(async () => { await this.InvokeBatteryJavaScriptEvent(); });
        }

        /// <summary>
        /// A notification starting with ${MetaElements} (matched without regard to case) has the
        /// rest URL-decoded and parsed as a JSON list of MetaTag. For example,
        /// "${MetaElements}%5B%5D" decodes to [] and stores an empty list. Invalid JSON throws out
        /// of this method. The return value comes from the base class, because handled is not
        /// changed here.
        /// </summary>
        public override bool ReceiveScriptNotification(string notification)
        {
            int handled = 0;

            // NOTE WELL: This method returns a value to indicate whether the notification was handled or not.
            // Please return true from this method when the caller shouldn't do anything
            // with the event raised from the browser.

            if (notification.StartsWith("${MetaElements}", StringComparison.InvariantCultureIgnoreCase))
            {
                var metaList = JsonConvert.DeserializeObject<List<MetaTag>>(
                    notification.Substring("${MetaElements}".Length).UrlDecode());
                ProcessMetaElements(metaList);
            }
            else if (notification.StartsWith("${ScannerMeta}", StringComparison.InvariantCultureIgnoreCase))
            {
                var scannerList = notification.Substring("${ScannerMeta}".Length);
                scannerList = scannerList.UrlDecode();
            }

            return handled != 0 || base.ReceiveScriptNotification(notification);
        }

        /// <summary>
        /// A newly attached browser gets the user agent, text zoom, pinch zoom and viewport
        /// settings.
        /// </summary>
        protected override void AttachBrowser(BrowserViewModel browserViewModel)
        {
            this.SetBrowserViewModelProperties(browserViewModel);
        }

        private void SetBrowserViewModelProperties(BrowserViewModel browserViewModel)
        {
            this.SetUserAgent(browserViewModel);
            this.SetTextZoom(browserViewModel);
            this.SetUserCanZoom(browserViewModel);
            this.SetMiscViewProperties(browserViewModel);

        }

        /// <summary>
        /// Does nothing without a remote application or an attached browser proxy.
        /// </summary>
        private void SetMiscViewProperties(BrowserViewModel vm)
        {
            if (this.RemoteApplication == null)
            {
                return;
            }

            var browser = vm?.browserProxy;
            if (browser == null)
            {
                return;
            }

            browser.UseWideViewPort = this.RemoteApplication.UseWideViewPort;
            browser.LoadWithOverviewMode = this.RemoteApplication.LoadWithOverviewMode;
        }

        private void SetUserAgent(BrowserViewModel browserViewModel)
        {
            var customUserAgent = this.RemoteApplication?.UserAgent;

            if (!String.IsNullOrWhiteSpace(customUserAgent) && browserViewModel?.browserProxy != null)
            {
                // Writes to the passed view model; does nothing when no browser proxy is attached.
                browserViewModel.browserProxy.UserAgent = customUserAgent;
            }
        }

        private void UnsetUserAgent(BrowserViewModel browserViewModel)
        {
            var browser = this.BrowserViewModel?.browserProxy;

            if (browser != null)
            {
                browser.UserAgent = null;
            }
        }
        private void SetTextZoom(BrowserViewModel browserViewModel)
        {
            // The -1 fallback covers a null RemoteApplication. Only positive zoom values are
            // applied, so zero or less leaves the current text size alone.
            var val = this.RemoteApplication?.TextZoom ?? -1;

            if (val > 0)
            {
                browserViewModel?.SetTextSize(val);
            }
        }

        private void SetUserCanZoom(BrowserViewModel browserViewModel)
        {
            var browser = this.BrowserViewModel?.browserProxy;

            if (browser != null)
            {
                // Pinch zoom follows UserCanZoom on every call, so turning it off in the
                // application turns it off in the browser.
                browser.PinchZoomEnabled = this.RemoteApplication.UserCanZoom;
            }
        }

        private void UnsetTextZoom(BrowserViewModel browserViewModel)
        {
            var browser = browserViewModel?.browserProxy;

            if (browser != null)
            {
                // Resets the text size to 100 and does not keep the value that was set before.
                browser.TextSize = 100;
            }
        }

        /// <summary>
        /// Detaching resets the user agent and text size only; the pinch zoom and viewport settings
        /// stay as they were.
        /// </summary>
        protected override void DetachBrowser(BrowserViewModel browserViewModel)
        {
            this.UnsetBrowserViewModelProperties(browserViewModel);
        }

        private void UnsetBrowserViewModelProperties(BrowserViewModel browserViewModel)
        {
            // remove custom user agent
            this.UnsetUserAgent(browserViewModel);

            this.UnsetTextZoom(browserViewModel);

        }

        private void ProcessMetaElements(List<MetaTag> list)
        {
            this.metaElements = list;
        }

       

        async Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
        {
            // NOTE WELL: THIS METHOD IS CALLED ON A BACKGROUND THREAD

            if (message.State == ApplicationLifeCycleState.Activated)
            {
                // On activation the page is sent the network state again.
                await SafeExecutor.ExecuteSafelyAsync(SendNetworkAvailabilityChangedMessage);
            }
        }

        /// <summary>
        /// When set, overrides the application's ScreenRotation in RequiredScreenOrientation.
        /// </summary>
        public ScreenRotationMode? ScriptScreenRotationMode { get; set; }

        public override Lanrabex.UI.ScreenOrientation? RequiredScreenOrientation
        {
            get
            {
                if (this.ScriptScreenRotationMode != null)
                {
                    return ScreenRotationModeExtensions.ToScreenOrientation(this.ScriptScreenRotationMode.Value);
                }
                else
                {
                    return ScreenRotationModeExtensions.ToScreenOrientation(this.RemoteApplication.ScreenRotation);
                }
            }
        }

        public bool Active { get; private set; }

        public override void HandleActiveChanged(bool active)
        {
            base.HandleActiveChanged(active);

            this.Active = active;
        }

        public IRemoteWebApplication RemoteApplication
        {
            get;
            private set;
        }

        /// <summary>
        /// The check accepts a page whose host matches the start URL of any non-deleted remote
        /// application, not only this extension's. The host comparison is ordinal. Start URLs that
        /// do not parse are logged and skipped, and with no matching application the result is
        /// false.
        /// </summary>
        public override async Task<bool> ArePageApiCallsAllowed(Uri uri)
        {
            var apps = (await Dependency.Resolve<IEnterpriseService>().GetRemoteApplicationsAsync()).OfType<IRemoteWebApplication>().Where(x => !x.Deleted);

            foreach (var app in apps)
            {
                var url = app.StartUrl;
                if (!String.IsNullOrWhiteSpace(url))
                {
                    Uri start;

                    if (!Uri.TryCreate(url, UriKind.Absolute, out start))
                    {
                        Log.Info("RemoteApplication.StartUrl is invalid. " + url);

                        continue;
                    }

                    if (String.CompareOrdinal(start.Host, uri.Host) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Disposal only tears down the script processors; any error is logged, not thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.RemoveScriptProcessors();
            }
            catch (Exception error)
            {
                this.Log.Error("Exception raised disposing of EnterpriseBrowserExtension.", error);
            }
        }

        /// <summary>
        /// Iterates over a copy so that entries can be removed from the live dictionary while
        /// looping. One failing Dispose does not stop the rest. The registry is then dropped, so
        /// ProcessScriptCall creates a fresh one.
        /// </summary>
        private void RemoveScriptProcessors()
        {
            if (this.scriptCallProcessors == null)
            {
                return;
            }

            foreach (var pair in new Dictionary<string, IScriptCallProcessor>(this.scriptCallProcessors))
            {
                var item = pair.Value;

                this.scriptCallProcessors.Remove(pair.Key);

                if (item is IDisposable disposable)
                {
                    var name = item.GetType().FullName;

                    try
                    {
                        disposable.Dispose();
                    }
                    catch (Exception error)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        this.Log.Error($"Exception raised disposing of {nameof(IScriptCallProcessor)} {name}", error);
                    }
                }
            }

            this.scriptCallProcessors = null;
        }

        /// <summary>
        /// Closing the browser also clears the processors, so the next script call builds a fresh
        /// set.
        /// </summary>
        public override void HandleBrowserClosed()
        {
            base.HandleBrowserClosed();

            this.RemoveScriptProcessors();
        }

        /// <summary>
        /// Falls back to the base action when RemoteApplication or its value is null.
        /// </summary>
        public override TabsExceededAction TabsExceededAction { get { return RemoteApplication?.TabsExceededAction ?? base.TabsExceededAction; } }
       
    }
}
