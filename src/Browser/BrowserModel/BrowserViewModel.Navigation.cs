/*
 * Connects a browser tab's view model to page navigation, read-aloud, find-on-page, titles,
 * mobilization, private browsing, refresh and script calls. Navigate sorts each request into
 * local-server, isolated-storage or remote handling. It sets the rendering mode, history, base
 * path and mobilizer flags, then turns the text into a Uri and hands it to the browser proxy once
 * navigation has commenced. The fields uri, lastFailedUri, mobilizerMode, navigationCommenced and
 * refreshWhenActive are shared between these paths. Network, read and mobilization messages reuse
 * the same helpers, so a reconnect re-sends the stored Uri through ApplyMobilizerState.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Messaging;
using Calcium.Networking;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using Lanrabex.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Licensing;
using System.Reflection;
using HtmlAgilityPack;
using Lanrabex.Browser.Speech;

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
        Calcium.IO.IXmlConvertible
    {
        #region Public and internal properties

		#region JavaScriptInterfaceExposedToBrowser class

		/// <summary>
		/// Replies to a hosted page's license request by calling
		/// GetProductLicensesReceiveResult_HSV12 with a JSON array of owned product listings. If
		/// the page is not a hosted app, the app cannot be found, or the purchase service throws,
		/// the method falls through to the empty "[ ]" reply. The page therefore always gets an
		/// answer.
		/// </summary>
		private async Task ProcessScriptRequestForGetProductLicensesCore(string[] notificationArgs)
        {
            string functionNameToInvokeOnBrowser = "GetProductLicensesReceiveResult_HSV12";

            if (!HostingLocalApp)
            {
                Log.Warn("Attempt to retrieve list of in-app purchase when not hosting local app." + this.uri, null, null);
            }
            else
            {
                HtmlApp app = null;
                bool appRetrievalFailed = false;
                try
                {
                    // Failures are logged here and flagged, so the null check below does not log
                    // the same failure twice.
                    app = await this.GetAppForPage();
                }
                catch (Exception e)
                {
                    Log.Warn(string.Format("Exception. Unable to retrieve HTML app using baseString: {0} or url: {1}", this.baseString, this.uri.OriginalString), e, null);
                    appRetrievalFailed = true;
                }

                if (app == null)
                {
                    if (!appRetrievalFailed)
                    {
                        Log.Warn(string.Format("Unable to retrieve HTML app using baseString: {0} or url: {1}", this.baseString, this.uri.ToString()));
                    }
                }
                else
                {
                    var iapService = Dependency.Resolve<IInAppPurchaseService>();
                  
                    IEnumerable<ProductListingForHostedApp> listings = null;
                    
                    try
                    {
                        listings = await iapService.GetOwnedProductsForHostedAppAsync(app.PackageId);
                    }
                    catch (Exception e)
                    {
                        Log.Warn(string.Format("Request by HTML app for in app purchase failed. Url: {0} PackageId: {1}", this.Uri.OriginalString, app.PackageId), e);
                    }

                    if (listings != null)
                    {
                        // Builds the array by hand from each listing's ToJson. Two listings A and
                        // B give "[ A, " then a line break, then "B ]". No listings give "[  ]".
                        var sb = new StringBuilder();
                        sb.Append("[ ");

                        var listingsList = listings.ToList();
                        var count = listingsList.Count();

                        for (int i = 0; i < count; i++)
                        {
                            sb.Append(listingsList[i].ToJson());

                            if (i < count - 1)
                            {
                                sb.AppendLine(", ");
                            }
                        }

                        sb.Append(" ]");

                        var listingsJson = sb.ToString();

                        this.browserProxy.InvokeScriptAsync(functionNameToInvokeOnBrowser, listingsJson);

                        // Returns early so the empty-array fallback below is not sent after a real
                        // result.
                        return;
                    }
                }
            }

            string arg = "[ ]";

			this.browserProxy?.InvokeScriptAsync(functionNameToInvokeOnBrowser, arg);
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        internal JavaScriptInterfaceInternal JSInterfaceInternal { get; }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        internal JavaScriptInterfacePublic JSInterfacePublic { get; }

		#endregion

		#endregion

        #region ListenToPage

        /// <summary>
        /// Raises change notification only through Set, so binding sees each change of the
        /// read-aloud state.
        /// </summary>
        public bool ReadingPage
        {
            get { return readingPage; }
            private set
            {
                this.Set(ref readingPage, value);
            }
        }

        /// <summary>
        /// Every tab receives this message, but only the tab named as Recipient starts reading. The
        /// others still cache their current page source in Html.
        /// </summary>
        async Task IMessageSubscriber<ReadPageMessage>.ReceiveMessageAsync(ReadPageMessage message)
        {
            // A tab that is already reading does not restart. If the request targets another tab,
            // this tab stops its own speech first.
            if (this.readingPage)
            {
                //Incase it is stuck at being true for some reason
                if (message.Recipient != this && this.readingPage)
                {
                    StopReading();
                }

                return;
            }

            UrlSourceInternal urlSource = this.browserProxy?.UrlSource;
            if (urlSource == null)
            {
                return;
            }

            // Snapshots the page source now, because BeginReading works from Html rather than
            // querying the proxy again.
            this.Html = urlSource.Source;

            if (message.Recipient == this)
            {
                try
                {
                    // Busy is cleared in finally, so a failed read still releases the busy
                    // indicator.
                    base.Busy = true;
                    await SafeExecutor.ExecuteSafelyAsync(this.BeginReading);
                }
                finally
                {
                    this.Busy = false;
                }
            }
        }

        /// <summary>
        /// Extracts readable text from the cached HTML, picks a speech language and rate, and
        /// passes both to the shared speech reader with this tab as owner.
        /// </summary>
        private async Task BeginReading()
        {
            string html = this.Html;
            if (string.IsNullOrWhiteSpace(html))
            {
                return;
            }

            HtmlParser htmlHelper = new HtmlParser();

            GetReadingTextResult readingTextResult = htmlHelper.GetReadingText(html);
            if (!readingTextResult.Successful)
            {
                Log.Warn("Unable to get text from html.", null, null);
                return;
            }

            //Cancel any playback in progress so it can be reliably restarted on new page context
            if (speechReader.SpeechQueued)
            {
                speechReader.StopSpeaking();
            }

            string text = readingTextResult.Text;

            LanguageIdentifierTool languageIdentifierTool = (LanguageIdentifierTool)this.languageIdentifierTool;
            if (this.languageIdentifierTool == null)
            {
                languageIdentifierTool = new LanguageIdentifierTool();
                this.languageIdentifierTool = languageIdentifierTool;
            }
            
            // With the code set to "simple", the voice-support check below is skipped and
            // hasSupportedVoice stays false. The current UI culture's two-letter language is then
            // used, for example "en" under en-US.
            string iso639_1Code = "simple";

            Log.Info("Requested to speak page in language: " + iso639_1Code);

            bool hasSupportedVoice = false;

            if (iso639_1Code != "simple" && !string.IsNullOrWhiteSpace(iso639_1Code))
            {
                hasSupportedVoice = LanguageNameConverter.IsSpeechLanguage(iso639_1Code);

                // The unsupported-language prompt is shown at most once per tab. Cancelling it
                // aborts reading, while accepting continues with the UI culture's language.
                if (!hasSupportedVoice && !this.languageNotSupportedPromptShown)
                {
                    bool accept = await DialogService.AskOkCancelQuestionAsync(AppResources.BrowserViewModel_SpeechLanguageNotSupported_Message, AppResources.BrowserViewModel_SpeechLanguageNotSupported_Caption.ToLower());
                    this.languageNotSupportedPromptShown = true;

                    if (!accept)
                    {
                        return;
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(iso639_1Code) || !hasSupportedVoice)
            {
                iso639_1Code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
            }

            double rate = this.AppSettings.MainViewSettings.ListenToPageRate;

            // A negative stored rate is replaced by 0.5. Any value of zero or above is passed
            // through unchanged.
            if (rate < 0)
            {
                Log.Debug("BrowserViewModel.BeginReading: rate is out of range:" + rate);
                speechReader.Speak(new Lanrabex.Browser.Speech.SpeakArgs(text, iso639_1Code, this, 0.5));
            }
            else
            {
                speechReader.Speak(new Lanrabex.Browser.Speech.SpeakArgs(text, iso639_1Code, this, rate));
            }
        }

        /// <summary>
        /// Stops speech only if this tab owns the queued speech, so one tab cannot silence another.
        /// ReadingPage is cleared in every case.
        /// </summary>
        private void StopReading()
        {
            if (speechReader.SpeechQueued && speechReader.Owner == this)
            {
                speechReader.StopSpeaking();
            }

            this.ReadingPage = false;
        }

        Task IMessageSubscriber<StopReadingMessage>.ReceiveMessageAsync(StopReadingMessage message)
        {
            StopReading();
            return Task.CompletedTask;
        }

        #endregion ListenToPage

        #region HtmlApp check for current page

        /// <summary>
        /// Gets whether current page is hosted html app
        /// </summary>
        internal bool HostingLocalApp
        {
            get { return hostingLocalApp; }
        }

        /// <summary>
        /// Finds the hosted app for the current page. Localhost URLs are matched by the full
        /// original URL, and storage-hosted pages by their base path.
        /// </summary>
        private async Task<Lanrabex.Browser.HtmlAppModel.HtmlApp> GetAppForPage()
        {
            var appService = Dependency.Resolve<Lanrabex.Browser.HtmlAppModel.IHtmlAppService>();
            Lanrabex.Browser.HtmlAppModel.HtmlApp app;

            if (uri.ToString().StartsWith(WellKnownUrls.HttpLocalHost, StringComparison.InvariantCultureIgnoreCase))
            {
                app = await appService.GetAppUsingUrlAsync(uri.OriginalString);
            }
            else
            {
                app = await appService.GetAppUsingBaseUrlAsync(baseString);
            }

            return app;
        }
        #endregion

        #region MobilizerMode prop, bool FormattedForMobile prop & IMessageSubscriber<ChangeMobilizationModeMessage>

        public MobilizerMode MobilizerMode
        {
            get
            {
                return this.mobilizerMode;
            }
            // On a real change, remembers the previous mode, refreshes the toggle command's
            // availability and re-raises FormattedForMobile, which depends on this mode.
            private set
            {
                MobilizerMode previousValue = this.mobilizerMode;
                if (this.Set(ref mobilizerMode, value) == AssignmentResult.Success)
                {
                    this.previousMobilizerMode = previousValue;
                    this.Commands.ToggleMobilizationCommand.RefreshAsync(null);
                    this.OnPropertyChanged("FormattedForMobile");
                }
            }
        }

        public bool FormattedForMobile
        {
            // Before any page is set, this reflects the chosen mode. Once a Uri exists, it is true
            // only when the Uri already points at the mobilizer.
            get { return this.uri == null && this.mobilizerMode != MobilizerMode.Disabled || this.uri != null && GoogleMobilizer.IsMobilizerUri(this.uri); }
        }

        Task IMessageSubscriber<ChangeMobilizationModeMessage>.ReceiveMessageAsync(ChangeMobilizationModeMessage message)
        {
            if (message.Recipient == this)
            {
                this.SetMobilizationMode(message.MobilizerMode);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Enabling mobilization is ignored for LocalStorage and LocalServer rendering, but
        /// disabling is always applied. Turning it on also turns off desktop mode. The forced
        /// refresh only happens when a page is loaded.
        /// </summary>
        private void SetMobilizationMode(MobilizerMode newMobilizerMode)
        {
            if (this.mobilizerMode != newMobilizerMode)
            {
                var renderingMode = this.RenderingMode;
                if ((newMobilizerMode != MobilizerMode.Disabled) && (renderingMode == RenderingMode.LocalStorage || renderingMode == RenderingMode.LocalServer))
                {
                    //Do nothing since no mobilization for local content
                }
                else
                {
                    this.MobilizerMode = newMobilizerMode;

                    if (this.DesktopModeEnabled && newMobilizerMode != MobilizerMode.Disabled)
                    {
                        this.DesktopModeEnabled = false;
                    }

                    if (this.uri != null)
                    {
                        this.OnPropertyChanged("FormattedForMobile");
                        this.Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites a Uri to or from its mobilizer form to match the current mode. Relative and
        /// null Uris are returned unchanged.
        /// </summary>
        private Uri ApplyMobilizerState(Uri newUri)
        {
            Uri tempUri = newUri;

            // Relative URIs are local storage content, which is never mobilized.
            if (tempUri != null && tempUri.IsAbsoluteUri)
            {
                if ((newUri.Scheme != "https" && !this.IsDynamicUrl(newUri.OriginalString) || newUri.Host.EndsWith(".facebook.com", StringComparison.OrdinalIgnoreCase))
                    && this.mobilizerMode != MobilizerMode.Disabled
                    && !GoogleMobilizer.IsMobilizerUri(newUri))
                {
                    string absoluteUri = newUri.ToString();
                    // The images variant comes from the ShowImagesOnWebPages setting, not from the
                    // stored mobilizerMode.
                    MobilizerMode mobilizerMode = this.ShowImagesOnWebPages ? MobilizerMode.EnabledWithImages : MobilizerMode.EnabledWithoutImages;
                    tempUri = GoogleMobilizer.TransfromStandardUriToMobilizerUri(absoluteUri, mobilizerMode);
                }
                else if (this.mobilizerMode == MobilizerMode.Disabled)
                {
                    if (GoogleMobilizer.IsMobilizerUri(newUri))
                    {
                        tempUri = GoogleMobilizer.TransformMobilizerUriToStandardUri(newUri);
                    }
                }
            }

            return tempUri;
        }
        
        private void ToggleMobilization()
        {
            this.ExecuteSafely(() => 
            {
                if (this == null)
                {
                    return;
                }

                // Toggling goes between Disabled and Enabled only, so the image-specific modes are
                // never chosen here.
                MobilizerMode newMobilizerMode = this.MobilizerMode == MobilizerMode.Disabled ? MobilizerMode.Enabled : MobilizerMode.Disabled;
                this.SetMobilizationMode(newMobilizerMode);
            });
        }
        #endregion

        #region BrowserController's hander (proxy and message sub) for navigate and navigation failed events

        /// <summary>
        /// Ends the loading state and keeps the failed Uri. A later network reconnect checks
        /// lastFailedUri to decide whether to retry.
        /// </summary>
        internal void HandleBrowserNavigationFailed(NavigationFailedEventArgs e)
        {
            PerformLoadingStoppedTasks(false);

            this.lastFailedUri = e.Uri;

            e.Handled = true;
        }

        #endregion


        #region HandleNavigate command execute

        private void HandleNavigateComandExecute(NavigateCommandArgs args)
        {
            AssertArg.IsNotNull(args, "args");
            this.Navigate(args);
        }
        
        #region NavitageCommandArgs and related

        internal NavigateCommandArgs EntranceArgs { get; set; }

        /// <summary>
        /// True while the tab is still showing the URL it was opened with from outside the app,
        /// compared as strings against the current Uri.
        /// </summary>
        public bool AtExternalBeginning
        {
            get
            {
                NavigateCommandArgs entranceArgs = this.EntranceArgs;
                if (entranceArgs != null)
                {
                    if (entranceArgs.Origin == NavigateRequestOrigin.External)
                    {
                        return entranceArgs.Url == this.Uri?.ToString();
                    }
                }

                return false;
            }
        }

        #region Navigate

        /// <summary>
        /// The order matters here. Mode flags and Base are set first, then the text is turned into
        /// a Uri, then Uri and title are updated. Navigation is only sent to the proxy when
        /// navigationCommenced is true.
        /// </summary>
        private void Navigate(NavigateCommandArgs args)
        {            
            this.BrowserExtension = args.BrowserExtension;
            // Clears the previous failure so a reconnect does not retry a page that was replaced.
            this.lastFailedUri = null;
            
            this.UpdateNetworkStatus();

            string url = args.Url;

            bool isInBrowserStorage = false;
            bool isLocalServerUrl = false;

            //If is local server url, host the local app
            if (url != null && url.StartsWith(WellKnownUrls.HttpLocalHost, StringComparison.InvariantCultureIgnoreCase))
            {
                // Local-server apps are never saved to history and never shown in desktop or
                // mobilized form.
                EnsureLocalServerStarted();

                this.RenderingMode = RenderingMode.LocalServer;

                isLocalServerUrl = true;

                this.hostingLocalApp = true;

                this.saveToHistory = false;

                this.DesktopModeEnabled = false;

                this.MobilizerMode = MobilizerMode.Disabled;
            }
            //If is isolated storage url, handle as file url
            else if (url != null && url.StartsWith(WellKnownUrls.IsolatedStorageScheme, StringComparison.InvariantCultureIgnoreCase))
            {
                this.RenderingMode = RenderingMode.LocalStorage;

                isInBrowserStorage = true;
                // Only the path after the isolated-storage scheme is checked and used from here
                // on.
                string pathToLocalContent = url.Substring(WellKnownUrls.IsolatedStorageScheme.Length);

                //Path is not in sub trees that are meant for public viewing, so navigation should not be permitted with the isolated application.
                if (GetPermission(pathToLocalContent) != DirectoryPermission.Public)
                {
                    Log.Warn("Invalid path to local app directory: " + pathToLocalContent);
                    return; //Quietly ignore request
                }

                int indexOfLastForwardSlash = pathToLocalContent.LastIndexOf('/');
                if (indexOfLastForwardSlash < 0)
                {
                    Log.Warn("Invalid path to local app: " + pathToLocalContent);
                    return;
                }

                // Splits at the last slash. For "HtmlApps/Game/index.html", baseString is
                // "HtmlApps/Game/" and url becomes "index.html".
                string baseString = pathToLocalContent.Substring(0, indexOfLastForwardSlash + 1);

                // Both storage branches set the same base and URL. They differ only in that
                // HtmlApps content counts as a hosted app and is kept out of history.
                if (pathToLocalContent.StartsWith("HtmlApps"))
                {
                    this.hostingLocalApp = true;

                    pathToLocalContent = pathToLocalContent.Substring(baseString.Length);
                    url = pathToLocalContent;

                    this.Base = baseString;
                    
                    this.saveToHistory = false;

                    this.DesktopModeEnabled = false;

                    this.MobilizerMode = MobilizerMode.Disabled;
                }
                else
                {
                    this.hostingLocalApp = false;

                    url = pathToLocalContent.Substring(baseString.Length);

                    this.Base = baseString;

                    this.saveToHistory = true;

                    this.DesktopModeEnabled = false;

                    this.MobilizerMode = MobilizerMode.Disabled;
                }
                
            }
            else
            {
                this.RenderingMode = RenderingMode.Remote;

                this.hostingLocalApp = false;
                //Handle as URL
                url = args.Url;

                if (string.Equals(WellKnownUrls.CommandUrls.UserHomePage, url, StringComparison.OrdinalIgnoreCase))
                {
                    // The home-page command URL is swapped for the resolved home page before
                    // cleaning.
                    url = Dependency.Resolve<IHomepageResolver>().HomePageUrl;
                }

                url = this.CleanUrl(url);

                if (url == null)
                {
                    Log.Warn("URL is null.");
                    return;
                }

                // Remote pages use no base path, so an earlier storage base does not carry over.
                Base = string.Empty;
            }

            //Remember that local products use low-cost ad unit in the web view
            bool showAdsInHtmlApps = (isInBrowserStorage || isLocalServerUrl) && url.ToLowerInvariant().Contains("5e06f168ffc14ebebb087fed8734668b");
            this.ShowAdsInHtmlApps = showAdsInHtmlApps;

            // Without the SaveHistory option, history is turned off even for remote pages that
            // would otherwise be saved.
            if ((args.Options & NavigationOptions.SaveHistory) != NavigationOptions.SaveHistory)
            {
                this.saveToHistory = false;
            }

            string errorUrlFormattedHtml;
            if (this.IsErrorUrl(url, out errorUrlFormattedHtml))
            {
                // An error URL is replaced by its formatted HTML, and the tab is marked to refresh
                // when it becomes active again.
                url = errorUrlFormattedHtml;
                this.refreshWhenActive = true;
            }

            Uri requestedUri;
            
            if (isInBrowserStorage)
            {
                // Storage content must form a relative Uri. Anything else silently cancels the
                // navigation.
                if (!Uri.TryCreate(url, UriKind.Relative, out requestedUri))
                {
                    return;
                }
            }
            else
            {
                url = url.Trim();

                bool containsSlash = url.Contains("/");
                bool containsDot = url.Contains(".");
                // Input with neither "/" nor "." is treated as a search term. For example,
                // "weather" is searched, while "example.com" goes through
                // PrefixWithHttpIfWithoutScheme.
                bool isSearch = !containsSlash && !containsDot;

                if (!isSearch)
                {
                    url = this.PrefixWithHttpIfWithoutScheme(url);
                }

                if (isSearch || !Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out requestedUri))
                {
                    // With no search provider configured, searches and unparseable input are
                    // dropped.
                    if (this.AppSettings.SearchProvider == SearchProvider.None)
                    {
                        return;
                    }

                    Log.Debug("BrowserViewModel: trying to create search URI.");
                    // The search is built from the original args.Url, not from the trimmed or
                    // prefixed text.
                    requestedUri = new Uri(this.CreateSearchUrl(args.Url).Uri.OriginalString, UriKind.RelativeOrAbsolute);
                }
            }

            if (!ShouldUseSameFavIcon(this.uri, requestedUri))
            {
                this.SetFavIcon(requestedUri);
            }
            
            // Uri and title are updated even when the proxy is not yet navigating, so a later
            // hook-up can pick up the requested page.
            this.Uri = requestedUri;

            this.SetTitleBeforePageLoad(requestedUri);

            //Should set these asap once navigation commences for current instance so new instances may be hooked.
            if (this.navigationCommenced)
            {
                this.UriAtVisible = requestedUri;
                Uri uriMobilized = this.ApplyMobilizerState(requestedUri);
                this.ProcessUriAndSendBrowserNavigateMessage(uriMobilized, false);
            }
            else
            {
                Log.Debug("visual tree not loaded or local or no connection.");
            }
        }

        #endregion


        #endregion

        #endregion

        #region Connection health detection

        Task IMessageSubscriber<NetworkAvailabilityChangedMessage>.ReceiveMessageAsync(NetworkAvailabilityChangedMessage message)
        {
            ExecuteSafely(() =>
            {
                this.ReceiveMessageCore(message);
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Retries navigation only when the connection comes back from None. The tab must also have
        /// started navigating, a Uri must be set, and the page must be unloaded or have failed. On
        /// limited-data connections, only the visible tab retries.
        /// </summary>
        private void ReceiveMessageCore(NetworkAvailabilityChangedMessage message)
        {
            NetworkConnectionType oldNetworkConnectionType = this.networkConnectionType;
            NetworkConnectionInfo connectionInfo = message.Payload;

            if (connectionInfo == null)
            {
                // A missing payload is treated as an error rather than read as "no connection".
                throw new Exception("NetworkAvailabilityChangedMessage.Payload should not be null.");
            }

            this.networkConnectionType = connectionInfo.NetworkConnectionType;

            if ((this.navigationCommenced) && (oldNetworkConnectionType == NetworkConnectionType.None))
            {
                if ((!connectionInfo.LimitData || this.Visible))
                {
                    if (this.uri != null)
                    {
                        if (!this.Loaded || this.lastFailedUri != null)
                        {
                            Uri uriMobilized = this.ApplyMobilizerState(this.uri);
                            this.ProcessUriAndSendBrowserNavigateMessage(uriMobilized, false);
                        }
                    }
                }
            }
        }

        private void UpdateNetworkStatus()
        {
        }

        #endregion

        #region FindOnPage

        internal void FindOnPage()
        {
            FindOnPageCore();
        }
        
        /// <summary>
        /// Asks for search text and hides the keyboard. Only a valid answer confirmed with OK is
        /// sent to the proxy. The match count arrives later through ProcessPageSearchResult.
        /// </summary>
        private async Task FindOnPageCore()
        {
            string searchText = null;

            try
            {
                var textQuestion = new TextQuestion()
                {
                    DefaultResponse = string.Empty,
                    Caption = AppResources.AppBar_MenuItem_FindOnPage,
                    InputScope = InputScopeNameValue.Search
                };

                var response = await DialogService.AskQuestionAsync<TextResponse>(textQuestion);

                Dependency.Resolve<IKeyboardService>().HideKeyboard(null);

                if (response == null || response.Response == null || !response.Response.HasValidAnswer || response.Response.OkCancelQuestionResult != OkCancelQuestionResult.OK)
                {
					return;
                }

                searchText = response.Response.Text;
                this.browserProxy?.FindOnPage(searchText);
            }
            catch (Exception e)
            {
                Log.Error("Error raised while searching for text " + searchText, e);
            }
        }

        /// <summary>
        /// Expects the page's reply with the match count as its first element. A missing or
        /// non-numeric count is logged and ignored.
        /// </summary>
        private void ProcessPageSearchResult(string[] argArray)
        {
            if (argArray == null || argArray.Length < 1)
            {
                Log.Warn("SearchPage notified with invalid array.");
                return;
            }

            int matchCount;
            if (!int.TryParse(argArray[0], out matchCount))
            {
                Log.Warn("Unable to ProcessPageSearchResult because match count could not be parsed.");
                return;
            }

            if (matchCount > 0)
            {
                string toastMessage = string.Format(AppResources.BrowserViewModel_FindOnPage_Toast_MatchesFound_Caption_Format01, matchCount);
                this.DialogService.ShowToastAsync(toastMessage);
            }
            else
            {
                this.DialogService.ShowToastAsync(AppResources.BrowserViewModel_FindOnPage_Toast_NoMatchesFound_Caption);
            }
        }
        #endregion

        #region Title and PageReady

        /// <summary>
        /// Takes the script-reported title only once readyState is "complete". The flag records
        /// that the title came from the page rather than a fallback. Forms are populated only when
        /// a page Uri is set.
        /// </summary>
        private Task ProcessPageReadyNotificationUnsafe(string readyState, string title)
        {
            if (readyState == "complete")
            {
                if (this.SetTitleIfNotNullOrWhiteSpace(title))
                {
                    this.gotTitleViaScriptNotification = true;
                }
            }

            if (this.uri == null)
            {
                return Task.CompletedTask;
            }

            return PopulateFormsAsync();
        }

        public string TitleWithFallback
        {
            get
            {
                return this.titleWithFallback;
            }
            private set
            {
                // Affiliation redirects are stripped before storing, and null is stored as null.
                string titleToSave = value == null ? null : UrlAffiliator.RemoveAffiliationRedirect(value);
                this.Set(ref this.titleWithFallback, titleToSave);
            }
        }

        
        /// <summary>
        /// Returns false and leaves both titles untouched for blank input. Any title containing
        /// "Google Custom Search" is shown as "Google".
        /// </summary>
        private bool SetTitleIfNotNullOrWhiteSpace(string title)
        {
            if (!string.IsNullOrWhiteSpace(title))
            {
                if (title.Contains("Google Custom Search"))
                {
                    title = "Google";
                }

                this.PageTitle = this.TitleWithFallback = title;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Reads only a title that is a direct child of html/head, unescapes &amp;gt; and &amp;lt;,
        /// and removes line breaks and tabs. When no title is found, it uses friendlyUrl or the
        /// fixed resource text instead.
        /// </summary>
        private void SetTitle(string htmlString)
        {
            string title = null;

            if (!string.IsNullOrWhiteSpace(htmlString))
            {
                HtmlDocument document = new HtmlDocument();
                document.LoadHtml(htmlString);

                var titleElement = document.DocumentNode.Element("html")?.Element("head")?.Element("title");
                if (titleElement != null && !String.IsNullOrWhiteSpace(titleElement.InnerText))
                {
                    title = titleElement.InnerText.Replace("&gt;", ">").Replace("&lt;", "<").Replace("\n", "").Replace("\t", "").Replace("\r", "").Trim();
                }
            }

            if (!string.IsNullOrEmpty(title))
            {
                this.SetTitleIfNotNullOrWhiteSpace(title);
            }
            else
            {
                string documentTitle = this.friendlyUrl ?? AppResources.BrowserViewModel_PageTitleIfHtmlHasNoTitleElement;
                this.SetTitleIfNotNullOrWhiteSpace(documentTitle);
            }
        }


        /// <summary>
        /// Shows the address as a provisional title until the page reports one. A 60-character URI
        /// shows its first 50 characters plus "...", which is 53 characters.
        /// </summary>
        private void SetTitleBeforePageLoad(Uri uri)
        {
            string uriString = uri?.ToString() ?? string.Empty;
            string title = uriString;
            if (title.Length > 50)
            {
                title = title.Substring(0, 50) + "...";
            }
            this.PageTitle = title;
            this.TitleWithFallback = title;
        }

        #endregion

        #region Private browsing


        public bool PrivateBrowsingEnabled
        {
            get
            {
                return this.AppSettings.PrivateBrowsingEnabled;
            }
        }

        /// <summary>
        /// Pushes the new setting to the proxy, then reloads at once if this tab is active.
        /// Otherwise the reload waits until the tab is activated.
        /// </summary>
        private void UponPrivateBrowsingChanged()
        {
            this.SetPrivateBrowsingState();
            this.OnPropertyChanged("PrivateBrowsingEnabled");

            if (this.Active)
            {
                this.Refresh(true);
            }
            else
            {
                this.ScheduleRefreshWhenActive();
            }
        }


        private void SetPrivateBrowsingState()
        {
            bool privateBrowsingEnabled = this.PrivateBrowsingEnabled;
            this.browserProxy?.SetPrivateBrowsing(privateBrowsingEnabled);
        }

        #endregion

        #region Refresh

        private string RemoveQueryStringByKey(string url, string key)
        {
            //prepare the return value
            var returnUrl = url;

            //prepare the key value
            var keyValue = key + "=";

            //find the nearest query string key
            var keyLocation = url.IndexOf("&" + keyValue, StringComparison.Ordinal);

            //if found
            if (keyLocation > -1)
            {
                //retrieve the rest of the query string
                string ext = null;

                //find where the query string ends
                var endQueryStringLocation = url.IndexOf('&', keyLocation + 1);

                //if has ending - find ending
                if (endQueryStringLocation > -1)
                {
                    // Keeps everything from the next "&" onward, so later pairs stay in place.
                    ext = url.Substring(endQueryStringLocation, url.Length - endQueryStringLocation);
                }

                //cut out the key and return it
                returnUrl = url.Substring(0, keyLocation) + ext;

                return returnUrl;
            }
			
			//if the key is at the beginning, find where the ending is
            keyLocation = url.IndexOf("?" + keyValue, StringComparison.Ordinal);
			
			//if found
            if (keyLocation > -1)
            {
                //prepare the new url
                string beginning = string.Empty;

                //find where the query string ends
				var endQueryStringLocation = url.IndexOf('&', keyLocation);

                //if has ending - find ending
				if (endQueryStringLocation != -1)
				{
                    //retrieve beginning
					beginning = "?" + url.Substring(endQueryStringLocation + 1);
				}

                //cut out the key and return it
                returnUrl = url.Substring(0, keyLocation) + beginning;
                return returnUrl;
            }

            //the url doesn't have search query - return the original
            return returnUrl;
        }

        /// <summary>
        /// Does nothing without a Uri. Dynamic pages and browser-scheme pages are navigated again
        /// rather than reloaded. Other pages are reloaded through the proxy with scroll restoration
        /// requested, passing scrollRecordPeriodMS to BeginSafeInvoke.
        /// </summary>
        private void Refresh(bool forceNavigation)
        {
            if (this.uri == null)
            {
                return;
            }

            if (PageLoadedFrom == LoadedFrom.Dynamic)
            {
                ProcessUriAndSendBrowserNavigateMessage(this.uri, false);
                return;
            }

            string uriLowered = uri.OriginalString.ToLowerInvariant();

            if (uriLowered.StartsWith(WellKnownUrls.BrowserScheme))
            {
                ProcessUriAndSendBrowserNavigateMessage(this.uri, false);
                return;
            }

            this.navigationMode = BrowserNavigationMode.Refresh;

            this.lastFailedUri = null;

            this.UpdateNetworkStatus();

            SafeExecutor.BeginSafeInvoke(() =>    
            {
                if (browserProxy == null)
                {
                    return;
                }

                this.setScrollPositionOnLoad = true;
                // The proxy is checked again inside the callback because it is read only when the
                // queued work runs.
                browserProxy.RefreshPage();
            }, scrollRecordPeriodMS);
        }

        public void ScheduleRefreshWhenActive()
        {
            this.refreshWhenActive = true;
        }

        /// <summary>
        /// Reports the pending refresh flag that ScheduleRefreshWhenActive and error pages set.
        /// </summary>
        public bool RefreshWhenLoaded
        {
            get
            {
                return this.refreshWhenActive;
            }
        }

        private void HandleRefreshCommandExecute(object obj)
        {
            this.Refresh(this.forceNavigateDuringRefresh);
        }

        #endregion

        /// <summary>
        /// These wrappers do nothing when no browser proxy is attached. The Task-returning ones
        /// then return null instead of a Task.
        /// </summary>
        public void InvokeScript(string scriptName, params string[] args)
        {
            this.browserProxy?.InvokeScriptAsync(scriptName, args);
        }

        public Task<object> InvokeScriptAsync(string script)
        {
            return this.browserProxy?.InvokeScriptEncodedAsync(script);
        }

        public Task<object> InvokeScriptEncodedAsync(string script)
        {
            return this.browserProxy?.InvokeScriptEncodedAsync(script);
        }

        public Task<object> InvokeUserScriptAsync(string script, string callerId)
        {
            return this.browserProxy?.InvokeUserScriptAsync(script, callerId);
        }
    }
}
