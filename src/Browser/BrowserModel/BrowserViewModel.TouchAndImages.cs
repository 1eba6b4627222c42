/*
 * Extends the browser view model with image saving, tab opening, gesture and touch tracking,
 * per-host image display preferences, navigation error rules, video hooks and restoring state from
 * XML. Image saving writes either a decoded data URI or downloaded bytes into the public Downloads
 * folder and registers the file with the Android download manager. Touch and manipulation handlers
 * share drag and touch fields: a manipulation start resets them, and completion clears the
 * dragging flag and turns release velocity into swipe events published through the messenger. The
 * image preference getter and setter share an override field that, once set, takes precedence over
 * host and global settings.
 */
namespace Lanrabex.Browser.BrowserModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Android.App;
    using Android.Graphics;
    using Android.Webkit;
    using Calcium;
    using Calcium.DialogModel;
    using Calcium.Messaging;
    using Calcium.Networking;
    using Calcium.ResourcesModel.Extensions;
    using Newtonsoft.Json;
    using Lanrabex.Browser.Services;
    using Lanrabex.Browser.Services.Permissions;
    using Lanrabex.Browser.UI;
    using Lanrabex.Data.FactoryModel;
    using Lanrabex.IO;
    using Lanrabex.Networking;
    using Uri = global::System.Uri;
    using UriKind = global::System.UriKind;

    public partial class BrowserViewModel : IMessageSubscriber<TabClosingMessage>,
                                            IMessageSubscriber<TabClosedMessage>,
                                            Calcium.IO.IXmlConvertible
    {
        /// <summary>
        /// Two paths: data URIs are decoded in place, and anything else is downloaded as bytes.
        /// Both require external storage permission, save to the public Downloads folder, register
        /// the file with the download manager and finish with a toast. A failed write shows a
        /// message dialog, but a failed download is only logged.
        /// </summary>
        private async Task SaveImageAsync(string imageAbsoluteUrl)
        {
            AssertArg.IsNotNullOrWhiteSpace(imageAbsoluteUrl, "imageAbsoluteUrl");

            // Without the permission the method returns silently; it shows no dialog and no toast.
            if (!await Dependency.Resolve<IPermissionsService>().IsExternalStoragePermissionGranted())
            {
                return;
            }

            // Inline images such as "data:image/png;base64,..." never touch the network; the
            // format is inferred from the URI prefix.
            if (imageAbsoluteUrl.StartsWith("data:image/"))
            {
                string saveFileName;
                try
                {
                    Bitmap bitmap = Base64ToBitmap(imageAbsoluteUrl);

                    // The match is case-insensitive and searches the whole string, so any URI
                    // containing "image/jpeg" is saved as JPEG and every other data URI is saved
                    // as PNG.
                    bool isJpg = imageAbsoluteUrl.ContainsIgnoreCase("image/jpeg");
                    var extension = isJpg ? ".jpg" : ".png";

                    // The name is built from UTC time with a 12-hour clock plus AM/PM, so only the
                    // whole-second timestamp tells names apart before the unique-name helper runs.
                    saveFileName = string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}{1}", DateTime.UtcNow, extension);

                    var localPath = FileNameGenerator.GenerateUniqueFileName(
                        System.IO.Path.Combine(new[]
                            {
                                global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, global::Android.OS.Environment.DirectoryDownloads, saveFileName
                            }));

                    var compressionFormat = isJpg ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png;
                    // CreateNew throws if the file already exists, and that throw lands in the
                    // catch below rather than overwriting a file.
                    using (var stream = new System.IO.FileStream(localPath, System.IO.FileMode.CreateNew))
                    {
                        // Quality 100 is passed for both formats; PNG is lossless, so the value
                        // matters only for JPEG.
                        await bitmap.CompressAsync(compressionFormat, 100, stream);
                    }

                    var extensionName = isJpg ? "jpg" : "png";
                    var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extensionName);

                    // The length reported to the download manager is the decoded bitmap's
                    // in-memory byte count, not the compressed file size.
                    long length = bitmap.ByteCount;
                    var downloadManager = (DownloadManager)Dependency.Resolve<global::Android.Content.Context>().GetSystemService("download");
                    // The final true asks the download manager to show a completion notification
                    // for the file.
                    downloadManager.AddCompletedDownload(saveFileName, AppResources.DownloadService_SavedFileDescription.Parse().ToString(), false, mimeType, localPath, length, true);
                }
                catch (Exception x)
                {
                    Log.Debug("Unable to write saved base64 image.", x);
                    DialogService.ShowMessageAsync(string.Format(AppResources.WebBrowser_ImageNotSavedMessage_Format1, x.Message), AppResources.WebBrowser_ImageNotSavedCaption);
                    return;
                }

                var message = string.Format(AppResources.DownloadService_DownloadComplete_Body_Format1, saveFileName);
                DialogService.ShowToastAsync(message);
                return;
            }

            var webClient = new WebClient();

            Uri imageUri;
            // The URL is checked before any toast, so an unparsable URL exits without any user
            // feedback.
            if (!Uri.TryCreate(imageAbsoluteUrl, UriKind.Absolute, out imageUri))
            {
                return;
            }

            DialogService.ShowToastAsync(
                new ToastParameters
                {
                    Caption = AppResources.BrowserViewModel_DownloadStarted_Caption,
                    VerticalOrientation = ToastVerticalOrientation.Top,
                });

            byte[] imageBytes;
            try
            {
                // Any network or HTTP error is logged and ends the method; the user has already
                // seen the "started" toast and gets nothing more.
                imageBytes = await webClient.DownloadDataTaskAsync(new Uri(imageAbsoluteUrl, UriKind.Absolute));
            }
            catch (Exception x)
            {
                Log.Debug("Unable to download image.", x);
                return;
            }

            string fileExtension;
            string saveFileNameString;

            try
            {
                // The file name comes from the URI path without the query, so a URL ending in
                // ".../photo.jpg?x=1" gives "photo.jpg".
                string filename = System.IO.Path.GetFileName(imageUri.LocalPath);
                string mimeType = GetMimeType(filename, out fileExtension);
                if (string.IsNullOrWhiteSpace(mimeType))
                {
                    mimeType = "image/*";
                    saveFileNameString = string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}.png", DateTime.UtcNow);
                }
                else
                {
                    saveFileNameString = filename;
                }

                string publicDownloadsPath = System.IO.Path.Combine(
                    global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath,
                    global::Android.OS.Environment.DirectoryDownloads);

                var localPath = FileNameGenerator.GenerateUniqueFileName(
                    System.IO.Path.Combine(
                        publicDownloadsPath,
                        saveFileNameString));

                // WriteAllBytes overwrites an existing file, so collisions depend on the
                // unique-name generation above.
                System.IO.File.WriteAllBytes(localPath, imageBytes);

                var downloadManager = (DownloadManager)Dependency.Resolve<global::Android.Content.Context>().GetSystemService("download");
                downloadManager.AddCompletedDownload(
                    saveFileNameString,
                    AppResources.DownloadService_SavedFileDescription.Parse().ToString(),
                    false,
                    mimeType,
                    localPath,
                    imageBytes.Length,
                    true);
            }
            catch (Exception x)
            {
                Log.Debug("Unable to write saved image.", x);
                DialogService.ShowMessageAsync(string.Format(AppResources.WebBrowser_ImageNotSavedMessage_Format1, x.Message), AppResources.WebBrowser_ImageNotSavedCaption);
                return;
            }

            var downloadCompleteMessage = string.Format(AppResources.DownloadService_DownloadComplete_Body_Format1, saveFileNameString);
            DialogService.ShowToastAsync(downloadCompleteMessage);
        }

        /// <summary>
        /// Strips everything up to and including the first comma. For "data:image/png;base64,AAAA"
        /// only "AAAA" is decoded, and input without a comma is decoded whole. Invalid Base64
        /// throws from the decode call, which SaveImageAsync catches.
        /// </summary>
        private Bitmap Base64ToBitmap(string base64String)
        {
            string imageDataBase64 = base64String;
            int indexOfStartOfImageData = base64String.IndexOf(",", StringComparison.Ordinal);
            if (indexOfStartOfImageData > -1)
            {
                imageDataBase64 = base64String.Substring(indexOfStartOfImageData + 1);
            }
            byte[] decodedBytes = global::Android.Util.Base64.Decode(imageDataBase64, global::Android.Util.Base64Flags.Default);
            return BitmapFactory.DecodeByteArray(decodedBytes, 0, decodedBytes.Length);
        }

        /// <summary>
        /// Resolves a MIME type through Android's MimeTypeMap from the URL's extension. A null
        /// extension yields a null MIME type, and the extension is returned through the out
        /// parameter even when no type matches.
        /// </summary>
        public static string GetMimeType(string url, out string extension)
        {
            string mimeType = null;

            extension = MimeTypeMap.GetFileExtensionFromUrl(url);

            if (extension != null)
            {
                mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
            }

            return mimeType;
        }

        /// <summary>
        /// Publishes a new-tab navigation request that leaves the current tab in front. It differs
        /// from OpenNewForegroundTab only in the third constructor argument.
        /// </summary>
        private void OpenNewBackgroundTab(string url)
        {
            // The context menu is closed before either check, so it disappears even when no tab is
            // opened.
            CloseContextMenu();
            // The tab limit is checked before the URL, so at the limit even an empty URL produces
            // the "maximum tabs" toast.
            if (!MainViewModel.CanOpenNewTab())
            {
                ShowTabLimitReachedToast();
                return;
            }
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            var navigateArgs = new NavigateCommandArgs(url, TabMode.New, false, NavigationOptions.SaveHistory, null, NavigateRequestOrigin.Internal);
            Messenger.PublishAsync(navigateArgs);
        }

        private void OpenNewForegroundTab(string url)
        {
            CloseContextMenu();
            if (!MainViewModel.CanOpenNewTab())
            {
                ShowTabLimitReachedToast();
                return;
            }
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }
            // Passing true here is what brings the new tab to the front; everything else matches
            // the background variant.
            var navigateArgs = new NavigateCommandArgs(url, TabMode.New, true, NavigationOptions.SaveHistory, null, NavigateRequestOrigin.Internal);
            Messenger.PublishAsync(navigateArgs);
        }

        /// <summary>
        /// Shows the tab-limit caption for 1.5 seconds.
        /// </summary>
        private async Task ShowTabLimitReachedToast()
        {
            await DialogService.ShowToastAsync(
                new ToastParameters
                {
                    Caption = AppResources.Toasts_MaximumTabsReached_Message,
                    MillisecondsUntilHidden = 1500,
                });
        }

        /// <summary>
        /// Nothing happens on the closing notice; all cleanup waits for the closed message below.
        /// </summary>
        Task IMessageSubscriber<TabClosingMessage>.ReceiveMessageAsync(TabClosingMessage message)
        {
            return Task.CompletedTask;
        }

        Task Calcium.Messaging.IMessageSubscriber<TabClosedMessage>.ReceiveMessageAsync(TabClosedMessage message)
        {
            // The closed message is broadcast to every subscriber, so each view model ignores
            // messages about other tabs.
            if (message.Payload != this)
            {
                return Task.CompletedTask;
            }

            // Teardown order: timer, text reading, browser proxy, messenger subscription, context
            // menu, then the extension hook. Each step after the timer goes to ExecuteSafely as
            // its own delegate.
            DisposeTimerSafely();
            ExecuteSafely(StopReading);
            ExecuteSafely(DetachBrowserProxy);
            // Unsubscribing here means this instance receives no further messages after its own
            // tab has closed.
            ExecuteSafely(() => Messenger.Unsubscribe(this));
            ExecuteSafely(() => ContextMenuItems.Clear());
            ExecuteSafely(
                () =>
                    {
                        this.browserExtension?.HandleBrowserClosed();
                    });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Starts a new drag. It records the scroll offset at the start, resets the gesture origin
        /// and both direction flags, and stamps the start time. The drag properties below stay
        /// false until other code raises a direction flag.
        /// </summary>
        public void HandleManipulationStarted(System.Drawing.Point manipulationOrigin)
        {
            lastDragScrollOffset = ScrollTopOffset;
            dragging = true;
            dragYGestureOrigin = 0;
            dragDownEventRaised = false;
            dragUpEventRaised = false;
            manipulationBeganTime = DateTime.UtcNow;
        }

        /// <summary>
        /// True only between a manipulation start and its completion, and only after a downward
        /// drag was flagged.
        /// </summary>
        public bool DraggingDown
        {
            get { return dragging && dragDownEventRaised; }
        }

        public bool DraggingUp
        {
            get { return dragging && dragUpEventRaised; }
        }

        /// <summary>
        /// Pages hosted as local apps keep the tab and app bars in place during manipulation.
        /// </summary>
        internal bool ManipulationAffectsTabAndAppBarVisibility
        {
            get
            {
                return !this.hostingLocalApp;
            }
        }

        /// <summary>
        /// Determines whether a JavaScript CustomEvent should be raised with a directional gesture.
        /// </summary>
        /// <returns>true if the gesture should be sent to the web page for consumption.</returns>
        internal bool HandleManipulationCompleted(double horizontalVelocity, double verticalVelocity)
        {
            // Clearing the flag first makes DraggingUp and DraggingDown report false from here on,
            // whatever the outcome below.
            dragging = false;

            // Calculate angle of velocity using Tan-1(y,x)
            double angle = Math.Round(this.GetAngle(horizontalVelocity, verticalVelocity));

            // The base threshold is 600 and is divided by the sensitivity setting. For example,
            // 0.5 gives 1200 and 1 gives 600. Anything below 0.01, including 0, is clamped so the
            // threshold is at most 60000. Values outside 0 to 1 leave the threshold at 600.
            double velocityThreshold = 600;
            var sensitivity = Lanrabex.Browser.AppSettings.Instance.SwipeGestureSensitivity;
            if (sensitivity >= 0 && sensitivity <= 1)
            {
                if (sensitivity < .01)
                {
                    sensitivity = .01;
                }

                velocityThreshold = 600 * (1 / sensitivity);
            }

            // GetAngle returns 0 or more, so this equals angle; it serves only in the east test,
            // which wraps around 0/360.
            double mod = Math.Abs(angle);
            // west
            if (Math.Abs(angle - 180) < 25)
            {
                // The completion event goes out for any motion in this sector; the swipe event
                // also needs enough speed along the matching axis.
                Messenger.PublishAsync(new BrowserManipulationCompletedEvent(this, SwipeDirection.Left));
                if (horizontalVelocity < -velocityThreshold)
                {
                    Messenger.PublishAsync(new BrowserSwipeEvent(this, SwipeDirection.Left));
                    return true;
                }
            }

            // east
            else if (360 - mod < 25 || mod < 25)
            {
                Messenger.PublishAsync(new BrowserManipulationCompletedEvent(this, SwipeDirection.Right));
                if (horizontalVelocity > velocityThreshold)
                {
                    Messenger.PublishAsync(new BrowserSwipeEvent(this, SwipeDirection.Right));
                    return true;
                }
            }

            // south
            else if (Math.Abs(angle - 90) < 25)
            {
                Messenger.PublishAsync(new BrowserManipulationCompletedEvent(this, SwipeDirection.Down));
                // Vertical swipes publish their events but fall through to false, so only
                // horizontal swipes report that the gesture should go to the page.
                if (verticalVelocity > velocityThreshold)
                {
                    Messenger.PublishAsync(new BrowserSwipeEvent(this, SwipeDirection.Down));
                }
            }

            // north
            else if (Math.Abs(angle - 270) < 25)
            {
                Messenger.PublishAsync(new BrowserManipulationCompletedEvent(this, SwipeDirection.Up));
                if (verticalVelocity < -velocityThreshold)
                {
                    Messenger.PublishAsync(new BrowserSwipeEvent(this, SwipeDirection.Up));
                }
            }
            return false;
        }

        /// <summary>
        /// Converts a velocity vector to degrees in [0, 360), where positive x is 0 and positive y
        /// is 90. Negative Atan2 results gain 2π, so (0, -1) gives 270 rather than -90.
        /// </summary>
        private double GetAngle(double x, double y)
        {
            var angle = Math.Atan2(y, x); //radians
            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }

            // convert to degrees
            return angle * 180 / Math.PI;
        }

        public bool Touching
        {
            get { return touching_UsePropertyForSetting; }
            // Set presumably raises change notification; the touch handlers read the backing field
            // directly to test state without going through it.
            private set { Set(ref touching_UsePropertyForSetting, value); }
        }

        /// <summary>
        /// A move may arrive without a prior start, so the first move of a touch records the start
        /// point. Each move shifts the current point into the previous one; on the first move the
        /// previous point is whatever the last touch left behind.
        /// </summary>
        internal void HandleUserTouchingMove(int rawX, int rawY, int viewX, int viewY)
        {
            if (!this.touching_UsePropertyForSetting)
            {
                this.beginTouchX = viewX;
                this.beginTouchY = viewY;
                Touching = true;
            }

            // update touch path
            this.previousTouchX = this.touchX;
            this.previousTouchY = this.touchY;
            this.touchX = viewX;
            this.touchY = viewY;
        }

        /// <summary>
        /// Float coordinates are truncated to int, so 12.9 becomes 12. A start during an existing
        /// touch does not reset the start point.
        /// </summary>
        public void HandleUserTouchStart(float rawX, float rawY, float viewX, float viewY)
        {
            if (!this.touching_UsePropertyForSetting)
            {
                // save X and Y the user started touching the screen
                this.beginTouchX = (int)viewX;
                this.beginTouchY = (int)viewY;
                Touching = true;
            }
        }

        public void HandleUserNotTouchingView()
        {
            // Scrolling is captured before being cleared so that OnScrollEnd fires only when a
            // scroll was actually in progress at release.
            var scrolling = Scrolling;
            Scrolling = false;
            Touching = false;

            if (scrolling)
            {
                OnScrollEnd(new ScrollEndEventArgs());
            }
        }

        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public void HandleHeaderDoubleTap(object sender, EventArgs e)
        {
            Messenger.PublishAsync(new BrowserTabHeaderDoubleTapEvent(this));
        }

        /// <summary>
        /// Precedence is the per-view-model override, then this host's stored preference, then the
        /// global setting. Relative URIs, used for local apps, skip the host lookup.
        /// </summary>
        public bool ShowImagesOnWebPages
        {
            get
            {
                if (this.showImagesOnWebPagesSettingOverride.HasValue)
                {
                    return this.showImagesOnWebPagesSettingOverride.Value;
                }

                if (uri != null)
                {
                    var urlPreferences = GetDomainPreferences(uri);
                    if (urlPreferences != null
                        && urlPreferences.ShowImages != null)
                    {
                        return urlPreferences.ShowImages.Value;
                    }
                }

                return AppSettings.ShowImagesOnWebPages;
            }

            private set
            {
                // Repeated sets with the same value neither notify nor touch the proxy; the first
                // set always applies, because the override starts without a value.
                if (!this.showImagesOnWebPagesSettingOverride.HasValue || this.showImagesOnWebPagesSettingOverride.Value != value)
                {
                    this.showImagesOnWebPagesSettingOverride = value;
                    this.OnPropertyChanged("ShowImagesOnWebPages");
                    this.browserProxy.ShowImages = value;
                }
            }
        }

        /// <summary>
        /// Persists the choice for the current host and also sets the per-view-model override, then
        /// reloads the page. For a relative URI only the override and reload happen, so the choice
        /// is not remembered for other tabs.
        /// </summary>
        internal void SetShowImagesOnWebPages(bool show)
        {
            if (this.uri != null && this.uri.IsAbsoluteUri)
            {
                var domainPreferencesKey = this.CreateDomainPreferenceKey(this.uri);
                var domainPreferences = this.AppSettings.DomainPreferences;
                UrlPreferences urlPreferences;
                if (!domainPreferences.TryGetValue(domainPreferencesKey, out urlPreferences))
                {
                    urlPreferences = new UrlPreferences { Url = domainPreferencesKey };
                    domainPreferences[domainPreferencesKey] = urlPreferences;
                }
                urlPreferences.ShowImages = show;
                // A new dictionary is assigned instead of leaving only the mutated one, so the
                // settings property receives a fresh instance containing the change.
                this.AppSettings.DomainPreferences = new Dictionary<string, UrlPreferences>(domainPreferences);
            }

            this.ShowImagesOnWebPages = show;
            Refresh(false);
        }

        /// <summary>
        /// Inverts the effective value, whichever source supplied it, and then lets the command
        /// refresh its state.
        /// </summary>
        private async void ToggleShowImagesOnWebPages(object arg)
        {
            var showImages = !ShowImagesOnWebPages;
            SetShowImagesOnWebPages(showImages);

            await Commands.ToggleShowImagesOnWebPagesCommand.RefreshAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null for relative URIs and for hosts without a stored entry.
        /// </summary>
        private UrlPreferences GetDomainPreferences(Uri uri)
        {
            UrlPreferences urlPreferences;
            if (!uri.IsAbsoluteUri)
            {
                return null;
            }
            var url = this.CreateDomainPreferenceKey(uri);
            if (this.AppSettings.DomainPreferences.TryGetValue(url, out urlPreferences))
            {
                return urlPreferences;
            }
            return null;
        }

        /// <summary>
        /// The key is the bare host, so every path and port on one host shares a preference.
        /// </summary>
        private string CreateDomainPreferenceKey(Uri absoluteUri)
        {
            var key = absoluteUri.Host;
            if (key.EndsWith("/"))
            {
                key = key.Substring(0, key.Length - 1);
            }
            return key;
        }

        /// <summary>
        /// Builds host, port and path, dropping one trailing slash. For example, host h, port 80
        /// and path "/a/b/" give "h:80/a/b".
        /// </summary>
        private string CreateUrlPreferenceKey(Uri uri)
        {
            var url = string.Format("{0}:{1}{2}", uri.Host, uri.Port, uri.LocalPath);
            if (url.EndsWith("/"))
            {
                url = url.Substring(0, url.Length - 1);
            }
            return url;
        }

        /// <summary>
        /// Uses the second argument as URL-encoded video details and, for details containing
        /// "youku.com/", attaches a click handler to the page's "player" element. The handler
        /// reports 'PlayVideo' back through notifyHsv12.
        /// </summary>
        private void ProcessVideoPlayList(string[] argArray)
        {
            // Fewer than two arguments are ignored, since only index 1 is read.
            if (argArray == null || argArray.Length < 2)
            {
                return;
            }

            string videoDetails = WebUtilityExtended.UrlDecode(argArray[1]);

            if (this.browserProxy != null && videoDetails.Contains("youku.com/"))
            {
                ExecuteSafely(
                    () =>
                    {
                        // JsonConvert.ToString quotes and escapes the details, so they appear in
                        // the script as one JavaScript string literal.
                        this.browserProxy.InvokeScriptAsync("eval",
                            "var d = document.getElementById('player');\r\n"
                            + "if (d)\r\n"
                            + "{\r\n"
                            + "\td.addEventListener('click', function (ev) { notifyHsv12('PlayVideo', " + JsonConvert.ToString(videoDetails) + "); }, false);\r\n"
                            + "}\r\n"
                            + "else\r\n"
                            + "{\r\n"
                            + "\tDebug_HSV12('unable to get player div');\r\n"
                            + "}");
                    });
            }
        }

        /// <summary>
        /// Expects the first argument to decode to a string of "|"-separated parts, whose second
        /// part must be an absolute URI that is then launched. For example, "x|uri" splits into
        /// ["x", "uri"]; a string without a "|" stops at the length check.
        /// </summary>
        private void ProcessPlayVideoRequest(string[] args)
        {
            if (args == null || args.Length < 1)
            {
                return;
            }

            var viewDetails = WebUtilityExtended.UrlDecode(args[0]).Split(new[] { "|" }, StringSplitOptions.None);

            if (viewDetails.Length < 2)
            {
                return;
            }

            Uri videoUri;
            if (!Uri.TryCreate(viewDetails[1], UriKind.Absolute, out videoUri))
            {
                return;
            }

            ExecuteSafely(
                () =>
                {
                    global::Windows.System.Launcher.LaunchUriAsync(videoUri);
                });
        }

        /// <summary>
        /// Gets the collection of clients that can handle view requests for this view model.
        /// </summary>
        internal ViewHandlersInternal ViewHandlers { get; }

        /// <summary>
        /// When set, overrides the navigation error action defined in the settings.
        /// </summary>
        internal NavigationErrorAction? NavigationErrorActionOverride { get; set; }

        /// <summary>
        /// Keys are lowercased URLs without their query string, as built by
        /// SetNavigationErrorAction.
        /// </summary>
        internal Dictionary<string, NavigationErrorAction> NavigationErrorActions { get; }

        /// <summary>
        /// Stores or, when the action is null, removes the rule for a URL, keyed case-insensitively
        /// without the query. A URL the helper cannot parse throws ArgumentException.
        /// </summary>
        internal void SetNavigationErrorAction(string url, NavigationErrorAction? errorAction)
        {
            AssertArg.IsNotNull(url, "url");
            string uriWithoutQuery;
            if (UriTool.TryCreateUrlWithoutQuery(url, out uriWithoutQuery))
            {
                var key = uriWithoutQuery.ToLowerInvariant();
                if (errorAction == null)
                {
                    if (this.NavigationErrorActions.ContainsKey(key))
                    {
                        this.NavigationErrorActions.Remove(key);
                    }
                }
                else
                {
                    this.NavigationErrorActions[key] = errorAction.Value;
                }
            }
            else
            {
                throw new ArgumentException("Invalid URL " + url);
            }
        }

        /// <summary>
        /// A rule stored for the exact URL wins. Without one, the view model override decides, and
        /// only when no override is set does the enterprise setting apply.
        /// </summary>
        internal bool ShouldPreventNavigationTo404(string url)
        {
            string uriWithoutQuery;
            NavigationErrorAction navigationErrorAction;
            if (UriTool.TryCreateUrlWithoutQuery(url, out uriWithoutQuery)
                && this.NavigationErrorActions.TryGetValue(uriWithoutQuery.ToLowerInvariant(), out navigationErrorAction))
            {
                return navigationErrorAction == NavigationErrorAction.PreventNavigation;
            }
            else
            {
                bool overrideAction = NavigationErrorActionOverride != null;
                if (overrideAction && NavigationErrorActionOverride.Value == NavigationErrorAction.PreventNavigation
                    || !overrideAction && Lanrabex.Browser.AppSettings.Instance.EnterpriseSettings.NavigationErrorAction == NavigationErrorAction.PreventNavigation)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Restores state written as a BrowserViewModel child element with Version, Uri,
        /// ViewModelId and PageTitle. Because the method is async void, the caller resumes at the
        /// await below, before the extension has been assigned.
        /// </summary>
        public async void FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, "element");
            var root = element.Element("BrowserViewModel");
            if (root == null)
            {
                throw new ArgumentException("Does not contain BrowserViewModel element.");
            }

            // The explicit int conversion throws if Version is absent.
            var version = (int)root.Element("Version");

            var uriElement = root.Element("Uri");

            if (uriElement == null || string.IsNullOrWhiteSpace(uriElement.Value))
            {
                throw new ArgumentException("Does not contain Uri element.");
            }

            var urlString = uriElement.Value;
            // A local-app URL is split at its last slash into a directory stored in Base and a
            // relative file URI. For example, "apps/demo/index.html" gives Base "apps/demo/" and
            // URI "index.html". A path without any slash throws.
            if (urlString.StartsWith(WellKnownUrls.IsolatedStorageScheme, StringComparison.InvariantCultureIgnoreCase))
            {
                urlString = urlString.Substring(WellKnownUrls.IsolatedStorageScheme.Length);
                var lastSlash = urlString.LastIndexOf('/');
                if (lastSlash < 0)
                {
                    throw new Exception("BrowserViewModel.FromXElement. Invalid path to local app: " + urlString);
                }
                var fileDirectory = urlString.Substring(0, lastSlash + 1);
                urlString = urlString.Substring(fileDirectory.Length);
                this.uri = new Uri(urlString, UriKind.Relative);
                this.Base = fileDirectory;
                this.renderingMode = RenderingMode.LocalStorage;
                // Ads stay on only when the base setting allows them and the file name contains
                // that exact identifier.
                this.ShowAdsInHtmlApps = base.ShowAdsInHtmlApps
                    && urlString.ToLowerInvariant().Contains("5e06f168ffc14ebebb087fed8734668b");
            }
            else
            {
                // Non-local URLs must be absolute; the Uri constructor throws otherwise.
                this.uri = new Uri(uriElement.Value, UriKind.Absolute);
            }

            // The explicit Guid conversion throws if ViewModelId is missing or malformed.
            this.viewModelId = (Guid)root.Element("ViewModelId");

            var pageTitle = root.Element("PageTitle").Value;
            this.PageTitle = pageTitle;
            this.TitleWithFallback = pageTitle;

            this.SetFavIcon(this.uri);

            // Version 1 data has no extensions, so they are read only from version 2 on.
            if (version > 1)
            {
                // Added in version 2
                var extensionsElement = root.Element("Extensions");
                if (extensionsElement != null)
                {
                    try
                    {
                        // Only the first child of Extensions is considered; any others are
                        // ignored.
                        var ext = extensionsElement.Elements().FirstOrDefault();
                        if (ext != null)
                        {
                            // ResolverType names the type to resolve through Dependency, and that
                            // type's instance rebuilds the extension from the same element.
                            var resolverElement = ext.Element("ResolverType");
                            if (resolverElement == null)
                            {
                                Log.Warn("Unable to locate resolver with name");
                                if (Debugger.IsAttached)
                                {
                                    // Breaks only when a debugger is attached; otherwise the
                                    // warning is the only trace.
                                    Debugger.Break();
                                }
                            }
                            else
                            {
                                var resolverName = resolverElement.Value;
                                if (string.IsNullOrWhiteSpace(resolverName))
                                {
                                    Log.Warn("Resolver name is null or whitespace");
                                    if (Debugger.IsAttached)
                                    {
                                        Debugger.Break();
                                    }
                                }
                                else
                                {
                                    var resolverType = Type.GetType(resolverName, false);
                                    if (resolverType == null)
                                    {
                                        Log.Warn("Unable to get type from resolver type in XML: " + resolverName);
                                        if (Debugger.IsAttached)
                                        {
                                            Debugger.Break();
                                        }
                                    }
                                    var resolver = (IResolver)Dependency.ResolveWithType(resolverType);
                                    if (resolver == null)
                                    {
                                        Log.Warn("Resolver was not found. Name: " + resolverName);
                                        if (Debugger.IsAttached)
                                        {
                                            Debugger.Break();
                                        }
                                    }
                                    else
                                    {
                                        // Errors from resolving the extension are caught below and
                                        // logged as warnings, so the rest of the restored state
                                        // stays in place.
                                        this.BrowserExtension = (BrowserExtensionBase)await resolver.ResolveObjectAsync(ext);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        Log.Warn("Error raised while resolving Browser Extension.", x);
                    }
                }
            }
        }
    }
}
