/*
 * Holds the construction, serialization, state properties and browser-proxy wiring of a browser
 * tab's view model. Every constructor chains to the parameterless one, which builds the regexes,
 * helper objects and command set and subscribes to its own property-change and navigation events.
 * A proxy must be supplied through AttachBrowserProxy, which applies the user-agent suffix, text
 * size and private-browsing state; most proxy-dependent methods quietly do nothing while none is
 * attached. Visibility messages decide when a pending page is re-navigated, when the tab
 * hibernates and when the activity timer exists, while setting-change messages update ad blocking,
 * private browsing and text size.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Calcium;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.Navigation;
using Calcium.Networking;
using Calcium.Services;
using Calcium.SettingsModel;
using Newtonsoft.Json;
using Lanrabex;
using Lanrabex.Browser;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.MemoryModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.Linq;
using Timer = System.Timers.Timer;
using Trace = System.Diagnostics.Trace;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel : CustomViewModel, ITabContent, IMessageSubscriber<ViewVisibilityChangedMessage>
    {
        /// <summary>
        /// Serializes the tab as a Version 2 "BrowserViewModel" element holding the address, id and
        /// title. The Html element is always written empty, so page content is never persisted.
        /// When a browser extension is present, its resolver token is stored under "Extensions"
        /// along with a ResolverType child.
        /// </summary>
        public XElement ToXElement()
        {
            string uriString;
            // A relative Uri only makes sense against the local base, so it is turned into an
            // absolute address. For example, a base "site/" and a Uri "page.html" produce the
            // isolated-storage scheme followed by "site/page.html".
            if (baseString != String.Empty && this.uri != null && !this.uri.IsAbsoluteUri)
            {
                // Address is a relative URI. Transform it to an absolute URI using the local server scheme.
                uriString = WellKnownUrls.IsolatedStorageScheme + this.baseString + this.uri.ToString();
            }
            else
            {
                // With no base, or with an absolute or null Uri, the Uri text is stored as-is; a
                // null Uri becomes an empty string.
                uriString = this.uri?.ToString() ?? string.Empty;
            }
            var element = new XElement
            (
                "BrowserViewModel",
                new XElement("Version", 2),
                new XElement("Uri", uriString),
                new XElement("ViewModelId", this.viewModelId),
                new XElement("Html", string.Empty),
                new XElement("PageTitle", this.titleWithFallback)
            );

            var browserExtension = this.BrowserExtension;
            if (browserExtension != null)
            {
                var extensionResolverToken = browserExtension.CreateResolverToken();
                extensionResolverToken.Add(new XElement("ResolverType", browserExtension.ResolverType));
                var extensionElement = new XElement("Extensions", extensionResolverToken);
                element.Add(extensionElement);
            }
            return element;
        }

        #region Search Providers

        /// <summary>
        /// The provider is read from the global settings on every call, so a changed search
        /// provider applies to the next search without rebuilding the view model.
        /// </summary>
        private NavigationParameters CreateSearchUrl(string searchExpression)
        {
            SearchProvider searchProvider = Lanrabex.Browser.AppSettings.Instance.SearchProvider;

            return this.searchUrlUtility.CreateNavigationParameters(searchProvider, searchExpression);
        }

        public bool IsBingUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }
            bool result = bingUrlRegex.Match(url).Success;
            if (!result)
            {
                result = bingProtocolRegex.Match(url).Success;
            }
            return result;
        }

        internal static bool IsGoogleCseUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }
            // Both the URL and the two ids are lowercased with the invariant culture, so the
            // containment test ignores case and matches either the plain or the encoded id
            // anywhere in the URL.
            string lower = url.ToLowerInvariant();
            return lower.Contains(WellKnownUrls.GoogleCseId.ToLowerInvariant()) ||
                lower.Contains(WellKnownUrls.GoogleCseIdEncoded.ToLowerInvariant());
        }

        public async Task SearchForSelectedText()
        {
            // Runs a script in the page that returns the current text selection. A null script
            // result turns into null here and is treated the same as an empty selection.
            var result = (await this.browserProxy.InvokeScriptAsync("(function(){return window.getSelection().toString();})()"))?.ToString();
            if (String.IsNullOrWhiteSpace(result))
            {
                return;
            }
            // The search itself is handled by whoever subscribes to BrowserSearchRequest; this
            // method only publishes the selected text.
            await Messenger.PublishAsync(new BrowserSearchRequest(this, result));
        }
        #endregion // Search Providers

        public long BrowserId { get; }

        /// <summary>
        /// Builds the suffix once and caches it in the field. With an app name "My App" and version
        /// "1.2", the suffix is " MyApp/1.2": spaces are removed from the name and a leading space
        /// separates it from the platform user agent.
        /// </summary>
        private String GetUserAgentSuffix()
        {
            // GET USER AGENT SUFFIX

            if (userAgentSuffix_UseMethodGetUserAgentSuffix == null)
            {
                String fullAppName = BuildInfo.ApplicationVersionName;
                userAgentSuffix_UseMethodGetUserAgentSuffix = " " + AppResources.AppName.Replace(" ", "") + "/" + fullAppName;
            }
            return userAgentSuffix_UseMethodGetUserAgentSuffix;
        }

        public async void HandleDropDownMenuButtonClick(object arg)
        {
            // Clicks are ignored unless the tab is active.
            if (this.active)
            {
                if (!this.menuOpen)
                {
                    // The styleable menu commands are refreshed only when the menu is about to
                    // open, so their state is current when it is shown.
                    foreach (var command in this.Commands.browserMenuCommands.OfType<IStyleableInternalCommand>())
                    {
                        command.Refresh();
                    }
                }
                // Toggles the menu, so the same button both opens and closes it.
                MenuOpen = !this.menuOpen;
            }
        }

        /// <summary>
        /// Decides whether the page shows images. A per-domain preference wins; otherwise the tab's
        /// own override is used, and only when there is no override does the global setting apply.
        /// </summary>
        private async void ConfigureBrowserAccordingToUri(Uri newUri)
        {
            if (this.browserProxy == null)
            {
                return;
            }
            UrlPreferences prefs = GetDomainPreferences(newUri);
            bool currentShowImages = this.browserProxy.ShowImages;
            bool newShowImages;
            if (this.showImagesOnWebPagesSettingOverride.HasValue)
            {
                newShowImages = prefs?.ShowImages ?? this.showImagesOnWebPagesSettingOverride.Value;
            }
            else
            {
                newShowImages = prefs?.ShowImages ?? this.AppSettings.ShowImagesOnWebPages;
            }
            this.browserProxy.ShowImages = newShowImages;
            // The toggle command is refreshed only when the value actually changed, which avoids a
            // refresh on every navigation.
            if (currentShowImages != newShowImages)
            {
                await this.Commands.ToggleShowImagesOnWebPagesCommand.RefreshAsync();
            }
        }

        /// <summary>
        /// The suffix is appended only if the current user agent does not already end with it
        /// (ignoring case). Attaching a proxy again therefore never adds the suffix twice.
        /// </summary>
        private void SetBrowserUserAgent()
        {
            // BROWSER: SET USER AGENT

            if (this.browserProxy == null)
            {
                return;
            }
            string userAgent = this.browserProxy.UserAgent;
            if (userAgent != null)
            {
                string userAgentSuffix = GetUserAgentSuffix();
                if (userAgent.EndsWith(userAgentSuffix, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                this.browserProxy.UserAgent = userAgent + userAgentSuffix;
            }
        }

        private void SetTextSize()
        {
            SetTextSize(this.AppSettings.WebPageTextSize);
        }

        /// <summary>
        /// Converts a zoom factor to a percentage in steps of ten, truncating. For example, 1.25
        /// gives (int)12.5 = 12, so 120; 3.5 gives 350, which is out of range and falls back to
        /// 100; 0.05 gives 0, which also falls back to 100.
        /// </summary>
        public void SetTextSize(double zoomAmount)
        {
            var proxy = this.browserProxy;
            if (proxy == null)
            {
                return;
            }
            var percent = (int)(zoomAmount * 10) * 10;
            // due to a bug in the Bing search page, zoom levels higher than 300 cause significant problems
            // with rendering, so we'll ignore it.
            if (percent > 300 || percent < 10)
            {
                percent = 100; /* default */
            }
            proxy.TextSize = percent;
        }

        /// <summary>
        /// Returns the inverse of SetTextSize as a factor, for example 120 becomes 1.2. With no
        /// proxy attached it reports 1, the default scale.
        /// </summary>
        public double GetTextSize()
        {
            if (this.browserProxy == null)
            {
                return 1;
            }
            return this.browserProxy.TextSize / (float)100;
        }

        public ObservableCollection<DropDownMenuItem> MenuItems
        {
            get => this.menuItems;
            set => Set(ref this.menuItems, value, nameof(MenuItems));
        }

        public bool MenuOpen
        {
            get => menuOpen;
            set => Set(ref this.menuOpen, value, nameof(MenuOpen));
        }

        public bool PageLoaded
        {
            get => pageLoaded;
            internal set => Set(ref this.pageLoaded, value, nameof(PageLoaded));
        }

        [Obfuscation(Feature = "renaming", Exclude = true)]
        public Bitmap Favicon
        {
            get => this.favicon;
            private set => Set(ref this.favicon, value, nameof(Favicon));
        }

        /// <summary>
        /// Unlike most members here, this needs an attached proxy; it has no null check.
        /// </summary>
        public Bitmap CaptureScreenShot()
        {
            return this.browserProxy.CaptureScreenShot();
        }

        internal void Pause()
        {
            this.browserProxy?.Pause();
        }

        internal void Resume()
        {
            this.browserProxy?.Resume();
        }

        /// <summary>
        /// Closing only pauses the proxy and completes synchronously.
        /// </summary>
        public Task PrepareToCloseAcync()
        {
            Pause();
            return Task.CompletedTask;
        }

        public bool AdBlockerEnabled
        {
            get => adBlockerEnabled;
            set => Set(ref this.adBlockerEnabled, value, nameof(AdBlockerEnabled));
        }

        /// <summary>
        /// Copies the global setting into the bindable property, so bindings see the change through
        /// Set's notification.
        /// </summary>
        private void UponAdBlockerEnabledSettingChanged()
        {
            AdBlockerEnabled = this.AppSettings.AdBlockerEnabled;
        }

        public bool BrowserInCompatibilityMode { get; private set; }

        /// <summary>
        /// The title is set from the address straight away, so the tab has a caption before any
        /// page content arrives.
        /// </summary>
        public BrowserViewModel(Uri uri) : this()
        {
            Uri = uri;
            SetTitleBeforePageLoad(uri);
        }

        /// <summary>
        /// The constructor that all others chain to. It sets up per-instance state, helpers and
        /// event subscriptions, but no browser proxy.
        /// </summary>
        public BrowserViewModel()
        {
            // The special start, blank and home-page URLs are stored lowercased with the invariant
            // culture.
            this.dynamicUrlList = new List<string>
            {
                WellKnownUrls.BlankPageUrl.ToLowerInvariant(),
                WellKnownUrls.BlankPageForPrivateBrowsingUrl.ToLowerInvariant(),
                WellKnownUrls.CommandUrls.StartPage.ToLowerInvariant(),
                WellKnownUrls.CommandUrls.UserHomePage.ToLowerInvariant()
            };
            this.contextMenuItems = new ObservableCollection<DropDownMenuItem>();
            // Both the current and the previous mobilizer mode start at the global setting, so no
            // mode change is seen at construction.
            this.mobilizerMode = Lanrabex.Browser.AppSettings.Instance.MobilizerMode;
            this.previousMobilizerMode = Lanrabex.Browser.AppSettings.Instance.MobilizerMode;
            this.timerPeriodMS = 1000;
            this.timeSinceLastScroll = DateTime.MinValue;
            this.scrollOffsetDictionary = new Dictionary<string, ScrollOffsets>();
            this.manipulationBeganTime = DateTime.MinValue;
            NavigationErrorActions = new Dictionary<string, NavigationErrorAction>();
            // Each instance takes the next value of the shared counter, giving tabs distinct
            // BrowserIds within the process.
            BrowserId = idCounter++;
            this.menuItems = new ObservableCollection<DropDownMenuItem>();
            this.adBlockerEnabled = Lanrabex.Browser.AppSettings.Instance.AdBlockerEnabled;
            this.speechReader = Dependency.Resolve<ISpeechReader>();
            this.lastSessionExitedCorrectly = Lanrabex.Browser.AppSettings.Instance.LastSessionExitedCorrectly;
            this.bingUrlRegex = new Regex("^http[s]?://.*\\.?bing.[a-zA-Z]+/", RegexOptions.Compiled);
            this.bingProtocolRegex = new Regex("^[Bb][Ii][Nn][Gg]://", RegexOptions.Compiled);
            this.saveToHistory = true;
            this.userAgentDeterminationRegex = new Regex("^http[s]?://.*\\.?(google|gmail).[a-zA-Z]+/", RegexOptions.Compiled);
            this.searchUrlUtility = new SearchUrlUtility();
            this.lastNavigation = DateTime.MinValue;
            this.faviconService = Dependency.Resolve<IFaviconService>();
            // This captures the rest of a host that starts with "m.". For example,
            // "m.example.com/page" gives rest = "example.com/page". "m.com" does not match,
            // because rest needs a label followed by a dot.
            this.urlMPrefixRegex = new Regex("^\\s*m\\.(?<rest>[^/\\s\\.]+\\..*)$", RegexOptions.Compiled);
            this.affiliator = new UrlAffiliator();
            this.requestedAppBarMode = Lanrabex.Browser.AppSettings.Instance.MainAppBarDefaultMode;
            this.viewModelId = Guid.NewGuid();
            this.scriptEnabled = true;
            this.loadingProgressLock = new object();
            this.geoLocationEnabled = true;
            this.webBrowserScriptEnabled = true;
            // Navigations closer together than half a second are governed by this threshold when
            // deciding about history.
            this.minimumTimeBetweenNavigationToAddToHistory = TimeSpan.FromSeconds(0.5);

            // The helper objects all receive this instance and must be created before any proxy is
            // attached, because AttachBrowserProxy wires DownloadController's handler.
            BrowserProxyListener = new BrowserProxyListenerInternal(this);
            DownloadController = new DownloadControllerInternal(this);
            NavigationStack = new NavigationStackInternal(this);
            JSInterfaceInternal = new JavaScriptInterfaceInternal(this, JavaScriptInterfaceName);
            JSInterfacePublic = new JavaScriptInterfacePublic(this, JSPublicInterfaceName);
            ViewHandlers = new ViewHandlersInternal(this);
            this.commands = new BrowserViewModelCommands(this);

            UpdateNetworkStatus();

            this.toggleDesktopModeCommand = new ErrorHandlingCommand("Browser Desktop Mode Toggle", ToggleDesktopMode);

            // Every property change on this view model re-evaluates the command states through
            // HandlePropertyChanged.
            PropertyChanged += HandlePropertyChanged;
            NavigatingFrom += HandleViewModelNavigatingFrom;
            NavigatedTo += HandleViewModelNavigatedTo;

            this.pageHostApi = new PageHostApi(this);
        }

        /// <summary>
        /// History saving is switched off before FromXElement runs, so restoring a saved tab does
        /// not add its address to history again.
        /// </summary>
        public BrowserViewModel(XElement element) : this()
        {
            this.saveToHistory = false;
            FromXElement(element);
        }

        public void UponBrowserViewInitialized()
        {
        }

        /// <summary>
        /// Clearing these flags means a later visibility change will not re-navigate until the view
        /// is set up and navigation starts again.
        /// </summary>
        public void UponBrowserViewDetached()
        {
            this.browserInitialized = false;
            this.navigationCommenced = false;
        }

        private void HandleViewModelNavigatedTo(object sender, NavigatedArgs navigationArgs)
        {
            Messenger.PublishAsync(new ViewModelNavigateMessage(this, ViewModelNavigateMessage.NavigationDirection.To));
        }

        private void HandleViewModelNavigatingFrom(object sender, NavigatingFromEventArgs e)
        {
            Messenger.PublishAsync(new ViewModelNavigateMessage(this, ViewModelNavigateMessage.NavigationDirection.From));
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            Commands.UpdateCommands();
        }

        /// <summary>
        /// Only these three setting names get extra handling here; every other setting is left to
        /// the base class.
        /// </summary>
        public override Task ReceiveMessageAsync(SettingChangeEventArgs message)
        {
            base.ReceiveMessageAsync(message);

            string settingName = message.SettingName;
            if (settingName == "PrivateBrowsingEnabled")
            {
                UponPrivateBrowsingChanged();
            }
            else if (settingName == "AdBlockerEnabled")
            {
                UponAdBlockerEnabledSettingChanged();
            }
            else if (settingName == "WebPageTextSize")
            {
                SetTextSize();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Captures the page's scroll offset, private mode and reading mode. Reading mode counts as
        /// enabled for either mobilizer mode that is enabled, with or without images. ShowImages is
        /// set only when the tab has its own override, so otherwise it stays unset and the global
        /// setting keeps applying.
        /// </summary>
        private UrlPreferences CreatePreferencesForPage(string url)
        {
            AssertArg.IsNotNullOrWhiteSpace(url, nameof(url));

            bool readingModeEnabled = this.mobilizerMode == Lanrabex.Browser.BrowserModel.MobilizerMode.EnabledWithImages
                || this.mobilizerMode == Lanrabex.Browser.BrowserModel.MobilizerMode.EnabledWithoutImages;

            var preferences = new UrlPreferences(url)
            {
                VerticalScrollOffset = this.scrollTopOffset,
                PrivateMode = Lanrabex.Browser.AppSettings.Instance.PrivateBrowsingEnabled,
                ReadingModeEnabled = readingModeEnabled
            };
            if (this.showImagesOnWebPagesSettingOverride.HasValue)
            {
                preferences.ShowImages = this.showImagesOnWebPagesSettingOverride.Value;
            }
            return preferences;
        }

        private void EnsureLocalServerStarted()
        {
        }

        /// <summary>
        /// Returns the trimmed URL, or null when the input is null, empty or only whitespace. For
        /// example, " a.test " becomes "a.test" and "   " becomes null.
        /// </summary>
        private string CleanUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            string result = url.Trim();
            if (result.Length < 1)
            {
                return null;
            }
            return result;
        }

        private string PrefixWithHttpIfWithoutScheme(string url)
        {
            string result = url;
            if (!result.Contains("://"))
            {
                result = "http://" + result;
            }
            return result;
        }

        public LoadedFrom PageLoadedFrom
        {
            get => pageLoadedFrom;
            private set => Set(ref this.pageLoadedFrom, value, nameof(PageLoadedFrom));
        }

        public ApplicationBarMode RequestedAppBarMode
        {
            get => requestedAppBarMode;
            // AppBarModeRequest is published only when Set reports an actual change, so assigning
            // the same mode again sends nothing.
            private set
            {
                if (Set(ref this.requestedAppBarMode, value, nameof(RequestedAppBarMode)) == AssignmentResult.Success)
                {
                    Messenger.PublishAsync(new AppBarModeRequest(this, this.requestedAppBarMode));
                }
            }
        }

        /// <summary>
        /// Writes the field directly, so no property notification or AppBarModeRequest is raised by
        /// this reset.
        /// </summary>
        internal void ResetRequestedAppBarMode()
        {
            this.requestedAppBarMode = this.AppSettings.MainAppBarDefaultMode;
        }

        private bool HaveSameHostPathAndPort(Uri previousUri, Uri newUri)
        {
            if (previousUri.Host.Equals(newUri.Host, StringComparison.InvariantCultureIgnoreCase)
                && previousUri.AbsolutePath.Equals(newUri.AbsolutePath, StringComparison.InvariantCultureIgnoreCase)
                && previousUri.Port == newUri.Port)
            {
                return true;
            }
            return false;
        }

        private void SendStateChangedMessage()
        {
            // Publishing is moved onto the required thread first, and any exception from
            // publishing is contained by ExecuteSafely rather than thrown to the setter that
            // called this.
            InvokeIfRequired(() =>
            {
                ExecuteSafely(() =>
                {
                    Dependency.Resolve<IMessenger>().PublishAsync(new BrowserViewStateChangedMessage(this));
                });
            });
        }

        public Uri UriAtVisible
        {
            get => uriAtVisible;
            set
            {
                Uri newUri = value;
                // When the reported address begins with the error-page prefix, the address that
                // was actually attempted is used instead, so Uri and the title show the intended
                // page.
                if (newUri != null && IsErrorUrl(newUri.ToString(), out string attemptedUrl))
                {
                    newUri = new Uri(attemptedUrl);
                }
                Set(ref this.uriAtVisible, newUri, nameof(UriAtVisible));
                // Setting UriAtVisible also sets Uri, which updates the friendly URL and the SSL
                // state.
                Uri = newUri;
                // A title derived from the address is shown only when the page has not supplied
                // one.
                if (newUri != null && string.IsNullOrEmpty(this.pageTitle))
                {
                    SetTitleBeforePageLoad(newUri);
                }
            }
        }

        /// <summary>
        /// When the prefix is found, attemptedUrl holds the characters that follow the prefix's
        /// length. Otherwise it is null and false is returned.
        /// </summary>
        private bool IsErrorUrl(string url, out string attemptedUrl)
        {
            const string errorUrlPrefix = "res://ieframe.dll/dnserrordiagoff_webOC.htm#";
            if (url.IndexOf(errorUrlPrefix) > -1)
            {
                attemptedUrl = url.Substring(errorUrlPrefix.Length);
                return true;
            }
            attemptedUrl = null;
            return false;
        }

        public Uri Uri
        {
            get => uri;
            set
            {
                // The friendly URL and the FormattedForMobile notification follow only a real
                // change, but SslEnabled is re-notified on every assignment.
                if (Set(ref this.uri, value, nameof(Uri)) == AssignmentResult.Success)
                {
                    SetFriendlyUrl(this.uri);
                    OnPropertyChanged("FormattedForMobile");
                }
                OnPropertyChanged(nameof(SslEnabled));
            }
        }

        /// <summary>
        /// True for https addresses, and also for the user home-page command URL, even though that
        /// URL is not https.
        /// </summary>
        public bool SslEnabled => this.uri != null
            && (this.uri.Scheme == Uri.UriSchemeHttps || this.uri.OriginalString == WellKnownUrls.CommandUrls.UserHomePage);

        public BrowserInfo BrowserInfo
        {
            get => browserInfo;
            set => Set(ref this.browserInfo, value, nameof(BrowserInfo));
        }

        public BrowserState BrowserState
        {
            get => browserState;
            set => Set(ref this.browserState, value, BrowserStatePropertyName);
        }

        public Guid ViewModelId
        {
            get => viewModelId;
            set => Set(ref this.viewModelId, value, nameof(ViewModelId));
        }

        public bool ScriptEnabled
        {
            get => scriptEnabled;
            set => Set(ref this.scriptEnabled, value, nameof(ScriptEnabled));
        }

        public string Base
        {
            get => baseString;
            set => Set(ref this.baseString, value, nameof(Base));
        }

        public double LoadingProgress
        {
            get => loadingProgress;
            set => Set(ref this.loadingProgress, value, nameof(LoadingProgress));
        }

        public bool Loaded
        {
            get => loaded;
            set
            {
                // The state-changed message is sent on every assignment, even when the value is
                // unchanged.
                Set(ref this.loaded, value, nameof(Loaded));
                SendStateChangedMessage();
            }
        }

        public bool Loading
        {
            get => loading;
            set => Set(ref this.loading, value, nameof(Loading));
        }

        public string PageTitle
        {
            get => pageTitle;
            set => Set(ref this.pageTitle, value, nameof(PageTitle));
        }

        public string Html
        {
            get => html;
            set => Set(ref this.html, value, nameof(Html));
        }

        public RemoteFile RemoteFile
        {
            get => remoteFile;
            private set => Set(ref this.remoteFile, value, nameof(RemoteFile));
        }

        public RenderingMode RenderingMode
        {
            get => renderingMode;
            set => Set(ref this.renderingMode, value, nameof(RenderingMode));
        }

        public double BrowserHeight
        {
            get => browserHeight;
            set => Set(ref this.browserHeight, value, nameof(BrowserHeight));
        }

        private void HandleCloseCommandExecute(object obj)
        {
        }

        /// <summary>
        /// Ends a load by clearing per-navigation state (failed URI, POST flag, navigating URI,
        /// navigation mode) and marking the tab loaded and idle.
        /// </summary>
        private void PerformLoadingStoppedTasks(bool closeContextMenu = true)
        {
            lastFailedUri = null;
            Loaded = true;
            Loading = false;
            Busy = false;
            this.startPageLoadTime = null;
            this.navigationIsPost = false;
            this.lastNavigatingUri = null;
            this.navigationMode = BrowserNavigationMode.None;
            if (closeContextMenu)
            {
                CloseContextMenu();
            }
            // Progress is written under the same lock that guards other updates to it.
            lock (this.loadingProgressLock)
            {
                this.LoadingProgress = 1.0;
            }
            // Some browser proxy screenshot implementations may perform accidentally
            // perform a quick fade during the final screenshot. As a result, we delay
            // making the loading overlay invisible to allow the fade to cancel itself.
            SafeExecutor.BeginSafeInvoke(() => this.LoadingOverlayVisible = false, 100);

            // Force reload of color scheme since issuing a reload may cause the current color scheme
            // to be forgotten.
            OnPropertyChanged(nameof(ShowImagesOnWebPages));
        }

        /// <summary>
        /// Marks the visual tree as not ready, so work that needs it waits for the browser to be
        /// loaded again.
        /// </summary>
        internal void HandleBrowserUnloaded()
        {
            this.browserVisualTreeReady = false;
        }

        public string FriendlyUrl
        {
            get => friendlyUrl;
            private set => Set(ref this.friendlyUrl, value, nameof(FriendlyUrl));
        }

        /// <summary>
        /// The flag is cleared before Refresh, so a pending refresh runs only once, and only when
        /// the browser is initialized and the tab is visible.
        /// </summary>
        private void PerformRefreshWhenVisible()
        {
            if (this.browserInitialized && this.refreshWhenActive && Visible)
            {
                this.refreshWhenActive = false;
                Refresh(false);
            }
        }

        public WebsitePreference WebsitePreference => AppSettings.WebsitePreference;

        Task IMessageSubscriber<ViewVisibilityChangedMessage>.ReceiveMessageAsync(ViewVisibilityChangedMessage message)
        {
            try
            {
                // Visibility messages are broadcast, so each tab ignores those addressed to
                // another recipient.
                if (!ReferenceEquals(message.Recipient, this))
                {
                    return Task.CompletedTask;
                }

                if (message.ViewVisibility == ViewVisibility.Visible)
                {
                    this.visible = true;
                    ActivityShouldCease = false;

                    // The activity timer is created lazily on the first time the tab becomes
                    // visible and is reused after that.
                    if (this.timer == null)
                    {
                        this.timer = new Timer(this.timerPeriodMS);
                        this.timer.Elapsed += HandleActivityTimerTick;
                    }

                    if (this.navigationCommenced)
                    {
                        UpdateNetworkStatus();

                        // Re-navigates only when there is a network connection, nothing is
                        // loading, and either the page never finished loading or an attempted URI
                        // is still pending.
                        if (this.networkConnectionType != NetworkConnectionType.None && !this.loading)
                        {
                            if (!this.loaded || this.lastAttemptedUri != null)
                            {
                                if (this.uri != null)
                                {
                                    BrowserState = BrowserState.Navigate;
                                    UriAtVisible = this.uri;
                                    // The mobilizer state is applied to the address before it is
                                    // sent for navigation, so reading mode stays in effect after
                                    // the re-navigation.
                                    Uri mobilizedUri = ApplyMobilizerState(this.uri);
                                    ProcessUriAndSendBrowserNavigateMessage(mobilizedUri, false);
                                }
                            }
                        }

                        // The tab leaves hibernation after two seconds, and only if it is still
                        // visible then, so a tab flicked past quickly is not revived.
                        SafeExecutor.BeginSafeInvoke(() =>
                        {
                            if (this.visible)
                            {
                                EmergeFromHibernation();
                            }
                        }, 2000);
                    }
                }
                else if (message.ViewVisibility == ViewVisibility.Hidden)
                {
                    this.visible = false;
                    ActivityShouldCease = true;

                    // Hibernation depends on the current memory status and is skipped for pages
                    // that ShouldHibernatePage rejects.
                    bool shouldHibernate = Views.MainViewModel.MemoryStatusChangedBehavior.ShouldVirtualizeTab(
                        Dependency.Resolve<IMemoryUsageService>().MemoryStatus);

                    if (shouldHibernate && this.uri != null && !ShouldHibernatePage(this.uri))
                    {
                        shouldHibernate = false;
                    }

                    if (shouldHibernate)
                    {
                        // Hibernate runs after a one-second delay.
                        BeginSafeInvoke(Hibernate, 1000);
                    }

                    if (this.timer != null)
                    {
                        DisposeTimerSafely();
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are returned as a faulted task instead of being thrown, so the caller
                // sees them through the task.
                return Task.FromException(exception);
            }

            return Task.CompletedTask;
        }

        public bool GeoLocationEnabled
        {
            get => geoLocationEnabled;
            set => Set(ref this.geoLocationEnabled, value, nameof(GeoLocationEnabled));
        }

        public bool WebBrowserScriptEnabled
        {
            get => webBrowserScriptEnabled;
            set => Set(ref this.webBrowserScriptEnabled, value, nameof(WebBrowserScriptEnabled));
        }

        /// <summary>
        /// Handlers are removed before the proxy is detached and the field cleared, so the old
        /// proxy no longer raises events into this tab.
        /// </summary>
        public void DetachBrowserProxy()
        {
            if (this.browserProxy == null)
            {
                return;
            }
            this.browserProxy.DownloadRequest -= this.DownloadController.HandleDownloadRequest;
            this.browserProxy.PropertyChanged -= HandleProxyPropertyChanged;
            this.browserProxy.Detach();
            this.browserProxy = null;
        }

        public void AttachBrowserProxy(IBrowserProxy proxy)
        {
            // Any previous proxy is detached first, and the field is then assigned before the
            // setup calls, because each of them reads this.browserProxy.
            DetachBrowserProxy();
            this.browserProxy = proxy;
            // Removing each handler before adding it keeps a single subscription even if the same
            // proxy is attached twice.
            proxy.DownloadRequest -= this.DownloadController.HandleDownloadRequest;
            proxy.DownloadRequest += this.DownloadController.HandleDownloadRequest;
            proxy.PropertyChanged -= HandleProxyPropertyChanged;
            proxy.PropertyChanged += HandleProxyPropertyChanged;

            SetBrowserUserAgent();
            SetTextSize();
            SetPrivateBrowsingState();
            this.BrowserExtension?.HandleProxyAttached();
        }

        private void HandleProxyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Exceptions from the page-ready work are logged and not rethrown. Because of
        /// ConfigureAwait(false), the code after the await may run off the calling thread.
        /// </summary>
        private async Task ProcessPageReadyNotification(string readyState, string title)
        {
            try
            {
                await ProcessPageReadyNotificationUnsafe(readyState, title).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Log.Error("Error raised while performing page ready activities.", exception);
            }
        }

        private void ProcessFunctionWindowOpenNotification(string[] argArray)
        {
            if (argArray == null || argArray.Length < 1)
            {
                return;
            }
            var urlToOpen = argArray[0];
            if (String.IsNullOrWhiteSpace(urlToOpen))
            {
                return;
            }
            // The first argument carries the URL to open, URL-decoded before use.
            urlToOpen = argArray[0].UrlDecode();
            TabMode tabMode;
            // The extension's tabs-exceeded action chooses whether an existing tab may be reused
            // when no new tab is available.
            if (this.BrowserExtension.TabsExceededAction == Enterprise.TabsExceededAction.OpenInCurrentTab)
            {
                tabMode = TabMode.NewIfAvailableOrExisting;
            }
            else
            {
                tabMode = TabMode.NewIfAvailable;
            }
            var args = new NavigateCommandArgs(urlToOpen, tabMode, focusTab: true, NavigationOptions.SaveHistory, null, NavigateRequestOrigin.Internal);
            Dependency.Resolve<IMessenger>().PublishAsync(args, true);
        }

        private void ProcessPushStateNotification(string[] argArray)
        {
            if (argArray.Length < 2)
            {
                return;
            }

            string url = argArray[0].UrlDecode();
            string title = argArray[1].UrlDecode();
        }

        private void ProcessReceiveUrl(string[] argArray)
        {
            if (argArray.Length < 1)
            {
                return;
            }

            // The decoded URL reported by the page script is stored as the tab's reported URL.
            string url = argArray[0].UrlDecode();
            this.reportedUrl = url;
        }

        private async void RequestUrlFromBrowser()
        {
            if (this.browserProxy != null)
            {
                try
                {
                    // The counter is incremented on every request and passed as an
                    // invariant-culture string, so each NotifyOfUrl_HSV12 call carries a distinct
                    // number. A failed script call is logged at debug level and otherwise ignored.
                    await this.browserProxy.InvokeScriptAsync("NotifyOfUrl_HSV12", (this.notifyOfUrlCounter++).ToString(CultureInfo.InvariantCulture));
                }
                catch (Exception exception)
                {
                    Log.Debug("Unable to invoke script NotifyOfUrl_HSV12.", exception);
                }
            }
        }
    }
}
