/*
 * Runs one browser tab's view model. It reacts to navigation-started, navigating, navigated and
 * load-completed callbacks from the browser proxy. It keeps its own back and forward stacks of URL
 * preferences next to the proxy's native history, and it records history items and analytics
 * events. HandleBrowserNavigating decides whether a request is allowed, cancelled, replaced by a
 * generated page or re-issued through the mobilizer. HandleBrowserNavigated then updates the
 * current Uri, back stack and favicon, and HandleBrowserLoadCompleted writes history and restores
 * scrolling. Flags such as navigationMode, saveToHistory, setScrollPositionOnLoad and
 * viewModelInitiatedNavigation are set in one step and read, often reset, in a later one, so the
 * order of these callbacks matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Timers;
using Calcium;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.IO;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.Services;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Speech;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.BrowserModel
{
    /// <summary>
    /// A ViewModel to view and control <see cref="Browser"/>.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "stringencryption", ApplyToMembers = true)]
    public partial class BrowserViewModel : CustomViewModel, ITabContent, IMessageSubscriber<ViewVisibilityChangedMessage>, IMessageSubscriber<ReadPageMessage>, IMessageSubscriber<StopReadingMessage>, IMessageSubscriber<TabClosingMessage>, IMessageSubscriber<TabClosedMessage>, IMessageSubscriber<NetworkAvailabilityChangedMessage>, IMessageSubscriber<ChangeMobilizationModeMessage>, IMessageSubscriber<HistoryDeletedMessage>, IMessageSubscriber<MainViewFullScreenMessage>, IMessageSubscriber<ClearHistoryEvent>, IMessageSubscriber<ThemePropertyChangedMessage>, IXmlConvertible
    {
        private bool showAds;

        /// <summary>
        /// Static, so the count is shared by every tab in the process and reported as a running
        /// total rather than per tab.
        /// </summary>
        private static int adReceivedCount;

        public override bool ShowAdsInHtmlApps
        {
            get
            {
                return showAds;
            }
            protected set
            {

                // A successful assignment recomputes the ad visual state; any other result still
                // raises the change notification so bindings re-read the value, for example when
                // false is assigned while already false.
                if (Set(ref showAds, value, "ShowAdsInHtmlApps") == AssignmentResult.Success)
                {
                    UpdateAdPosition();
                }
                else
                {
                    OnPropertyChanged("ShowAdsInHtmlApps");
                }

            }
        }

        public void HandleAdReceived()
        {
            // Pre-increment makes the first ad report a value of 1.
            AnalyticsService.SendEvent("Advertising", "Received ad", string.Empty, ++adReceivedCount);
        }

        internal void HandleFailedToReceiveAd(string errorCode)
        {
            AnalyticsService.SendEvent("Advertising", "Failed to receive ad", errorCode.ToString(), 0);
        }

        /// <summary>
        /// Switches between the two offset visual states: full screen or landscape removes the ad
        /// offset, anything else applies it.
        /// </summary>
        private void UpdateAdPosition()
        {
            ExecuteSafely(() =>
            {
                 
                if (Calcium.Dependency.Resolve<IMainViewModel>().FullScreen || PageOrientation.IsLandscape())
                {
                    VisualState = "NotAdControlOffset";
                }
                else
                {
                    VisualState = "AdControlOffset";
                }
            });
        }

        private object interstitialAd;

        public object InterstitialAd
        {
            get
            {
                return interstitialAd;
            }
            set
            {
                Set(ref interstitialAd, value);
            }
        }

        /// <summary>
        /// Compared against url.ToLowerInvariant() in IsDynamicUrl, so entries only match if stored
        /// in lower case.
        /// </summary>
        private List<string> dynamicUrlList;

        internal BrowserViewModel.BrowserProxyListenerInternal BrowserProxyListener { get; }

        private BrowserExtensionBase browserExtension;
        private readonly BrowserViewModelCommands commands;

        /// <summary>
        /// Case-insensitive prefix test: "htmlapps/game" and "SHARING/x" both give Public,
        /// everything else Private. Because it is a prefix test, a directory like "HtmlAppsOld" is
        /// also Public.
        /// </summary>
        private DirectoryPermission GetPermission(string directory)
        {
            if (directory.ToLowerInvariant().StartsWith("HtmlApps".ToLowerInvariant()))
                return DirectoryPermission.Public;

            if (directory.ToLowerInvariant().StartsWith("Sharing".ToLowerInvariant()))
                return DirectoryPermission.Public;

            return DirectoryPermission.Private;
        }

        /// <summary>
        /// Back is offered when either the view model's own back stack or the proxy's native
        /// history has an entry; a null proxy counts as no native history.
        /// </summary>
        private bool HandleNavigateBackCommandCanExecute(object obj)
        {
            if (NavigationStack.BackStack.Count > 0)
                return true;

            return browserProxy?.CanGoBack ?? false;
        }
            
        /// <summary>
        /// Repeats the CanExecute test so a stale command invocation with nothing to go back to
        /// does nothing.
        /// </summary>
        private void HandleNavigateBackCommandExecute(object obj)
        {
            if (NavigationStack.BackStack.Count < 1)
            {
                if (browserProxy?.CanGoBack != true)
                    return;
            }

            // Makes the next load-completed skip writing history; HandleBrowserLoadCompleted sets
            // it back to true, so it affects one load only.
            saveToHistory = false;
            lastFailedUri = null;
            // Read later by HandleBrowserNavigating to skip the mobilizer rewrite and by
            // HandleBrowserNavigated to request scroll restoration and to avoid adding a
            // back-stack entry.
            navigationMode = BrowserNavigationMode.Back;
            if (renderingMode == RenderingMode.LocalStorage || renderingMode == RenderingMode.LocalServer)
            {
                // Pages from local storage or the local server hide ads while moving away.
                ShowAdsInHtmlApps = false;
            }

            if (this.uri != null)
            {
                // The current page is pushed onto the forward stack with its preferences so
                // Forward can return to it.
                var preferences = CreatePreferencesForPage(this.uri.ToString());
                NavigationStack.ForwardStack.Push(preferences);
            }

            setScrollPositionOnLoad = true;

            UrlPreferences previous = null;
            // The back stack is popped even when the proxy performs the navigation, so both
            // histories move in step.
            if (NavigationStack.BackStack.Count > 0)
            {
                previous = NavigationStack.BackStack.Pop();
            }

            // Native history is preferred; the popped URL is navigated to directly only when the
            // proxy cannot go back.
            if (browserProxy?.CanGoBack == true)
            {
                browserProxy.GoBack();
            }
            else
            {
                if (previous != null)
                {
                    Navigate(new NavigateCommandArgs(previous.Url, TabMode.Existing, true,
                        NavigationOptions.SaveHistory, BrowserExtension));
                }
            }
        }

        private bool HandleNavigateForwardCommandCanExecute(object obj)
        {
            if (NavigationStack.ForwardStack.Count > 0)
                return true;

            return browserProxy?.CanGoForward ?? false;
        }
            
        /// <summary>
        /// Unlike Back, the current page is not pushed here; HandleBrowserNavigated adds the
        /// previous page to the back stack because navigationMode is Forward.
        /// </summary>
        private void HandleNavigateForwardCommandExecute(object obj)
        {
            if (NavigationStack.ForwardStack.Count < 1)
            {
                if (browserProxy?.CanGoForward != true)
                    return;
            }

            saveToHistory = false;

            if (renderingMode == RenderingMode.LocalStorage || renderingMode == RenderingMode.LocalServer)
            {
                ShowAdsInHtmlApps = false;
            }

            setScrollPositionOnLoad = true;
            navigationMode = BrowserNavigationMode.Forward;

            UrlPreferences preferences = null;

            if (NavigationStack.ForwardStack.Count > 0)
            {
                // Popped regardless of which route performs the navigation, keeping the forward
                // stack aligned with native history.
                preferences = NavigationStack.ForwardStack.Pop();
            }

            if (browserProxy?.CanGoForward == true)
            {
                browserProxy.GoForward();
            }
            else
            {
                if (preferences != null)
                {
                    Navigate(new NavigateCommandArgs(preferences.Url, TabMode.Existing, true,
                        NavigationOptions.SaveHistory, BrowserExtension));
                }
            }
        }

        /// <summary>
        /// Called after the browser has moved to newUri; updates state in the order the later steps
        /// depend on, ending with analytics.
        /// </summary>
        internal void HandleBrowserNavigated(Uri newUri)
        {
            ConfigureBrowserAccordingToUri(newUri);

            ScrollBarVisible = false;

            string url;
            // A URI whose ToString throws is abandoned before any state beyond browser
            // configuration and the scroll bar is touched.
            try
            {
                url = newUri.ToString();
            }
            catch (UriFormatException ex)
            {
                Log.Debug("HandleBrowserNavigated: Unable to call newUri.ToString()", ex);
                return;
            }

            if (navigationMode == BrowserNavigationMode.Back)
            {
                setScrollPositionOnLoad = true;
            }

            // Clear the forward stack if we're navigating to a new page.
            if (navigationMode == BrowserNavigationMode.NewPage || navigationMode == BrowserNavigationMode.Link)
            {
                NavigationStack.ForwardStack.Clear();
            }

            // Dynamic pages, such as the generated image page, keep the Uri that was requested
            // rather than the one the proxy reports.
            if (this.PageLoadedFrom == LoadedFrom.InternalOrExternal)
                this.Uri = newUri;

            forceNavigateDuringRefresh = false;

            // Taken from the field, so for dynamic pages it is the requested address, not newUri.
            string notifiedUrl = uri?.ToString();

            if (String.IsNullOrEmpty(notifiedUrl))
            {
                return;
            }

            Uri previousUri;
            // previousHistoryItem is the last completed load. Its URL is pushed to the back stack
            // only for Link, NewPage or Forward navigations that arrive more than
            // minimumTimeBetweenNavigationToAddToHistory after the previous one. lastNavigation is
            // updated for every mode, so quick successive events keep suppressing entries.
            if (previousHistoryItem != null && Uri.TryCreate(previousHistoryItem.Url, UriKind.Absolute, out previousUri))
            {
                // Prevent new items being added to the back-stack too frequently.
                var datetime = DateTime.UtcNow;
                if (navigationMode == BrowserNavigationMode.Link || navigationMode == BrowserNavigationMode.NewPage || navigationMode == BrowserNavigationMode.Forward)
                {
                    if (datetime - lastNavigation > minimumTimeBetweenNavigationToAddToHistory)
                        NavigationStack.AddCurrentPageToBackStack(previousUri.ToString());
                }
                
                lastNavigation = datetime;
                
                // A repeat notification for the same URL, host, path and port stops here, so
                // favicon, message and analytics fire once per page.
                if (notifiedUrl == previousHistoryItem.Url && HaveSameHostPathAndPort(previousUri, this.uri))
                {
                    return;
                }
            }

            SetFavIcon(this.uri);
            HistoryChangedSinceHistoryDeleted = true;
            Messenger.PublishAsync(new BrowserNavigatedMessage(this, this));

            var sendEventUrl = notifiedUrl;
            if (sendEventUrl.Length > 2000)
                sendEventUrl = sendEventUrl.Substring(0, 2000);

            AnalyticsService.SendEvent("Browser", "Navigated");

            // Exceptions while reading the host are swallowed, leaving domain null so no domain
            // event is sent.
            string domain = null;
            try
            {

                if (this.uri.IsAbsoluteUri)
                {
                    domain = this.uri.Host.ToLowerInvariant();
                }
            }
            catch (Exception)
            {
            }

            if (!String.IsNullOrWhiteSpace(domain) && lastDomainForAnalytics != domain)
            {
                lastDomainForAnalytics = domain;
                if (domain.StartsWith("www."))
                {
                    domain = domain.Substring("www.".Length);
                }
                else if (domain.StartsWith("m."))
                {
                    domain = domain.Substring("m.".Length);
                }

                AnalyticsService.SendEvent("Browser", "Navigated Domain", domain);

                string pathAndQuery = null;
                try
                {
                    string flag = (this.uri.Port == 80) ? String.Empty : ":" + this.uri.Port.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    pathAndQuery = this.uri.Host + flag + this.uri.LocalPath;
                    if (pathAndQuery.EndsWith("/"))
                    {
                        pathAndQuery = pathAndQuery.Substring(0, pathAndQuery.Length - 1);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// The scheme test is a case-sensitive prefix match, while the list lookup lowercases the
        /// URL first.
        /// </summary>
        private bool IsDynamicUrl(string url)
        {
            if (url.StartsWith(WellKnownUrls.BrowserScheme))
                return true;

            return this.dynamicUrlList.Contains(url.ToLowerInvariant());
        }

        private void UponPageNavigationStarted(string url, bool redirect)
        {
            // Cleared for every start, redirects included, so a script queued for the previous
            // page never runs on the next one.
            userJavaScriptOnReady = null;

            // Redirects keep the current load state and scroll position.
            if (redirect)
                return;

            PageLoaded = false;
            ResetScrollState();

            if (browserProxy != null)
            {
                browserProxy.UrlSource = null;
            }

            // The favicon cache is looked up with the unmobilized URL, so mobilized and plain
            // views of a page share an icon.
            string nonMobilizedUrl = GoogleMobilizer.TransformMobilizerUrlToStandarUrl(url);

            BeginSafeInvokeAsync(async () =>
            {
                await SetCachedFaviconIfItExists(nonMobilizedUrl).ConfigureAwait(false);
            }, 0);

            Uri startedUri;
            // Only absolute URLs are passed on to HandleBrowserNavigating.
            if (Uri.TryCreate(url, UriKind.Absolute, out startedUri) && startedUri != null)
            {
                HandleBrowserNavigating(new NavigatingEventArgs(startedUri));
            }
        }

        /// <summary>
        /// Decides, in order, whether a pending navigation is cancelled, vetoed, replaced or
        /// re-issued; each early return leaves later state such as PageLoadedFrom and favicon
        /// untouched.
        /// </summary>
        internal void HandleBrowserNavigating(NavigatingEventArgs e)
        {
            string url;
            try
            {
                url = e.Uri.ToString();
            }
            catch (UriFormatException ex)
            {
                Log.Debug("HandleBrowserNavigating: Unable to call e.Uri.ToString()", ex);
                return;
            }

            // A one-shot: exactly one navigating event is cancelled and the flag is cleared.
            if (cancelNextNavigatingEvent)
            {
                cancelNextNavigatingEvent = false;
                e.Cancel = true;
                
                return;
            }

            var uri = e.Uri;

            if (uri == null) return;

            RequestedAppBarMode = ApplicationBarMode.Normal;

            lastNavigatingUri = uri;

            var ext = BrowserExtension;

            // The attached extension can veto; a vetoed navigation returns before the load timer
            // starts.
            if (!AllowNavigationToUrl(url))
            {
                e.Cancel = true;
                return;
            }


            ScrollBarVisible = false;
            startPageLoadTime = DateTime.UtcNow;

            // Case-insensitive check; any localhost URL starts the local server before the page
            // can request it.
            if (url.StartsWith(WellKnownUrls.HttpLocalHost, StringComparison.OrdinalIgnoreCase))
            {
                EnsureLocalServerStarted();

                hostingLocalApp = true;
            }

            // javascript: URLs stop here after the load timer starts, so they change neither
            // PageLoadedFrom nor the favicon.
            if (url.ToLower().StartsWith("javascript:"))
            {
                return;
            }


            if (uri.IsAbsoluteUri)
            {
                string localPath = uri.LocalPath;
                string lower = localPath.ToLowerInvariant();
                if (lower.EndsWith(".jpg") || lower.EndsWith(".png") || lower.EndsWith(".gif"))
                {
                    e.Cancel = true;
                    gotTitleViaScriptNotification = false;

                    string filename;
                    try
                    {
                        filename = Path.GetFileName(localPath);
                    }
                    catch (Exception)
                    {
                        filename = TitleWithFallback;
                    }

                    // Both values are HTML-encoded before insertion, so quotes or angle brackets
                    // in a file name or URL cannot break the template's markup.
                    string htmlContent = String.Format(imagePageSource,
                        System.Net.WebUtility.HtmlEncode(filename),
                        System.Net.WebUtility.HtmlEncode(url));
                    if (browserProxy != null)
                    {
                        // Marking the page Dynamic makes HandleBrowserNavigated keep the image URL
                        // as Uri instead of the string-navigation address.
                        PageLoadedFrom = LoadedFrom.Dynamic;
                        browserProxy.NavigateToString(htmlContent);

                        this.pageTitle = filename;
                        UriAtVisible = uri;
                    }
                    CloseContextMenu();
                    Loading = true;
                    Busy = true;

                    return;
                }
            }
            else
            {
                // Relative URIs show ads only when the base setting allows it and the URL contains
                // the fixed marker; desktop mode and the mobilizer are switched off for them.
                ShowAdsInHtmlApps = base.ShowAdsInHtmlApps && url.ToLowerInvariant().Contains("5e06f168ffc14ebebb087fed8734668b");
                DesktopModeEnabled = false;
                this.MobilizerMode = MobilizerMode.Disabled;
            }

            if (!ShowImagesOnWebPages)
            {
                LoadingOverlayVisible = true;
            }

            if (IsDynamicUrl(url))
            {
                PageLoadedFrom = LoadedFrom.Dynamic;
            }
            else
            {
                PageLoadedFrom = LoadedFrom.InternalOrExternal;
            }


            gotTitleViaScriptNotification = false;

            // When the navigation did not come from the view model,
            // ProcessUriAndSendBrowserNavigateMessage may take it over; a true result cancels this
            // one. When it did, the flag is consumed so the next page-initiated navigation is
            // checked again.
            if (!viewModelInitiatedNavigation)
            {
                if (ProcessUriAndSendBrowserNavigateMessage(e.Uri, true))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                viewModelInitiatedNavigation = false;
            }

            lastFailedUri = null;


            if (!ShouldUseSameFavIcon(this.uri, uri))
            {
                SetFavIcon(uri);
            }

            // Except on Back, the URI is passed through the mobilizer. If the result differs, this
            // navigation is cancelled and the transformed one issued instead, which then arrives
            // here again with a matching URI.
            if (navigationMode != BrowserNavigationMode.Back)
            {

                var newMobilizedUri = ApplyMobilizerState(uri);

                var newMobilizedUriString = newMobilizedUri.ToString().ToLower();

                // A mobilizer URL containing "view_unadapted" turns the mobilizer off and
                // recomputes the URI. The navigation is re-issued even when the recomputed URI
                // equals the original.
                bool disableMobilizerWhenUnadapted = GoogleMobilizer.IsMobilizerUri(newMobilizedUri) &&
                                                      newMobilizedUriString.Contains("view_unadapted");

                if (disableMobilizerWhenUnadapted)
                {
                    this.MobilizerMode = MobilizerMode.Disabled;
                    newMobilizedUri = ApplyMobilizerState(uri);
                }

                if (!uri.Equals(newMobilizedUri) || disableMobilizerWhenUnadapted)
                {
                    e.Cancel = true;
                    Navigate(new NavigateCommandArgs(newMobilizedUri.ToString(),
                        TabMode.Existing, false, NavigationOptions.None, null));
                    return;
                }
            }

            CloseContextMenu();

            // When the main view model does not take over, loading state is set here. Error URLs
            // are swapped for the page they stand for and marked for refresh on activation.
            if (!Calcium.Dependency.Resolve<IMainViewModel>().HandleBrowserNavigation(this, e.Uri, navigationMode))
            {
                if (e.Uri != null)
                {

                    string errorUrl;
                    if (IsErrorUrl(url, out errorUrl))
                    {
                        url = errorUrl;
                        refreshWhenActive = true;
                    }

                    Loading = true;
                    Busy = true;
                    // Dynamic URLs keep the previous friendly URL and visible URI; a failure
                    // building the visible URI clears the busy state it just set.
                    if (!IsDynamicUrl(e.Uri.OriginalString))
                    {
                        SetFriendlyUrl(e.Uri);
                        try
                        {
                            UriAtVisible = new Uri(url, UriKind.RelativeOrAbsolute);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Unable to handle browser navigating.", ex);
                            Loading = false;
                            Busy = false;
                        }
                    }
                    TitleWithFallback = friendlyUrl;
                }
            }

            OnPropertyChanged("FormattedForMobile");

            Messenger.PublishAsync(new BrowserNavigatingMessage(this, this, uri));
        }

        /// <summary>
        /// Without an extension every URL is allowed.
        /// </summary>
        public bool AllowNavigationToUrl(string url)
        {
            BrowserExtensionBase ext = this.BrowserExtension;
            if (ext != null)
            {
                if (!ext.NavigationToUrlAllowed(url))
                {
                    return false;
                }
            }

            return true;
        }

        internal NavigationStackInternal NavigationStack { get; }

        public BrowwserViewModelBehaviors Behaviors { get; private set; }

        public BrowserExtensionBase BrowserExtension
        {
            get
            {
                return browserExtension;
            }
            set
            {
                AttachBrowserExtension(value);
            }
        }

        /// <summary>
        /// Keeps the extension's back-reference one-to-one: the old extension is detached before
        /// the new one is pointed at this view model; re-assigning the same instance does nothing.
        /// </summary>
        private void AttachBrowserExtension(BrowserExtensionBase extension)
        {
            var ext = this.browserExtension;

            if (ext == extension)
                return;

            if (ext != null)
                ext.BrowserViewModel = null;

            this.browserExtension = extension;

            if (extension != null)
                extension.BrowserViewModel = this;
        }

        /// <summary>
        /// Being async void, callers cannot await it; the history lookup and insert finish after it
        /// returns.
        /// </summary>
        internal async void HandleBrowserLoadCompleted(Uri newUri)
        {
            DateTime now = DateTime.UtcNow;

            if (startPageLoadTime != null)
            {
                var pageLoadTime = now - startPageLoadTime.Value;
                // Clearing the start time means a later load-completed without a new navigating
                // event takes no timing.
                startPageLoadTime = null;
            }

            browserProxy.RetrievePageSource();
            PerformLoadingStoppedTasks(true);

            DateTime visitedTime = DateTime.UtcNow;

            Uri u = newUri;

            // Dynamic pages use the stored Uri, for example the image URL rather than the
            // generated page's address.
            if (this.PageLoadedFrom != LoadedFrom.InternalOrExternal)
                u = uri;

            this.SetFriendlyUrl(u);

            // History stores the unmobilized URL so mobilized and plain visits record the same
            // address.
            var unmobilized = GoogleMobilizer.TransformMobilizerUriToStandardUrl(u);

            var datetime = DateTime.UtcNow;
            var historyItem = new HistoryItem()
            {
                Url = unmobilized,
                Title = titleWithFallback,
                VisitedTime = datetime
            };

            // Blog posts / news articles etc. may result (HistoryState.Pushed) in more than one navigated event 
            // so we want to delay saving to history for a moment and if a second navigation occurs we can potentially discard the previous history items.
            TimeSpan timeSinceLastPreviousNavigated;

            
            if (previousHistoryItem != null)
            {
                timeSinceLastPreviousNavigated = datetime - previousHistoryItem.VisitedTime;
            }
            else
            {
                // MaxValue lets the first load after start always pass the half-second check
                // below.
                timeSinceLastPreviousNavigated = TimeSpan.MaxValue;
            }

            // Replaced before the save check, so HandleBrowserNavigated always compares against
            // the latest load, even one not saved.
            previousHistoryItem = historyItem;

            string urlLowered = unmobilized.ToLowerInvariant();
            
            // Only lowercase scheme prefixes are caught because the URL is lowercased. A load
            // within 0.5 s of the previous one is skipped: a load at t=0 is saved, a pushed-state
            // load at t=0.3 s is not. The same URL already stored within the last hour is not
            // inserted again.
            if (saveToHistory && !urlLowered.StartsWith(WellKnownUrls.BrowserScheme) && !AppSettings.Instance.PrivateBrowsingEnabled)
            {
                if (timeSinceLastPreviousNavigated > TimeSpan.FromSeconds(0.5))
                {
                    var database = Calcium.Dependency.Resolve<IBrowserDatabase>();
                    var existing = await database.SelectHistoryItemsAsync(historyItem.Url, DateTime.UtcNow.AddHours(-1));
                    if (!existing.Any())
                    {
                        await database.InsertAsync(historyItem);
                    }
                }
            }
            else
            {
                // Resets the one-shot set by Back/Forward; reached also for browser-scheme or
                // private pages, where it is already true.
                saveToHistory = true;
            }

            // Consumed once so later loads of the same page keep the user's scroll position.
            if (setScrollPositionOnLoad)
            {
                setScrollPositionOnLoad = false;
                RestoreScrollPosition();
            }

        }

        internal void HandleBrowserVisualTreeReady()
        {
            browserVisualTreeReady = true;

            // Only the first visual-tree-ready initializes; later calls just record readiness.
            if (browserInitialized)
            {
                return;
            }

            browserInitialized = true;

            UpdateNetworkStatus();

            // Inactive tabs defer loading until EnsureUriLoaded is reached some other way.
            if (this.uri != null && this.Active)
            {
                EnsureUriLoaded();
            }
        }

        private void EnsureUriLoaded()
        {
            // navigationCommenced makes the initial navigation happen at most once per view model.
            if (navigationCommenced == false)
            {
                this.BrowserState = BrowserState.Navigate;

                this.UriAtVisible = this.uri;

                var mobilizedUri = ApplyMobilizerState(this.uri);

                navigationCommenced = true;

                ProcessUriAndSendBrowserNavigateMessage(mobilizedUri, false);
            }
        }

        private void CopyLinkToClipboard(string url)
        {
            try
            {
                // Blank URLs return silently; clipboard or toast failures are only logged at debug
                // level.
                if (string.IsNullOrWhiteSpace(url))
                    return;

                Calcium.Dependency.Resolve<IClipboardService>().CopyToClipboard(url, "URL");

                var toastParameters = new ToastParameters
                {
                    Caption = AppResources.BrowserViewModel_Toast_LinkCopiedToClipboard,
                    VerticalOrientation = ToastVerticalOrientation.Top
                };

                DialogService.ShowToastAsync(toastParameters);

            }
            catch (Exception ex)
            {
                Log.Debug("Unable to copy link to clipboard.", ex);
            }
        }
        public BrowserViewModelCommands Commands {
            get {
                return commands;
            }
        }
            
        private const string ContextMenuPrefix = "${ContextMenu}";
        private const string LinkUrlPrefix = "link=";
        private const string ImageSourcePrefix = "image=";

        /// <summary>
        /// Composite format string: {0} is the title and {1} the image source. Any literal brace
        /// added to this markup must be doubled or String.Format will throw.
        /// </summary>
        private const string imagePageSource =
@"<!DOCTYPE html>
<html>
<head>
	<title>{0}</title>
</head>
<body style='margin:0; padding:0'>
<img src='{1}' />
</body>
</html>";

        private readonly ObservableCollection<DropDownMenuItem> contextMenuItems;
        private bool contextMenuOpen;
        private readonly ErrorHandlingCommand toggleDesktopModeCommand;
        private bool? desktopModeEnabled;

        private string favIconUrl;
        private Uri favIconUri;

        [Obfuscation(Exclude = true, Feature = "renaming")]
        public ObservableCollection<DropDownMenuItem> ContextMenuItems
        {
            get
            {
                return contextMenuItems;
            }
        }

        public bool ContextMenuOpen
        {
            get
            {
                return contextMenuOpen;
            }
            set
            {
                Set(ref contextMenuOpen, value, "ContextMenuOpen");
            }
        }

        private void CloseContextMenu()
        {
            ContextMenuOpen = false;
        }

        private bool activityShouldCease;
        private bool hibernated;
        private bool hibernating;

        /// <summary>
        /// Written by each load-completed and read by HandleBrowserNavigated to decide back-stack
        /// entries and repeat notifications.
        /// </summary>
        private HistoryItem previousHistoryItem;
        private bool readingPage;
        private bool hostingLocalApp;
        private MobilizerMode mobilizerMode;
        private MobilizerMode previousMobilizerMode;
        /// <summary>
        /// One-shot cancel flag consumed by the next HandleBrowserNavigating call.
        /// </summary>
        private volatile bool cancelNextNavigatingEvent;
        private NetworkConnectionType networkConnectionType;
        private bool limitData;
        private string titleWithFallback;
        private bool refreshWhenActive;

        private string userJavaScriptOnReady;
        private bool scrolling_UsePropertySetter;

        private Timer timer;
        private readonly int timerPeriodMS;
        /// <summary>
        /// Set by Back/Forward navigation and consumed by HandleBrowserLoadCompleted, which
        /// restores the saved scroll offset once.
        /// </summary>
        private volatile bool setScrollPositionOnLoad;

        private DateTime timeSinceLastScroll;
        private double lastDragScrollOffset;
        private const int scrollRecordPeriodMS = 200;

        private const int scrollBarFadeOutAfterMS = 500;
        private readonly Dictionary<string, ScrollOffsets> scrollOffsetDictionary;

        #region Scroll State
        private int scrollTopOffset;
        private int scrollLeftOffset;
        private double scrollMaximum;
        private bool scrollBarVisible;
        private double scrollThumbHeight;
        private double dragYGestureOrigin;
        private bool dragDownEventRaised;
        private bool dragUpEventRaised;
        private bool dragging;

        private DateTime manipulationBeganTime;
        private int touchX;
        private int touchY;
        private int previousTouchX;
        private int previousTouchY;
        private int beginTouchX;
        private int beginTouchY;
        private bool touching_UsePropertyForSetting;

        #endregion Scroll State

        #region Web Browser Settings
        private bool? showImagesOnWebPagesSettingOverride;

        private static string userAgentSuffix_UseMethodGetUserAgentSuffix;
        #endregion Web Browser Settings

        private ObservableCollection<DropDownMenuItem> menuItems;
        private bool menuOpen;
        private bool pageLoaded;
        private Android.Graphics.Bitmap favicon;

        private bool adBlockerEnabled;

        private readonly ISpeechReader speechReader;
        public const string BrowserStatePropertyName = "BrowserState";
        private object languageIdentifierTool;
        private Uri lastFailedUri;

        private bool lastSessionExitedCorrectly;

        private bool forceNavigateDuringRefresh;

        /// <summary>
        /// Set before a navigation starts; controls mobilizer rewrite, forward-stack clearing and
        /// back-stack additions.
        /// </summary>
        private BrowserNavigationMode navigationMode;

        private readonly Regex bingUrlRegex;
        private readonly Regex bingProtocolRegex;
        /// <summary>
        /// False for exactly one load after Back or Forward, so revisits are not recorded again.
        /// </summary>
        private bool saveToHistory;
        private readonly Regex userAgentDeterminationRegex;
        /// <summary>
        /// Distinguishes view-model-started navigations from page-started ones in
        /// HandleBrowserNavigating, which clears it after use.
        /// </summary>
        private bool viewModelInitiatedNavigation;
        private bool browserInitialized;
        private bool browserVisualTreeReady;
        private bool gotTitleViaScriptNotification;

        private readonly SearchUrlUtility searchUrlUtility;

        private DateTime? startPageLoadTime;
        private bool navigationIsPost;
        private bool languageNotSupportedPromptShown;
        
        private volatile bool scriptsLoaded;

        private int notifyOfUrlCounter;
        private volatile string reportedUrl;

        /// <summary>
        /// Time of the last navigated event, compared with
        /// minimumTimeBetweenNavigationToAddToHistory before adding back-stack entries.
        /// </summary>
        private DateTime lastNavigation;

        private readonly IFaviconService faviconService;

        private PageHostApi pageHostApi;
        private LoadedFrom pageLoadedFrom;
        private Uri lastNavigatingUri;
        private Regex urlMPrefixRegex;

        private readonly UrlAffiliator affiliator;
        private ApplicationBarMode requestedAppBarMode;

        private Uri uriAtVisible;

        private Uri uri;
        private BrowserInfo browserInfo;
        private BrowserState browserState;
        private Guid viewModelId;
        private bool scriptEnabled;
        private string baseString;
        private double loadingProgress;
        private bool loaded;
        private bool loading;
        private string pageTitle;
        private string html;
        private RemoteFile remoteFile;
        private RenderingMode renderingMode;
        private double browserHeight;

        private readonly object loadingProgressLock;

        private string friendlyUrl;
        private Uri lastAttemptedUri;
        private bool visible;
        private bool navigationCommenced;

        private bool geoLocationEnabled;

        private bool webBrowserScriptEnabled;

        /// <summary>
        /// May be null; the navigation commands check for null before using it.
        /// </summary>
        internal IBrowserProxy browserProxy;

        /// <summary>
        /// Holds the raw lowercased host last reported, so repeated pages on one host send a single
        /// domain event.
        /// </summary>
        private volatile string lastDomainForAnalytics;

        private readonly TimeSpan minimumTimeBetweenNavigationToAddToHistory;

        private bool loadingOverlayVisible;
        private int loadProgressPercent;
    }
}
