/*
 * Wraps an Android WebViewEx and its client objects behind IBrowserProxy, turning browser requests
 * into WebView calls and WebSettings changes. Forward history is counted here in forwardStackSize:
 * GoBack adds one, GoForward removes one, and CanGoForward reads only this count. The script
 * methods run on the UI thread, either inline, through SafeExecutor, or through the
 * synchronization context. On API 19 and above they use EvaluateJavascript; below that they load
 * "javascript:" URLs. Results come back through callbacks or TaskCompletionSource tasks. Download
 * events from the view are turned into RemoteFile objects and raised again as DownloadRequest.
 * Detach unhooks everything and clears the references; members without null checks need the view
 * attached.
 */
using Android.Graphics;
using Android.Webkit;
using Calcium;
using Calcium.Concurrency;
using Calcium.ComponentModel;
using Calcium.Logging;
using Java.Lang;
using Newtonsoft.Json;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Windows;
using Lanrabex.ComponentModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using View = Android.Views.View;

namespace Lanrabex.Browser.BrowserModel
{
    public class WebViewProxy
        : ObservableBase, IBrowserProxy
    {
        /// <summary>
        /// Number of pages reachable by going forward. It is floored at zero by
        /// DecrementForwardStackSize and reset by Detach.
        /// </summary>
        private int forwardStackSize;
        /// <summary>
        /// Prefix for the pre-API-19 fallback, where a script runs by loading it as a URL.
        /// </summary>
        const string javaScriptPrefix = "javascript:";
        private WebViewEx webView;
        /// <summary>
        /// Captured before any change so that the UserAgent setter can restore it when assigned
        /// null.
        /// </summary>
        private string defaultUserAgent;
        private WebViewClientEx webViewClient;
        private WebChromeClientEx webChromeClient;
        private UrlSourceInternal urlSource;
        private readonly DownloadUtility downloadUtility = new DownloadUtility();
        private bool privateBrowsingEnabled;
        /// <summary>
        /// Starts true and is never assigned elsewhere in this class, so CanGoBack and CanGoForward
        /// depend only on the WebView and the counter.
        /// </summary>
        private bool loaded = true;

        /// <summary>
        /// Reads webView.Settings here and in the two zoom setters, so webView must be non-null.
        /// Pinch zoom is turned on, but the on-screen zoom buttons are hidden.
        /// </summary>
        internal WebViewProxy(WebViewEx webView, WebViewClientEx webViewClient, WebChromeClientEx webChromeClient)
            : base(true)
        {
            this.WebView = webView;
            this.webViewClient = webViewClient;
            this.webChromeClient = webChromeClient;

            webView.Download += this.HandleDownload;
            this.defaultUserAgent = webView.Settings.UserAgentString;

            this.PinchZoomEnabled = true;
            this.DisplayZoomControls = false;
        }

        /// <summary>
        /// Unhooks the download handler and removes both clients from the view before detaching the
        /// client objects themselves. Only then are the references dropped. Afterwards Stop,
        /// FindOnPage and the other null-conditional members do nothing, while GoBack, CanGoBack
        /// and SetPrivateBrowsing dereference the null view.
        /// </summary>
        public void Detach()
        {
            this.webView.Download -= this.HandleDownload;
            this.webView.SetWebChromeClient(null);
            this.webView.SetWebViewClient(null);
            this.webViewClient.Detach();
            this.webChromeClient.Detach();

            this.webView = null;
            this.webViewClient = null;
            this.webChromeClient = null;
            this.forwardStackSize = 0;
        }

        public WebViewEx WebView
        {
            get { return webView; }
            set { this.webView = value; }
        }

        public WebViewClientEx WebViewClient
        {
            get { return webViewClient; }
            set { this.webViewClient = value; }
        }

        #region Private Browsing

        /// <summary>
        /// Reads the view's own flag rather than the privateBrowsingEnabled field that
        /// SetPrivateBrowsing updates. Assigning a value has no effect.
        /// </summary>
        public bool PrivateBrowsingEnabled
        {
            get { return webView.IsPrivateBrowsingEnabled; }
            set { }
        }

        #endregion

        #region Downloads

        /// <summary>
        /// Works in two separate SafeExecutor steps. First a RemoteFile is built from the event's
        /// URL, user agent, disposition, length and MIME type. An ArgumentException for "url" is
        /// swallowed and leaves remoteFile null, while any other exception is rethrown into the
        /// executor. The event is raised only if a file was produced.
        /// </summary>
        private void HandleDownload(object sender, DownloadEventArgs e)
        {
            RemoteFile remoteFile = null;
            SafeExecutor.ExecuteSafely(() =>
                {
                    try
                    {
                        remoteFile = this.downloadUtility.ConstructRemoteFile(
                            e.Url, e.UserAgent, e.ContentDisposition, e.ContentLength, e.Mimetype);
                    }
                    catch (ArgumentException ex)
                    {
                        if (ex.ParamName == "url")
                        {
                            // Result was from entering internet keyword. This
                            // is being handled higher in the stack, so we can
                            // simply ignore here.
                            return;
                        }

                        throw;
                    }
                });

            // Null when construction was skipped for the "url" case or failed in the first
            // executor call.
            if (remoteFile == null)
                return;

            SafeExecutor.ExecuteSafely(() => this.OnDownloadRequest(new DownloadRequestEventArgs(remoteFile)));
        }

        public event EventHandler<DownloadRequestEventArgs> DownloadRequest;

        protected virtual void OnDownloadRequest(DownloadRequestEventArgs e)
        {
            // Copying to a local first means a handler that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            var temp = this.DownloadRequest;
            if (temp != null)
                temp(this, e);
        }

        #endregion

        #region Navigation Methods

        /// <summary>
        /// Uses native forward history when the WebView has it; otherwise it falls back to
        /// script-driven history.go(1). The counter is decremented on both paths, and the fallback
        /// logs rather than propagates any exception.
        /// </summary>
        public void GoForward()
        {
            this.AssertBrowserLoaded();

            if (this.webView.CanGoForward())
            {
                this.webView.GoForward();
                this.DecrementForwardStackSize();
            }
            else
            {
                try
                {
                    this.webView.LoadUrl("javascript:history.go(1);");
                    this.DecrementForwardStackSize();
                }
                catch (System.Exception e)
                {
                    Dependency.Resolve<ILog>().Debug("Unable to navigate forward.", e);
                }
            }
        }

        /// <summary>
        /// Never goes below zero: a count of 2 becomes 1, and a count of 0 stays 0.
        /// </summary>
        private void DecrementForwardStackSize()
        {
            if (this.forwardStackSize < 1)
            {
                this.forwardStackSize = 0;
                return;
            }

            this.forwardStackSize--;
        }

        /// <summary>
        /// Counts a step only when the WebView can actually go back. For example, two GoBack calls
        /// followed by one GoForward leave forwardStackSize at 1, so CanGoForward is still true.
        /// </summary>
        public void GoBack()
        {
            this.AssertBrowserLoaded();

            if (this.webView.CanGoBack())
            {
                this.forwardStackSize++;
                this.webView.GoBack();
            }
        }

        public bool CanGoBack
        {
            get { return this.loaded && this.webView.CanGoBack(); }
        }

        public bool CanGoForward
        {
            // Relies on the local counter instead of WebView.CanGoForward, so it also covers
            // forward steps taken through the history.go(1) fallback.
            get { return this.loaded && this.forwardStackSize > 0; }
        }

        public void Stop()
        {
            this.webView?.StopLoading();
        }

        #endregion

        #region Page Source

        public void RetrievePageSource()
        {
            // With one string argument this binds to the InvokeScriptAsync(string) overload, not
            // the params one. The text therefore runs unchanged through InvokeScript, with no "()"
            // appended. The returned task is not awaited.
            this.InvokeScriptAsync(BrowserViewModel.JavaScriptInterfaceName
                                   + ".ProcessSource(window.location.href, " 
                                   + "document.getElementsByTagName('html')[0].innerHTML);");
        }

        public UrlSourceInternal UrlSource
        {
            get { return this.urlSource; }

            // Assigns through ObservableBase.Set so that observers of this object can be notified
            // of the new value.
            set { this.Set(ref this.urlSource, value); }
        }

        #endregion

        #region Display

        public bool ShowImages
        {
            get { return this.webView.Settings.LoadsImagesAutomatically; }
            set { this.webView.Settings.LoadsImagesAutomatically = value; }
        }

        public bool PinchZoomEnabled
        {
            get { return this.webView.Settings.BuiltInZoomControls; }
            set { this.webView.Settings.BuiltInZoomControls = value; }
        }

        public bool DisplayZoomControls
        {
            get { return this.webView.Settings.DisplayZoomControls; }
            set { this.webView.Settings.DisplayZoomControls = value; }
        }

        public void FindOnPage(string searchText)
        {
            this.webView?.FindAllAsync(searchText);
        }

        #endregion

        #region Receive Source

        public void ReceiveSource(string url, string source)
        {
            // Packs the URL and its HTML into a new UrlSourceInternal and publishes it through the
            // UrlSource property.
            this.UrlSource = new UrlSourceInternal(url, source);
        }

        #endregion

        #region Thumbnail Image

        /// <summary>
        /// Measures with an unspecified spec in both dimensions so the view reports its full
        /// content size. It then lays the view out at that size, draws it into an ARGB_8888 bitmap,
        /// and scales the result to a square.
        /// </summary>
        public Bitmap CreatePageThumbnail(double width)
        {
            this.AssertBrowserLoaded();

            // Measure the WebView to get the width and height
            int widthMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified);
            this.webView.Measure(widthMeasureSpec, widthMeasureSpec);

            // Layout the WebView
            this.webView.Layout(0, 0, this.webView.MeasuredWidth, this.webView.MeasuredHeight);
            this.webView.DrawingCacheEnabled = true;

            // Enable the Drawing Cache
            this.webView.BuildDrawingCache();

            // Create Bitmap the size of the WebView
            Bitmap captureBitmap = Android.Graphics.Bitmap.CreateBitmap(
                this.webView.MeasuredWidth, this.webView.MeasuredHeight, Bitmap.Config.Argb8888);

            // Create canvas from the bitmap
            var canvas = new Canvas(captureBitmap);
            Paint paint = new Paint();
            int iHeight = captureBitmap.Height;
            canvas.DrawBitmap(captureBitmap, 0, iHeight, paint);
            this.webView.Draw(canvas);

            // The width is truncated by the cast: 200.7 becomes a 200 by 200 thumbnail, whatever
            // the page's aspect ratio.
            return this.CreateThumbnailImage(captureBitmap, (int)width);
        }

