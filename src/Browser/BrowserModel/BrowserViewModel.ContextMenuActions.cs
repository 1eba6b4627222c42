/*
 * Builds the page context menus for links, images and videos, and handles several related tab
 * behaviours: desktop mode, favicons, the friendly address shown to the user, hibernation, and
 * in-app purchase requests from page script. Each menu builder clears the shared contextMenuItems
 * list and closes the menu first, adds items whose commands carry a URL or URL list, and opens the
 * menu only if at least one item was added. Video menus start from a pipe-delimited notification
 * string that is parsed into distinct absolute URLs. Video actions run directly for a single URL,
 * or show a selectable list when several formats exist. The hibernated flag makes Hibernate and
 * EmergeFromHibernation act once per transition, and each of them publishes a HibernateMessage.
 */
using Android.Graphics;
using Android.Support.V4.App;
using Calcium;
using Calcium.ComponentModel;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.UI.Data;
using Newtonsoft.Json;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views;
using Lanrabex.Licensing;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrabex.Browser.BrowserModel
{
    public partial class BrowserViewModel :
        CustomViewModel,
        ITabContent,
        IMessageSubscriber<ViewVisibilityChangedMessage>,
        IMessageSubscriber<ReadPageMessage>,
        IMessageSubscriber<StopReadingMessage>,
        IMessageSubscriber<TabClosingMessage>,
        IMessageSubscriber<TabClosedMessage>,
        IMessageSubscriber<NetworkAvailabilityChangedMessage>,
        IMessageSubscriber<ChangeMobilizationModeMessage>,
        IMessageSubscriber<HistoryDeletedMessage>,
        IMessageSubscriber<MainViewFullScreenMessage>,
        IMessageSubscriber<ClearHistoryEvent>,
        IMessageSubscriber<ThemePropertyChangedMessage>,
        IXmlConvertible
    {
        /// <summary>
        /// Builds items from the element type: anchors get three link items and images get three
        /// image items. SrcImageAnchor matches both checks, so it can get all six. For example, a
        /// plain Image while RenderingMode is not LocalStorage adds nothing, and the menu stays
        /// closed.
        /// </summary>
        internal void OpenContextMenu(PageElementType elementType, string linkUrl, string imageUrl)
        {
            // Resets the shared menu state so no item from an earlier menu survives into this one;
            // the menu is reopened only at the end, once the new items are in place.
            this.ContextMenuOpen = false;
            this.contextMenuItems.Clear();

            if (elementType == PageElementType.SrcAnchor || elementType == PageElementType.SrcImageAnchor)
            {
                // A mobilizer-wrapped link is turned back into the standard URL, and if that is a
                // search redirect, the redirect target replaces it, so all three link items act on
                // the real destination.
                if (GoogleMobilizer.IsMobilizerUrl(linkUrl))
                {
                    linkUrl = GoogleMobilizer.TransformMobilizerUrlToStandarUrl(linkUrl);
                    string newUrl;
                    if (GoogleMobilizer.TryExtractPageRedirectUrlFromGoogleSearchString(linkUrl, out newUrl))
                    {
                        linkUrl = newUrl;
                    }
                }

                // The link is stored as CommandParameter, and the ErrorHandlingCommand passes it
                // to the target method when the item is chosen.
                var openBackgroundTab = new DropDownMenuItem()
                {
                    Command = new ErrorHandlingCommand<String>("Open In New Background Tab", this.OpenNewBackgroundTab),
                    Title = AppResources.WebBrowser_ContextMenu_OpenLinkInNewBackgroundTab,
                    CommandParameter = linkUrl
                };
                this.contextMenuItems.Add(openBackgroundTab);

                var openForegroundTab = new DropDownMenuItem()
                {
                    Command = new ErrorHandlingCommand<String>("Open In New Foreground Tab", this.OpenNewForegroundTab),
                    Title = AppResources.WebBrowser_ContextMenu_OpenLinkInNewForegroundTab,
                    CommandParameter = linkUrl
                };
                this.contextMenuItems.Add(openForegroundTab);

                var copyLink = new DropDownMenuItem()
                {
                    Command = new ErrorHandlingCommand<String>("Copy Link", this.CopyLinkToClipboard),
                    Title = AppResources.WebBrowser_ContextMenu_CopyLink,
                    CommandParameter = linkUrl
                };
                this.contextMenuItems.Add(copyLink);
            }

            if (elementType == PageElementType.Image || elementType == PageElementType.SrcImageAnchor)
            {
                // Image items are offered only in LocalStorage rendering mode.
                if (this.RenderingMode == RenderingMode.LocalStorage)
                {
                    var saveAsMenuItem = new DropDownMenuItem()
                    {
                        Command = new ErrorHandlingCommand<String>(
                            "Save Selected Image",
                            (url) =>
                            {
                                // Each image lambda closes the menu before acting on the image URL
                                // it receives as its command parameter.
                                CloseContextMenu();
                                this.SaveImageSafely(url);
                            }
                        ),
                        Title = AppResources.WebBrowser_ContextMenu_SaveImage,
                        CommandParameter = imageUrl
                    };
                    this.contextMenuItems.Add(saveAsMenuItem);

                    var shareContextMenuItem = new DropDownMenuItem()
                    {
                        Command = new ErrorHandlingCommand<String>(
                            "Share Selected Image",
                            (url) =>
                            {
                                CloseContextMenu();
                                this.ShareImage(url);
                            }
                        ),
                        Title = AppResources.WebBrowser_ContextMenu_ShareImage,
                        CommandParameter = imageUrl
                    };
                    this.contextMenuItems.Add(shareContextMenuItem);

                    var copyImagePath = new DropDownMenuItem()
                    {
                        Command = new ErrorHandlingCommand<String>(
                            "Copy Image URL",
                            (url) =>
                            {
                                CloseContextMenu();
                                this.CopyLinkToClipboard(url);
                            }
                        ),
                        Title = AppResources.WebBrowser_ContextMenu_CopyImageUrl,
                        CommandParameter = imageUrl
                    };
                    this.contextMenuItems.Add(copyImagePath);
                }
            }

            // Opens the menu only when there is something to show; with no items, ContextMenuOpen
            // stays false from the reset above.
            this.ContextMenuOpen = this.contextMenuItems.Any();
        }

        /// <summary>
        /// The download item depends on the enterprise setting, while the external player item is
        /// always added, so this menu always has at least one item. Both lambdas ignore their
        /// string argument and use the captured urls list, so every format stays available for
        /// selection.
        /// </summary>
        private void OpenVideoContextMenu(IList<string> urls)
        {
            this.ContextMenuOpen = false;
            this.contextMenuItems.Clear();

            if (this.AppSettings.EnterpriseSettings.AllowDownloadingOfFiles)
            {
                var saveAsMenuItem = new DropDownMenuItem()
                {
                    Command = new ErrorHandlingCommand<String>(
                            "Download Video",
                            (url) =>
                            {
                                CloseContextMenu();
                                this.SelectVideoAndDownloadIt(urls);
                            }
                        ),
                    Title = AppResources.WebBrowser_ContextMenu_DownloadVideo,
                    CommandParameter = urls
                };
                this.contextMenuItems.Add(saveAsMenuItem);
            }

            var playExternallyMenuItem = new DropDownMenuItem()
            {
                Command = new ErrorHandlingCommand<String>(
                            "Play in external media player",
                            (url) =>
                            {
                                CloseContextMenu();
                                this.SelectVideoAndPlayInExternalMediaPlayer(urls);
                            }
                        ),
                Title = AppResources.WebBrowser_ContextMenu_PlayInExternalMediaPlayer,
                CommandParameter = urls
            };
            this.contextMenuItems.Add(playExternallyMenuItem);

            this.ContextMenuOpen = this.contextMenuItems.Any();
        }

        /// <summary>
        /// The external app service is resolved each time a URL is played, not when the menu is
        /// built.
        /// </summary>
        private void SelectVideoAndPlayInExternalMediaPlayer(IList<string> urls)
        {
            void PlayInExternalMediaPlayer(string url)
            {
                var externalAppService = Dependency.Resolve<IExternalAppService>();
                externalAppService.OpenVideo(url);
            }

            SelectVideoAndActionIt(urls, PlayInExternalMediaPlayer);
        }

        private void SelectVideoAndDownloadIt(IList<string> urls)
        {
            SelectVideoAndActionIt(
                urls,
                (string url) =>
                {
                    this.DownloadController.ShowDownloadDialog(url);
                });
        }

        /// <summary>
        /// Requires a non-null list and action, and throws ArgumentException on an empty list. With
        /// one URL the action runs at once; with two or more, each URL is paired with a friendly
        /// format name and a selection list is opened. The action then runs only when an item is
        /// clicked. For example, three URLs give a list of three entries, and nothing runs until
        /// the user picks one.
        /// </summary>
        private void SelectVideoAndActionIt(
            IList<string> urls,
            Action<string> selectedAction)
        {
            AssertArg.IsNotNull(urls, nameof(urls));
            AssertArg.IsNotNull(selectedAction, nameof(selectedAction));

            if (urls.Count < 1)
            {
                throw new ArgumentException("Urls should have a length greater than 0.");
            }
            if (urls.Count < 2)
            {
                selectedAction(urls[0]);
                return;
            }

            var urlSet = new List<SelectableItem>();
            foreach (var url in urls)
            {
                var displayName = this.DownloadController.GetFriendlyNameForVideoFormat(url);
                urlSet.Add(new SelectableItem(displayName, url));
            }

            var activity = Dependency.Resolve<Android.App.Activity>();

            ListViewModel listViewModel = new ListViewModel(() => AppResources.Downloading_SelectFormat, urlSet);

            // Ignores clicks whose value is null or not a SelectableItem. Item is cast back to
            // string because each SelectableItem was built with its URL as the item.
            EventHandler<EventArgs<object>> itemClicked = (s, a) =>
            {
                if (a.Value == null) { return; }
                var item = a.Value as SelectableItem;
                if (item == null) { return; }
                var url = (string)item.Item;
                selectedAction(url);
            };

            // The handler is attached before navigating, so a click on the list page reaches it.
            listViewModel.ItemClicked += itemClicked;

            NavigationService.Navigate(Routes.SelectFromList, listViewModel);
        }

        /// <summary>
        /// Expects "video|url1|url2…" and ignores any other leading token. A "video" token with no
        /// URL after it is dropped.
        /// </summary>
        private void ProcessContextMenuNotification(string notificationArgs)
        {
            var args = notificationArgs.Split(new string[] { "|" }, StringSplitOptions.None);
            if (args.Length < 1)
            {
                return;
            }

            if (args[0] == "video")
            {
                if (args.Length < 2)
                {
                    return;
                }

                // Each non-empty segment is URL-decoded and kept only if it parses as an absolute
                // URI. The SortedSet drops duplicates and orders the URLs. For example, two
                // encoded copies of the same absolute URL plus a relative one leave a single URL,
                // so the chosen action later runs without a list.
                var urls = new SortedSet<string>();
                for (int i = 1; i < args.Length; i++)
                {
                    var url = args[i];
                    if (string.IsNullOrEmpty(url))
                    {
                        continue;
                    }
                    url = WebUtilityExtended.UrlDecode(url);
                    if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                    {
                        if (urls.Contains(url) == false)
                        {
                            urls.Add(url);
                        }
                    }
                }

                // If every segment was rejected, no menu is opened.
                if (urls.Any())
                {
                    OpenVideoContextMenu(urls.ToList());
                }
            }
        }

        public async Task ClearCookiesAsync()
        {
            // Copies the field to a local so the null check and the call use the same proxy; with
            // no proxy the task completes without doing anything.
            var bp = this.browserProxy;
            if (bp != null)
            {
                await bp.ClearCookiesAsync();
            }
        }

        public async Task ClearInternetCacheAsync()
        {
            // Uses the same local-copy pattern as ClearCookiesAsync, and completes without doing
            // anything when there is no proxy.
            var bp = this.browserProxy;
            if (bp != null)
            {
                await bp.ClearInternetCacheAsync();
            }
        }

        public ICommand ToggleDesktopModeCommand
        {
            get { return this.toggleDesktopModeCommand; }
        }

        /// <summary>
        /// Switching desktop mode on is refused for LocalStorage and LocalServer rendering, while
        /// switching it off is always allowed. The page is reloaded only if one has been loaded.
        /// </summary>
        private void ToggleDesktopMode(object obj)
        {
            if (this.DesktopModeEnabled == false)
            {
                var renderingMode = this.RenderingMode;
                if (renderingMode == RenderingMode.LocalStorage || renderingMode == RenderingMode.LocalServer)
                {
                    return;
                }
            }

            this.DesktopModeEnabled = !this.DesktopModeEnabled;
            // Reads the value just toggled above: desktop mode forces the mobilizer off, and
            // leaving desktop mode restores previousMobilizerMode.
            this.MobilizerMode = this.DesktopModeEnabled ? MobilizerMode.Disabled : this.previousMobilizerMode;
            if (this.uri != null)
            {
                this.Refresh(true);
            }
        }

        public bool DesktopModeEnabled
        {
            get
            {
                // Null means no explicit choice for this tab, so the site's WebsitePreference
                // decides. For example, null with a Desktop preference gives true.
                return this.desktopModeEnabled ?? (this.WebsitePreference == WebsitePreference.Desktop);
            }
            private set
            {
                // The user agent is applied and the command refreshed only when Set reports a
                // change, so assigning the same value does nothing.
                if (base.Set(ref this.desktopModeEnabled, value, "DesktopModeEnabled") == AssignmentResult.Success)
                {
                    this.SetBrowserDesktopMode(value);
                    this.Commands.ToggleDesktopModeCommand.RefreshAsync();
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no browser proxy. When enabled it sets a fixed desktop user
        /// agent, when disabled it sets null, and then SetBrowserUserAgent runs either way.
        /// </summary>
        private void SetBrowserDesktopMode(bool enabled)
        {
            var browserProxy = this.browserProxy;
            if (browserProxy == null)
            {
                return;
            }
            browserProxy.UserAgent = enabled ? EncryptedStrings.UserAgents.Windows8 : null;
            this.SetBrowserUserAgent();
        }

        private DownloadControllerInternal DownloadController
        {
            get;
        }
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public string FavIconUrl
        {
            get
            {
                return this.favIconUrl;
            }
            set
            {
                base.Set(ref this.favIconUrl, value, "FavIconUrl");
            }
        }
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public Uri FavIconUri
        {
            get
            {
                return this.favIconUri;
            }
            set
            {
                base.Set(ref this.favIconUri, value, "FavIconUri");
            }
        }

        /// <summary>
        /// Any URI that is null, relative or the blank page, and any exception along the way,
        /// leaves both favicon properties null. For every other URI they point to a lookup URL
        /// built from the host.
        /// </summary>
        private void SetFavIcon(Uri hostUri)
        {
            try
            {
                if (hostUri != null
                    && hostUri.IsAbsoluteUri
                    && !WellKnownUrls.BlankPageUrl.Equals(hostUri.OriginalString, StringComparison.InvariantCultureIgnoreCase))
                {
                    var uri = GoogleMobilizer.TransformMobilizerUriToStandarUri(hostUri);
                    // Only the host of the unwrapped URI is used, so all pages on one host share a
                    // favicon URL whatever their path or port.
                    var url = "http://www.google.com/s2/favicons?domain=" + uri.Host;

                    this.FavIconUrl = url;
                    this.FavIconUri = new Uri(url);
                    return;
                }
            }
            catch (Exception ex)
            {
                this.Log.Debug("No fav icon found for " + hostUri?.ToString(), ex);
            }
            this.FavIconUrl = null;
            this.FavIconUri = null;
        }

        private bool ShouldUseSameFavIcon(Uri previousUri, Uri newUri)
        {
            if (this.favIconUri == null || previousUri == null)
            {
                return false;
            }
            if (!previousUri.IsAbsoluteUri || !newUri.IsAbsoluteUri)
            {
                return false;
            }
            var uri1 = GoogleMobilizer.TransformMobilizerUriToStandardUri(previousUri);
            var uri2 = GoogleMobilizer.TransformMobilizerUriToStandarUri(newUri);
            if (uri1.Host.Equals(uri2.Host, StringComparison.InvariantCultureIgnoreCase)
                && uri1.Port == uri2.Port)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blank URLs are skipped. ConfigureAwait(false) lets the code after the save resume off
        /// the captured context.
        /// </summary>
        private async Task SaveFaviconAsync(string currentLoadingUrl, Bitmap icon)
        {
            if (string.IsNullOrWhiteSpace(currentLoadingUrl))
            {
                return;
            }
            await this.faviconService.SaveFaviconAsync(currentLoadingUrl, icon).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// A lookup failure is only logged, and a null icon leaves the current Favicon unchanged.
        /// </summary>
        private async Task SetCachedFaviconIfItExists(string url)
        {
            try
            {
                var icon = await this.faviconService.GetFaviconAsync(url);
                if (icon != null)
                {
                    this.Favicon = icon;
                }
            }
            catch (Exception ex)
            {
                this.Log.Debug("Unable to get favicon for URL: " + url, ex);
            }
        }

        private void ProcessSelectFile(string[] argArray)
        {
            if (argArray.Length == 0)
            {
                return;
            }
            var tag = WebUtilityExtended.UrlDecode(argArray[0]);
        }

        /// <summary>
        /// A null URI clears FriendlyUrl. When hosting a local app, localhost addresses are cut
        /// down to the part from "HtmlApps" onward, and other addresses are shown unchanged.
        /// Otherwise the mobilizer wrapper is removed and error URLs are replaced. Relative URIs,
        /// and anything other than http on port 80, are shown in full, while plain http is shown as
        /// the host plus any non-root path and query.
        /// </summary>
        private void SetFriendlyUrl(Uri uri)
        {
            if (uri == null)
            {
                this.FriendlyUrl = null;
                return;
            }

            if (this.hostingLocalApp)
            {
                var u = uri.OriginalString;
                if (u.StartsWith(WellKnownUrls.HttpLocalHost))
                {
                    const string htmlAppString = "HtmlApps";
                    var i = u.IndexOf(htmlAppString, StringComparison.Ordinal);
                    // A missing marker, or one at index 0, leaves nothing useful to show, so the
                    // friendly URL becomes empty, and the code breaks into an attached debugger.
                    if (i <= 0)
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        this.FriendlyUrl = String.Empty;
                        return;
                    }
                    // For example, a localhost address ending in "HtmlApps/app/index.html" becomes
                    // "/HtmlApps/app/index.html".
                    u = "/" + u.Substring(i);
                    this.FriendlyUrl = u;
                    return;
                }
                this.FriendlyUrl = u;
                return;
            }

            var shownUri = uri;
            if (GoogleMobilizer.IsMobilizerUri(uri))
            {
                shownUri = GoogleMobilizer.TransformMobilizerUriToStandarUri(uri);
            }
            string newErrorUrl;
            // The error check looks at the original uri, so an error URL replaces the unwrapped
            // mobilizer result.
            if (IsErrorUrl(uri.ToString(), out newErrorUrl))
            {
                shownUri = new Uri(newErrorUrl);
            }
            if (!shownUri.IsAbsoluteUri)
            {
                this.FriendlyUrl = shownUri.ToString();
                return;
            }
            if (shownUri.Port != 80 || shownUri.Scheme == null || shownUri.Scheme.ToLower() != "http")
            {
                this.FriendlyUrl = shownUri.ToString();
                return;
            }
            string path = shownUri.GetComponents(UriComponents.Path | UriComponents.Query, UriFormat.UriEscaped);
            UriComponents shownComponents = UriComponents.Host;
            if (!string.IsNullOrEmpty(path) && path != "/")
            {
                shownComponents |= UriComponents.Path | UriComponents.Query;
            }
            this.FriendlyUrl = shownUri.GetComponents(shownComponents, UriFormat.UriEscaped);
        }

        public bool ActivityShouldCease
        {
            get { return this.activityShouldCease; }
            private set { base.Set(ref this.activityShouldCease, value, "ActivityShouldCease"); }
        }

        internal void HibernateIfAllowed()
        {
            if (this.uri != null && ShouldHibernatePage(this.uri))
            {
                Hibernate();
            }
        }

        /// <summary>
        /// Search pages using the custom search ID (plain or encoded) and pages on the browser's
        /// own scheme are exempt. Every other non-null URI may hibernate.
        /// </summary>
        private static bool ShouldHibernatePage(Uri uri)
        {
            if (uri == null)
            {
                return false;
            }
            // The URL and both IDs are lowercased, so the ID checks ignore case.
            var urlString = uri.ToString().ToLowerInvariant().Trim();
            if (urlString.Contains(WellKnownUrls.GoogleCseId.ToLowerInvariant())
                || urlString.Contains(WellKnownUrls.GoogleCseIdEncoded.ToLowerInvariant())
                || urlString.StartsWith(WellKnownUrls.BrowserScheme))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The hibernated flag makes repeated calls do nothing. A failure to stop loading is logged
        /// and does not block hibernation. Publishing is not awaited, so Hibernating is set without
        /// waiting for subscribers.
        /// </summary>
        private void Hibernate()
        {
            if (this.hibernated)
            {
                return;
            }
            this.hibernated = true;
            try
            {
                this.Stop();
            }
            catch (Exception ex)
            {
                this.Log.Warn("Unable to stop browser during hibernation.", ex);
            }
            this.Messenger.PublishAsync(new HibernateMessage(this, HibernateRequest.GoInto, this));
            this.Hibernating = true;
        }

        /// <summary>
        /// Mirrors Hibernate and runs only when the tab is hibernated. The page reload is queued
        /// through SafeExecutor instead of being run inline.
        /// </summary>
        internal void EmergeFromHibernation()
        {
            if (this.hibernated == false)
            {
                return;
            }
            this.hibernated = false;

            this.Messenger.PublishAsync(new HibernateMessage(this, HibernateRequest.EmergeFrom, this));
            this.Hibernating = false;
            SafeExecutor.BeginSafeInvoke(() => this.Refresh(true));
        }

        public bool Hibernating
        {
            get { return this.hibernating; }
            set { base.Set(ref this.hibernating, value, "Hibernating"); }
        }

        public bool HistoryChangedSinceHistoryDeleted { get; private set; }

        Task IMessageSubscriber<HistoryDeletedMessage>.ReceiveMessageAsync(HistoryDeletedMessage message)
        {
            // Resets the flag once history is deleted.
            this.HistoryChangedSinceHistoryDeleted = false;
            return Task.CompletedTask;
        }

        Task IMessageSubscriber<ClearHistoryEvent>.ReceiveMessageAsync(ClearHistoryEvent message)
        {
            // Browser history is cleared only when a proxy exists, but the tab's NavigationStack
            // is always cleared.
            browserProxy?.ClearHistory();
            this.NavigationStack.ClearNavigationStack();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any failure in form processing is logged as an error and not thrown to the caller.
        /// </summary>
        private async Task ProcessFormSubmission(string[] argArray)
        {
            try
            {
                await ProcessFormSubmissionCore(argArray);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to process form submission.", ex);
            }
        }

        /// <summary>
        /// Being async void, nothing awaits this method, so all exceptions are caught and logged
        /// here.
        /// </summary>
        private async void ProcessScriptRequestForInAppPurchase(string[] notificationArgs)
        {
            try
            {
                await this.ProcessInAppPurchaseCoreAsync(notificationArgs);
            }
            catch (Exception ex)
            {
                Log.Warn("ProcessScriptRequestForInAppPurchase threw exception.", ex);
            }
        }

        /// <summary>
        /// The first argument is the URL-encoded product ID. The result always goes back to the
        /// page through the named script function as JSON. For example, a successful purchase of
        /// abc sends { "ProductId": "abc", "Success": true, "Result": "Success" }.
        /// JsonConvert.ToString gives a quoted, escaped JSON string for the ID.
        /// </summary>
        private async Task ProcessInAppPurchaseCoreAsync(string[] notificationArgs)
        {
            var productId = WebUtilityExtended.UrlDecode(notificationArgs[0]);

            const string jsFunctionName = "PurchaseProductReceiveResult_HSV12";
            // Doubled braces are literal braces in string.Format. Result is written as the enum
            // name inside quotes.
            const string jsonFormat = @"{{ ""ProductId"": {0}, ""Success"": {1}, ""Result"": ""{2}"" }}";
            var productIdJson = JsonConvert.ToString(productId);

            // Pages that are not local apps get a ListingInvalid reply with Success false, and no
            // purchase is attempted.
            if (this.HostingLocalApp == false)
            {
                this.Log.Warn("Attempt to launch in-app purchase when not hosting local app.");
                var result1 = string.Format(
                    jsonFormat, productIdJson, false.ToString().ToLowerInvariant(), PurchaseAddInResult.ListingInvalid);
                if (this.browserProxy != null)
                {
                    await this.browserProxy.InvokeScriptAsync(jsFunctionName, result1);
                }
                return;
            }

            // The result stays Failed if getting the app throws, if it returns null, or if the
            // purchase call throws.
            var purchaseResult = PurchaseAddInResult.Failed;

            HtmlApp htmlApp = null;
            bool appRetrieved = false;
            try
            {
                htmlApp = await this.GetAppForPage();
                appRetrieved = true;
            }
            catch (Exception ex)
            {
                this.Log.Warn("Unable to retrieve HTML app using baseString: " + baseString + " or url: " + uri.ToString(), ex);
            }

            // appRetrieved separates a thrown error, already logged above, from a null result,
            // which is logged here.
            if (appRetrieved)
            {
                if (htmlApp == null)
                {
                    this.Log.Error("ProcessInAppPurchaseCore: htmlAppService should not be null.");
                }
                else
                {
                    try
                    {
                        purchaseResult = await Dependency.Resolve<IInAppPurchaseService>().PurchaseProductAsync(htmlApp.PackageId, productId);
                    }
                    catch (Exception ex)
                    {
                        this.Log.Warn("Request by HTML app for in app purchase failed. App Name: " + this.baseString + " Product ID: " + productId, ex);
                    }
                }
            }

            // The reply is sent whatever the outcome, so the page always gets an answer.
            try
            {
                var result = string.Format(
                    jsonFormat, productIdJson, (purchaseResult == PurchaseAddInResult.Success).ToString().ToLowerInvariant(), purchaseResult);
                if (this.browserProxy != null)
                {
                    browserProxy.InvokeScriptAsync(jsFunctionName, result);
                }
            }
            catch (Exception ex)
            {
                this.Log.Warn("ProcessInAppPurchaseCore: Unable to send purchase HTML app result. App Name: " + this.Base + " Product ID: " + productId, ex);
            }
        }

        /// <summary>
        /// Like the in-app purchase entry point, this async void wrapper catches and logs every
        /// exception, because no caller awaits it.
        /// </summary>
        private async void ProcessScriptRequestForGetProductLicenses(string[] notificationArgs)
        {
            try
            {
                await this.ProcessScriptRequestForGetProductLicensesCore(notificationArgs);
            }
            catch (Exception ex)
            {
                this.Log.Warn("ProcessScriptRequestForGetProductLicenses threw exception.", ex);
            }
        }
    }
}