        private Bitmap CreateThumbnailImage(Bitmap bi, int width)
        {
            // Height is set equal to width, so the aspect ratio is not kept. Passing false turns
            // off bilinear filtering while scaling.
            return Bitmap.CreateScaledBitmap(bi, width, width, false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Has an empty body, so every call to it returns at once without checking anything.
        /// </summary>
        private void AssertBrowserLoaded()
        {
        }

        #endregion

        #region IBrowserProxy Implementation

        #region Public Methods

        /// <summary>
        /// The task completes when CookieManager invokes the ValueCallback wrapper with its result.
        /// A synchronous exception from RemoveAllCookies faults the task instead.
        /// </summary>
        public Task<object> ClearCookiesAsync()
        {
            var source = new TaskCompletionSource<object>();

            Action<object> removeCookieAction = o => source.TrySetResult(o);

            try
            {
                CookieManager.Instance.RemoveAllCookies(new ValueCallback(removeCookieAction));
            }
            catch (System.Exception e)
            {
                source.SetException(e);
            }

            return source.Task;
        }

        /// <summary>
        /// Passing true also removes cached files on disk. The task is already complete when
        /// returned, and nothing happens when the view is detached.
        /// </summary>
        public Task ClearInternetCacheAsync()
        {
            this.webView?.ClearCache(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a call expression from the name and arguments, which are inserted verbatim.
        /// String arguments must therefore already be quoted JavaScript literals: name "f" with
        /// args {"1", "'x'"} gives "f(1,'x')", and null or empty args give "f()".
        /// </summary>
        public async Task<object> InvokeScriptAsync(string scriptName, params string[] args)
        {
            TaskCompletionSource<object> source = new TaskCompletionSource<object>();
            Action<object> completeAction = o => source.TrySetResult(o);

            await SafeExecutor.InvokeIfRequiredAsync(async () =>
            {
                try
                {
                    string call;

                    if (args != null && args.Any())
                    {
                        Java.Lang.StringBuilder sb = new Java.Lang.StringBuilder();
                        sb.Append(scriptName);
                        sb.Append("(");
                        for (int i = 0, len = args.Length; i < len; i++)
                        {
                            sb.Append(args[i]);
                            if (i < len - 1)
                            {
                                sb.Append(",");
                            }
                        }

                        sb.Append(")");
                        call = sb.ToString();
                    }
                    else
                    {
                        call = scriptName + "()";
                    }

                    // EvaluateJavascript exists only from API 19. Older versions fall back to a
                    // javascript: URL, which returns nothing, so the result is set to null.
                    if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
                    {
                        this.webView.EvaluateJavascript(call, new ValueCallback(completeAction));
                    }
                    else
                    {
                        this.webView.LoadUrl(javaScriptPrefix + call);
                        source.TrySetResult(null);
                    }
                }
                catch (System.Exception e)
                {
                    source.SetException(e);
                }
            });

            // Awaits the completion source rather than just the marshalled action, because
            // EvaluateJavascript delivers its value later through the callback.
            return await source.Task;
        }

        /// <summary>
        /// Sends the script UTF-8 and base64 encoded to the page function
        /// hsv12Private.InvokeJavaScriptInBase64. When called off the UI thread, the work is posted
        /// with BeginSafeInvoke and the method returns before receiveResult runs. On the UI thread
        /// both steps run inline.
        /// </summary>
        public void InvokeScriptEncoded(string script, Action<object> receiveResult)
        {
            ISynchronizationContext syncContext = Dependency.Resolve<ISynchronizationContext>();
            if (syncContext.InvokeRequired)
            {
                SafeExecutor.BeginSafeInvoke(() =>
                {
                    // Script might contain special characters,
                    // so base64 encode it before sending.
                    string encodedScript =
                        System.Convert.ToBase64String(Encoding.UTF8.GetBytes(script));
                    string methodCall =
                        "hsv12Private.InvokeJavaScriptInBase64(\"" + encodedScript + "\");";

                    if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
                    {
                        this.webView.EvaluateJavascript(
                            methodCall,
                            new ValueCallback(obj =>
                            {
                                receiveResult?.Invoke(obj);
                            }));
                    }
                    else
                    {
                        this.webView.LoadUrl(javaScriptPrefix + methodCall);
                        // Below API 19 no value can be read back, so the callback receives null
                        // right after the URL load.
                        receiveResult?.Invoke(null);
                    }
                });

                return;
            }

            // Script might contain special characters,
            // so base64 encode it before sending.
            string encodedScript1 =
                System.Convert.ToBase64String(Encoding.UTF8.GetBytes(script));
            string methodCall1 =
                "hsv12Private.InvokeJavaScriptInBase64(\"" + encodedScript1 + "\");";

            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
            {
                this.webView.EvaluateJavascript(
                    methodCall1,
                    new ValueCallback(obj =>
                    {
                        receiveResult?.Invoke(obj);
                    }));
            }
            else
            {
                this.webView.LoadUrl(javaScriptPrefix + methodCall1);
                receiveResult?.Invoke(null);
            }
        }

        /// <summary>
        /// Turns the callback into a task. Only exceptions thrown before InvokeScriptEncoded
        /// returns reach the catch; on the posted path, exceptions inside the queued action are not
        /// routed to this task.
        /// </summary>
        public Task<object> InvokeScriptEncodedAsync(string script)
        {
            var source = new TaskCompletionSource<object>();

            try
            {
                InvokeScriptEncoded(script, result => source.TrySetResult(result));
            }
            catch (System.Exception e)
            {
                source.SetException(e);
            }

            return source.Task;
        }

        /// <summary>
        /// Always posts to the UI thread, whatever the calling thread. The script is base64
        /// encoded, but callerId is placed verbatim between double quotes. Exceptions inside the
        /// posted action fault the returned task.
        /// </summary>
        public Task<object> InvokeUserScriptAsync(string script, string callerId)
        {
            TaskCompletionSource<object> source = new TaskCompletionSource<object>();

            SafeExecutor.BeginSafeInvoke(() =>
                {
                    try
                    {
                        // Script might contain special characters,
                        // so base64 encode it before sending.
                        string encodedScript =
                            Convert.ToBase64String(Encoding.UTF8.GetBytes(script));
                        string methodCall =
                            "hsv12Private.InvokeUserJavaScriptInBase64(\"" + encodedScript + "\", \"" + callerId + "\");";

                        if ((int) global::Android.OS.Build.VERSION.SdkInt >= 19)
                        {
                            this.webView.EvaluateJavascript(
                                methodCall,
                                new ValueCallback(o => source.TrySetResult(o)));
                        }
                        else
                        {
                            this.webView.LoadUrl($"{javaScriptPrefix}{methodCall}");
                            source.TrySetResult(null);
                        }
                    }
                    catch (System.Exception e)
                    {
                        source.SetException(e);
                    }
                });

            return source.Task;
        }

        /// <summary>
        /// On API 19 and above the raw script is evaluated directly. Below that, it is base64
        /// encoded and injected as a new script element in the page head, decoded by window.atob,
        /// and receiveResult gets null. The thread handling matches InvokeScriptEncoded: posted
        /// when off the UI thread, inline otherwise.
        /// </summary>
        public void InvokeScript(string javaScript, Action<object> receiveResult = null)
        {
            TaskCompletionSource<object> source = new TaskCompletionSource<object>();

            ISynchronizationContext syncContext = Dependency.Resolve<ISynchronizationContext>();
            if (syncContext.InvokeRequired)
            {
                SafeExecutor.BeginSafeInvoke(() =>
                {
                    if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
                    {                   
                        this.webView.EvaluateJavascript(javaScript,
                            new ValueCallback(obj => receiveResult?.Invoke(obj)));
                    }
                    else
                    {
                        // Script might contain special characters,
                        // so base64 encode it before sending.
                        string encodedScript =
                            System.Convert.ToBase64String(Encoding.UTF8.GetBytes(javaScript));

                        this.webView.LoadUrl("javascript:(function() {" +
                                             "var parent = document.getElementsByTagName('head').item(0);" +
                                             "var script = document.createElement('script');" +
                                             "script.type = 'text/javascript';" +
                                             "script.innerHTML = window.atob('" + encodedScript + "');" +
                                             "parent.appendChild(script)})()");

                        receiveResult?.Invoke(null);
                    }
                });

                return;
            }

            if ((int) global::Android.OS.Build.VERSION.SdkInt >= 19)
            {
                this.webView.EvaluateJavascript(javaScript,
                    new ValueCallback(obj => receiveResult?.Invoke(obj)));
            }
            else
            {
                // Script might contain special characters,
                // so base64 encode it before sending.
                string encodedScript =
                    System.Convert.ToBase64String(Encoding.UTF8.GetBytes(javaScript));

                this.webView.LoadUrl("javascript:(function() {" +
                                     "var parent = document.getElementsByTagName('head').item(0);" +
                                     "var script = document.createElement('script');" +
                                     "script.type = 'text/javascript';" +
                                     "script.innerHTML = window.atob('" + encodedScript + "');" +
                                     "parent.appendChild(script)})()");
                
                receiveResult?.Invoke(null);
            }
        }

        public Task<object> InvokeScriptAsync(string javaScript)
        {
            var source = new TaskCompletionSource<object>();

            try
            {
                // The callback's value completes the task: the EvaluateJavascript result on API 19
                // and above, or null on older versions.
                this.InvokeScript(javaScript, dd => source.SetResult(dd));
            }
            catch (System.Exception e)
            {
                source.SetException(e);
            }

            return source.Task;
        }

        public void NavigateToString(string html)
        {
            // Passes null for both the base URL and the history URL, and loads the string as UTF-8
            // text/html.
            this.webView?.LoadDataWithBaseURL(null, html, "text/html", "utf-8", null);
        }

        /// <summary>
        /// A null uri is rejected. OriginalString keeps the URI text as given. Without post data,
        /// the request goes through the client's LoadUrl with the extra headers. With post data it
        /// uses PostUrl, which takes no headers, so additionalHeaders is not used.
        /// </summary>
        public void Navigate(Uri uri, byte[] postData, IDictionary<string, string> additionalHeaders)
        {
            AssertArg.IsNotNull(uri, nameof(uri));
            var urlstr = uri.OriginalString;
            if (postData == null)
            {
                if (this.webView != null)
                {
                    this.webViewClient?.LoadUrl(this.webView, uri.OriginalString, true, additionalHeaders);
                }
            }
            else
            {
                this.webView?.PostUrl(urlstr, postData);
            }
        }

        public string GetCookieCrumbs()
        {
            if (this.webView == null)
                return null;

            // Returns the cookie string CookieManager holds for the page's current URL.
            string cookies = CookieManager.Instance.GetCookie(this.webView.Url);
            return cookies;
        }

        public Bitmap CaptureScreenShot()
        {
            // Unlike most members here, this throws instead of returning a default when the view
            // is detached.
            if (this.webView == null)
                throw new System.InvalidOperationException("webView is null.");

            return ImageCaptureTool.CreateBitmapFromView(this.webView);
        }

        #endregion

        #region Public Properties and Indexers

        public void RefreshPage()
        {
            if (this.webView == null) 
                return;

            // NoCache is set before Reload so the reload bypasses cached content. Default is
            // restored afterwards unless a debugger is attached, in which case caching stays off.
            this.webView.Settings.CacheMode = CacheModes.NoCache;
            this.webView.Reload();
            if (!Debugger.IsAttached)
            {
                this.webView.Settings.CacheMode = CacheModes.Default;
            }
        }

        public void ConfigureBrowser(UrlPreferences urlPreferences)
        {
        }

        public string UserAgent
        {
            get { return this.webView?.Settings.UserAgentString; }

            set
            {
                if (this.webView != null)
                {
                    // Null resets to the user agent the view had when this proxy was constructed.
                    this.webView.Settings.UserAgentString = value ?? this.defaultUserAgent; 
                }
            }
        }

        public int TextSize
        {
            // TextZoom is a percentage, so 100 means normal size; that is also the value reported
            // when detached.
            get { return this.webView?.Settings.TextZoom ?? 100; }
            
            set
            {
                if (this.webView != null)
                {
                    this.webView.Settings.TextZoom = value;
                }
            }
        }

        public void ClearHistory()
        {
            webView?.ClearHistory();
        }

        /// <summary>
        /// Switches a fixed set of WebSettings between private and normal. Private mode disables
        /// cache, DOM storage, databases, geolocation and saved form data and passwords. Normal
        /// mode re-enables them, with password saving taken from AppSettings. Multiple-window
        /// support is enabled in both cases, and the view must be attached.
        /// </summary>
        public void SetPrivateBrowsing(bool isPrivate)
        {
            WebSettings settings = this.webView.Settings;

            settings.JavaScriptCanOpenWindowsAutomatically = !isPrivate;
            settings.SetSupportMultipleWindows(true);

            if (isPrivate)
            {
                settings.CacheMode = CacheModes.NoCache;
                settings.SetAppCacheEnabled(false);

                settings.DomStorageEnabled = false;
                settings.DatabaseEnabled = false;
                settings.SetGeolocationEnabled(false);
                settings.SaveFormData = false;
                settings.SavePassword = false;
            }
            else
            {
                settings.CacheMode = CacheModes.Default;
                settings.SetAppCacheEnabled(true);

                settings.DomStorageEnabled = true;
                settings.DatabaseEnabled = true;
                settings.SetGeolocationEnabled(true);
                settings.SaveFormData = true;
                settings.SavePassword = AppSettings.Instance.SavePasswords;
            }

            // This next block of code is here due to a race condition. On some devices,
            // we need to set the "Accept Third Party Cookies" value after setting the
            // WebView's private mode to true. Otherwise, incognito mode won't mark
            // outgoing requests with DNT. Conversely, on some devices, we need to set
            // Accept Third Party Cookies after setting private browsing status.
            // It's not clear why the ordering of these statements would matter, but
            // it's a clear observation on devices.
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21 &&
                CookieManager.Instance.AcceptThirdPartyCookies(this.webView) != !isPrivate)
            {
                // Written only on API 21 and above, where third-party cookie acceptance is set per
                // WebView. The value is changed only when it differs from the desired one.
                CookieManager.Instance.SetAcceptThirdPartyCookies(this.webView, !isPrivate);
            }

            this.privateBrowsingEnabled = isPrivate;
        }

        /// <summary>
        /// From a non-UI thread, OnPause is run on the UI thread through the synchronization
        /// context's Send; otherwise it is called directly.
        /// </summary>
        public void Pause()
        {
            ISynchronizationContext syncContext = Dependency.Resolve<ISynchronizationContext>();
            if (syncContext.InvokeRequired)
            {
                syncContext.Send(() => this.webView?.OnPause());
                return;
            }

            this.webView?.OnPause();
        }

        /// <summary>
        /// Mirrors Pause, calling OnResume through Send when off the UI thread.
        /// </summary>
        public void Resume()
        {
            ISynchronizationContext syncContext = Dependency.Resolve<ISynchronizationContext>();
            if (syncContext.InvokeRequired)
            {
                syncContext.Send(() => this.webView?.OnResume());
                return;
            }

            this.webView?.OnResume();
        }

        public void SendKey(Android.Views.Keycode keycode)
        {
            this.webView?.SendKey(keycode);
        }

        public void SendKey(Android.Views.KeyEvent keyEvent)
        {
            ((View)this.webView)?
                .DispatchKeyEvent(keyEvent);
        }

        /// <summary>
        /// Converts the text into key down and up events using the built-in keyboard's character
        /// map, then dispatches them in order. For "ab", the events for 'a' are sent before those
        /// for 'b'.
        /// </summary>
        public void SendKeys(string text)
        {
            if (this.webView == null)
                return;

            char[] chars = text.ToCharArray();

            Android.Views.KeyEvent[] events = Android.Views.KeyCharacterMap
                .Load(Android.Views.KeyboardType.BuiltInKeyboard)
                .GetEvents(chars);

            foreach (Android.Views.KeyEvent keyEvent in events)
            {
                ((View)this.webView)
                    .DispatchKeyEvent(keyEvent);
            }
        }

        public bool UseWideViewPort
        {
            // Reports false when detached. The setter skips the write when the view or its
            // settings are missing.
            get { return this.webView?.Settings.UseWideViewPort ?? false; }
            set
            {
                if (this.webView?.Settings != null)
                {
                    this.webView.Settings.UseWideViewPort = value;
                }
            }
        }

        public bool LoadWithOverviewMode
        {
            // Same null handling as UseWideViewPort: false when detached, and the setter does
            // nothing then.
            get { return this.webView?.Settings.LoadWithOverviewMode ?? false; }
            set
            {
                if (this.webView?.Settings != null)
                {
                    this.webView.Settings.LoadWithOverviewMode = value;
                }
            }
        }
        #endregion

        #endregion
    }
}
