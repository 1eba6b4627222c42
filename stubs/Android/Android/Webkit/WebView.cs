// Stand-in for Android.Webkit.WebView: a renderer, so not rebuilt. LoadUrl fetches http(s), file: and data: URLs with HttpClient,
// sets Url and Title (from <title>) and calls the app's WebViewClient/WebChromeClient overrides on the main loop in Android's order
// (OnPageStarted, ShouldInterceptRequest per request, OnProgressChanged, OnReceivedTitle, OnPageFinished; OnReceivedError or
// OnReceivedSslError on failure). Links followed "from the page" (FollowLink) go through ShouldOverrideUrlLoading first.
// Page scripts, EvaluateJavascript and javascript: URLs run in AngleSharp.Js (WebView.Scripts.cs); AddJavascriptInterface objects are its globals.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Webkit
{
	public enum HitTestResult { Unknown = 0, AnchorType = 1, PhoneType = 2, GeoType = 3, EmailType = 4, ImageType = 5, ImageAnchorType = 6, SrcAnchorType = 7, SrcImageAnchorType = 8, EditTextType = 9 }

	public class WebHistoryItem : Java.Lang.Object
	{
		internal WebHistoryItem(string url, string originalUrl) { Url = url; OriginalUrl = originalUrl; }
		public string Url { get; internal set; }
		public string OriginalUrl { get; }
		public string Title { get; internal set; }
		/// <summary>
		/// Always null in this stub, whereas Android gives the page's icon once the page has
		/// supplied one.
		/// </summary>
		public Bitmap Favicon => null;
		internal string Html;
	}
	public class WebBackForwardList : Java.Lang.Object
	{
		internal readonly List<WebHistoryItem> items = new List<WebHistoryItem>();
		public int CurrentIndex { get; internal set; } = -1;
		public int Size => items.Count;
		public WebHistoryItem CurrentItem => CurrentIndex >= 0 ? items[CurrentIndex] : null;
		public WebHistoryItem GetItemAtIndex(int index) => index >= 0 && index < items.Count ? items[index] : null;
		internal WebBackForwardList Copy() { var c = new WebBackForwardList { CurrentIndex = CurrentIndex }; c.items.AddRange(items); return c; }
	}

	public partial class WebView : AbsoluteLayout
	{
		static readonly HttpClient sharedClient = MakeClient(false), lenientClient = MakeClient(true);
		static HttpClient MakeClient(bool lenient)
		{
			var h = new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false, AutomaticDecompression = DecompressionMethods.All };
			if (lenient) h.ServerCertificateCustomValidationCallback = (m, c, ch, e) => true;
			return new HttpClient(h) { Timeout = TimeSpan.FromSeconds(30) };
		}
		static readonly HashSet<string> sslAllowedHosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		readonly Handler handler = new Handler(Looper.MainLooper);
		WebViewClient client = new WebViewClient();
		WebChromeClient chrome;
		IDownloadListener downloadListener;
		IFindListener findListener;
		readonly WebBackForwardList history = new WebBackForwardList();
		CancellationTokenSource loading;
		TaskCompletionSource<bool> loadDone;
		int findActive;

		public WebView(Context context) : base(context) { Init(); }
		public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
		/// <summary>
		/// The defStyle and defStyleRes arguments are ignored here, so only the attributes are
		/// passed on, unlike Android, which applies the default style attribute and resource.
		/// </summary>
		public WebView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { Init(); }
		public WebView(Context context, IAttributeSet attrs, int defStyle, bool privateBrowsing) : base(context, attrs) { Init(); IsPrivateBrowsingEnabled = privateBrowsing; }
		public WebView(Context context, IAttributeSet attrs, int defStyle, int defStyleRes) : base(context, attrs) { Init(); }
		protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Init(); }
		void Init() { Focusable = true; FocusableInTouchMode = true; Clickable = true; LongClickable = true; loadDone = new TaskCompletionSource<bool>(); loadDone.SetResult(true); }

		/// <summary>
		/// Has no effect in this stub, unlike Android, which turns on remote debugging of web
		/// contents.
		/// </summary>
		public static void SetWebContentsDebuggingEnabled(bool enabled) { }
		public static void EnableSlowWholeDocumentDraw() { }
		/// <summary>
		/// Runs the callback at once on the calling thread, whereas Android clears stored client
		/// certificates and then runs it later on the UI thread.
		/// </summary>
		public static void ClearClientCertPreferences(Java.Lang.IRunnable onCleared) => onCleared?.Run();

		public virtual WebSettings Settings { get; } = new WebSettings();
		public virtual string Url => history.CurrentItem?.Url ?? pendingUrl;
		public virtual string OriginalUrl => history.CurrentItem?.OriginalUrl ?? pendingUrl;
		public virtual string Title => history.CurrentItem?.Title;
		/// <summary>
		/// Always null here, unlike Android, which returns the current page's favicon.
		/// </summary>
		public virtual Bitmap Favicon => null;
		public virtual int Progress { get; private set; } = 100;
		/// <summary>
		/// Estimated as 16 per line of the page's tag-free text, not a laid-out height. For
		/// example, text with two newlines gives 48. Android measures the rendered content height
		/// in CSS pixels instead.
		/// </summary>
		public virtual int ContentHeight => PageText == null ? 0 : 16 * (1 + PageText.Count(c => c == '\n'));
		public virtual float Scale => Context?.Resources?.DisplayMetrics?.Density ?? 1f;
		public virtual SslCertificate Certificate { get; private set; }
		public virtual bool IsPrivateBrowsingEnabled { get; }
		public virtual WebViewClient WebViewClient => client;
		public virtual WebChromeClient WebChromeClient => chrome;
		public bool IsPaused { get; private set; }
		public bool IsDestroyed { get; private set; }
		string pendingUrl;

		/// <summary>The loaded page's source (null before a page loads).</summary>
		public string PageSource => history.CurrentItem?.Html;
		/// <summary>The loaded page's text without tags, as find-in-page and read-aloud see it.</summary>
		public string PageText => PageSource == null ? null : WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(PageSource, "<(script|style|title)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", " "));
		/// <summary>Every javascript: URL loaded and script evaluated, in order.</summary>
		public readonly List<string> Scripts = new List<string>();
		/// <summary>The objects given to AddJavascriptInterface by name: call their [JavascriptInterface] methods as page script would.</summary>
		public readonly Dictionary<string, Java.Lang.Object> JavascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
		/// <summary>Each request the page made (main frame and sub-resources) and whether ShouldInterceptRequest replaced it.</summary>
		public readonly List<(string Url, bool Intercepted)> Requests = new List<(string, bool)>();
		/// <summary>Completes when the current load has finished (OnPageFinished has run); the host pumps the main loop meanwhile.</summary>
		public Task LoadCompleted => loadDone.Task;
		public bool IsLoading => !loadDone.Task.IsCompleted || ScriptsRunning;

		public virtual void SetWebViewClient(WebViewClient c) => client = c ?? new WebViewClient();
		public virtual void SetWebChromeClient(WebChromeClient c) => chrome = c;
		public virtual void SetDownloadListener(IDownloadListener l) => downloadListener = l;
		public virtual void SetFindListener(IFindListener l) => findListener = l;
		public event EventHandler<DownloadEventArgs> Download;
		public event EventHandler<FindResultReceivedEventArgs> FindResultReceived;
		public virtual void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => JavascriptInterfaces[interfaceName] = obj;
		public virtual void RemoveJavascriptInterface(string interfaceName) => JavascriptInterfaces.Remove(interfaceName);

		/// <summary>Calls a [JavascriptInterface] method of an object added with AddJavascriptInterface, as page script would.</summary>
		public object CallJavascriptInterface(string interfaceName, string method, params object[] args)
		{
			var o = JavascriptInterfaces[interfaceName];
			var m = o.GetType().GetMethods().First(x => x.Name.Equals(method, StringComparison.OrdinalIgnoreCase) && x.GetParameters().Length == args.Length && x.IsDefined(typeof(JavascriptInterfaceAttribute), true));
			return m.Invoke(o, args);
		}

		public virtual void EvaluateJavascript(string script, IValueCallback resultCallback)
		{
			Scripts.Add(script);
			RunScript(script, resultCallback == null ? null : json => resultCallback.OnReceiveValue(new Java.Lang.String(json)));
		}

		public virtual void LoadUrl(string url) => LoadUrl(url, null);
		public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
		{
			if (url == null) return;
			if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) { Scripts.Add(url.Substring(11)); RunScript(Uri.UnescapeDataString(url.Substring(11)), null); return; }
			Start(url, additionalHttpHeaders, -1, false);
		}
		public virtual void LoadData(string data, string mimeType, string encoding) => LoadDataWithBaseURL(null, data, mimeType, encoding, null);
		public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
			=> Start(baseUrl ?? "about:blank", null, -1, false, data ?? "", historyUrl ?? baseUrl ?? "about:blank");
		public virtual void PostUrl(string url, byte[] postData) => Start(url, null, -1, false, post: postData);

		/// <summary>A link the page follows (tap, form, redirect by script): ShouldOverrideUrlLoading decides first, as on Android.</summary>
		public bool FollowLink(string url, bool hasGesture = true)
		{
			if (client.ShouldOverrideUrlLoading(this, new WebResourceRequestStandIn(url, true, false, hasGesture))) return false;
			LoadUrl(url);
			return true;
		}

		public virtual bool CanGoBack() => history.CurrentIndex > 0;
		public virtual bool CanGoForward() => history.CurrentIndex < history.Size - 1;
		public virtual bool CanGoBackOrForward(int steps) { int i = history.CurrentIndex + steps; return i >= 0 && i < history.Size; }
		public virtual void GoBack() => GoBackOrForward(-1);
		public virtual void GoForward() => GoBackOrForward(1);
		public virtual void GoBackOrForward(int steps) { if (CanGoBackOrForward(steps)) { var item = history.GetItemAtIndex(history.CurrentIndex + steps); Start(item.Url, null, history.CurrentIndex + steps, false); } }
		public virtual void Reload() { var item = history.CurrentItem; if (item != null) Start(item.Url, null, history.CurrentIndex, true); }
		public virtual void StopLoading() { loading?.Cancel(); }
		public virtual WebBackForwardList CopyBackForwardList() => history.Copy();
		public virtual void ClearHistory() { var cur = history.CurrentItem; history.items.Clear(); if (cur != null) history.items.Add(cur); history.CurrentIndex = cur == null ? -1 : 0; }
		/// <summary>
		/// Does nothing, since this stub keeps no resource cache, unlike Android, which empties the
		/// WebView's cache.
		/// </summary>
		public virtual void ClearCache(bool includeDiskFiles) { }
		/// <summary>
		/// Does nothing in this stub, unlike Android, which clears the stored form autofill data.
		/// </summary>
		public virtual void ClearFormData() { }
		public virtual void ClearSslPreferences() { lock (sslAllowedHosts) sslAllowedHosts.Clear(); }
		public virtual void ClearMatches() { findActive = 0; }
		public virtual void OnPause() => IsPaused = true;
		public virtual void OnResume() => IsPaused = false;
		/// <summary>
		/// Empty here, unlike Android, where pausing stops layout, parsing and JavaScript timers
		/// for all WebViews in the process.
		/// </summary>
		public virtual void PauseTimers() { }
		public virtual void ResumeTimers() { }
		public virtual void Destroy() { StopLoading(); IsDestroyed = true; }
		/// <summary>
		/// Always reports success here, whereas Android returns whether the zoom actually changed,
		/// which is false at the zoom limit.
		/// </summary>
		public virtual bool ZoomIn() => true;
		public virtual bool ZoomOut() => true;
		/// <summary>
		/// Ignores the factor, unlike Android, which zooms the page by it.
		/// </summary>
		public virtual void ZoomBy(float factor) { }
		/// <summary>
		/// Always true and never scrolls in this stub, whereas Android scrolls the page and returns
		/// whether it moved.
		/// </summary>
		public virtual bool PageUp(bool top) => true;
		public virtual bool PageDown(bool bottom) => true;
		/// <summary>
		/// Ignored here, unlike Android, which sets the page's initial zoom percentage.
		/// </summary>
		public virtual void SetInitialScale(int scaleInPercent) { }
		/// <summary>
		/// Ignored here, unlike Android, which updates navigator.onLine and fires online and
		/// offline events in the page.
		/// </summary>
		public virtual void SetNetworkAvailable(bool networkUp) { }
		public virtual void SetBackgroundColor(Color color, bool unused = false) => base.SetBackgroundColor(color);
		/// <summary>
		/// Writes only the current page's source as plain text, not a web archive with its
		/// resources as Android does. With no page loaded, the file is empty.
		/// </summary>
		public virtual void SaveWebArchive(string filename) => File.WriteAllText(filename, PageSource ?? "");
		public virtual void SaveWebArchive(string basename, bool autoname, IValueCallback callback)
		{
			// With autoname the file name is the page title plus ".mht" inside basename, which is
			// not how Android chooses a name. A failed write posts null to the callback, as
			// Android does on failure.
			var path = autoname ? System.IO.Path.Combine(basename, (Title ?? "page") + ".mht") : basename;
			try { File.WriteAllText(path, PageSource ?? ""); } catch (IOException) { path = null; }
			handler.Post(() => callback?.OnReceiveValue(path == null ? null : new Java.Lang.String(path)));
		}
		public virtual Android.Print.PrintDocumentAdapter CreatePrintDocumentAdapter(string documentName) => new Android.Print.PrintDocumentAdapter(documentName, PageSource);
		public virtual Android.Print.PrintDocumentAdapter CreatePrintDocumentAdapter() => CreatePrintDocumentAdapter(Title);

		// hit tests and context menus
		public new class HitTestResult : Java.Lang.Object
		{
			public HitTestResult(Android.Webkit.HitTestResult type, string extra) { Type = type; Extra = extra; }
			public Android.Webkit.HitTestResult Type { get; }
			public string Extra { get; }
		}
		HitTestResult hit = new HitTestResult(Android.Webkit.HitTestResult.Unknown, null);
		string hitHref;
		public virtual HitTestResult GetHitTestResult() => hit;
		/// <summary>What is under the finger for the next long press (the host sets it, then calls PerformLongClick).</summary>
		public void SetHitTestResult(Android.Webkit.HitTestResult type, string extra, string href = null) { hit = new HitTestResult(type, extra); hitHref = href ?? extra; }
		public virtual void RequestFocusNodeHref(Message hrefMsg)
		{
			if (hrefMsg == null) return;
			// The "title" key is always null in this stub, whereas Android puts the anchor's text
			// there. The "url" and "src" keys come from the last SetHitTestResult or HitTest.
			hrefMsg.Data.PutString("url", hitHref); hrefMsg.Data.PutString("title", null); hrefMsg.Data.PutString("src", hit.Extra);
			hrefMsg.SendToTarget();
		}
		public virtual void RequestImageRef(Message msg) { if (msg == null) return; msg.Data.PutString("url", hit.Extra); msg.SendToTarget(); }
		/// <summary>A finger on the page's link or image that shows the text (a link's text, an image's alt text or address): sets what
		/// GetHitTestResult then gives (a link: SrcAnchorType and its href; an image in a link: SrcImageAnchorType, its src and the href;
		/// an image: ImageType and its src); false when no such element is on the page.</summary>
		public bool HitTest(string text)
		{
			const RegexOptions o = RegexOptions.IgnoreCase | RegexOptions.Singleline;
			string Abs(string u) { u = WebUtility.HtmlDecode(u); return Uri.TryCreate(Url ?? "about:blank", UriKind.Absolute, out var b) && Uri.TryCreate(b, u, out var a) ? a.ToString() : u; }
			bool Img(string tag) => Regex.Matches(tag, "\\b(?:alt|src)\\s*=\\s*[\"']([^\"']*)[\"']", o).Any(x => WebUtility.HtmlDecode(x.Groups[1].Value).Contains(text, StringComparison.OrdinalIgnoreCase));
			string Src(string tag) => Regex.Match(tag, "\\bsrc\\s*=\\s*[\"']([^\"']*)[\"']", o).Groups[1].Value;
			foreach (Match a in Regex.Matches(PageSource ?? "", "<a\\b[^>]*?\\bhref\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</a>", o))
			{
				var img = Regex.Match(a.Groups[2].Value, "<img\\b[^>]*>", o);
				if (img.Success && Img(img.Value)) { SetHitTestResult(Android.Webkit.HitTestResult.SrcImageAnchorType, Abs(Src(img.Value)), Abs(a.Groups[1].Value)); return true; }
				if (WebUtility.HtmlDecode(Regex.Replace(a.Groups[2].Value, "<[^>]+>", " ")).Contains(text, StringComparison.OrdinalIgnoreCase)) { SetHitTestResult(Android.Webkit.HitTestResult.SrcAnchorType, Abs(a.Groups[1].Value)); return true; }
			}
			foreach (Match img in Regex.Matches(PageSource ?? "", "<img\\b[^>]*>", o))
				if (Img(img.Value)) { SetHitTestResult(Android.Webkit.HitTestResult.ImageType, Abs(Src(img.Value))); return true; }
			SetHitTestResult(Android.Webkit.HitTestResult.Unknown, null);
			return false;
		}
		/// <summary>The view takes the space it is given; measured without limits it is the page's size (as a screenshot takes it).</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			=> SetMeasuredDimension(MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? Display.Width : MeasureSpec.GetSize(widthMeasureSpec),
				MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? Math.Max(ContentHeight, Display.Height) : MeasureSpec.GetSize(heightMeasureSpec));

		// find in page
		public interface IFindListener : IJavaObject { void OnFindResultReceived(int activeMatchOrdinal, int numberOfMatches, bool isDoneCounting); }
		public class FindResultReceivedEventArgs : EventArgs { public FindResultReceivedEventArgs(int a, int n, bool d) { ActiveMatchOrdinal = a; NumberOfMatches = n; IsDoneCounting = d; } public int ActiveMatchOrdinal { get; } public int NumberOfMatches { get; } public bool IsDoneCounting { get; } }
		string findText;
		int Matches => string.IsNullOrEmpty(findText) || PageText == null ? 0 : Regex.Matches(PageText, Regex.Escape(findText), RegexOptions.IgnoreCase).Count;
		/// <summary>Counts the (case-insensitive) matches in the page text and reports them to the find listener.</summary>
		public virtual void FindAllAsync(string find) { findText = find; findActive = 0; ReportFind(); }
		public virtual int FindAll(string find) { findText = find; findActive = 0; ReportFind(); return Matches; }
		/// <summary>
		/// The active match wraps around both ways. For example, with 3 matches and index 0, going
		/// backward gives ((0 - 1) % 3 + 3) % 3 = 2.
		/// </summary>
		public virtual void FindNext(bool forward) { int n = Matches; if (n > 0) findActive = ((findActive + (forward ? 1 : -1)) % n + n) % n; ReportFind(); }
		void ReportFind()
		{
			int n = Matches, a = n == 0 ? 0 : findActive;
			// Reports isDoneCounting as true in a single call, whereas Android may report partial
			// counts before the final one.
			handler.Post(() => { findListener?.OnFindResultReceived(a, n, true); FindResultReceived?.Invoke(this, new FindResultReceivedEventArgs(a, n, true)); });
		}

		// page-side events the host or a test raises, as a page would
		/// <summary>window.alert: the chrome client's OnJsAlert; an unhandled alert is dismissed (confirmed).</summary>
		public JsResult JsAlert(string message) { var r = new JsResult(); if (chrome?.OnJsAlert(this, Url, message, r) != true) r.Confirm(); return r; }
		/// <summary>
		/// When no chrome client handles the confirm, it is cancelled at once, unlike Android,
		/// which shows its own dialog to the user.
		/// </summary>
		public JsResult JsConfirm(string message) { var r = new JsResult(); if (chrome?.OnJsConfirm(this, Url, message, r) != true) r.Cancel(); return r; }
		/// <summary>
		/// An unhandled prompt is cancelled here rather than shown in Android's default prompt
		/// dialog.
		/// </summary>
		public JsPromptResult JsPrompt(string message, string defaultValue) { var r = new JsPromptResult(); if (chrome?.OnJsPrompt(this, Url, message, defaultValue, r) != true) r.Cancel(); return r; }
		/// <summary>
		/// An unhandled beforeunload is confirmed at once here, so the navigation goes ahead
		/// without Android's default dialog.
		/// </summary>
		public JsResult JsBeforeUnload(string message) { var r = new JsResult(); if (chrome?.OnJsBeforeUnload(this, Url, message, r) != true) r.Confirm(); return r; }
		/// <summary>A page asks for the location: the chrome client's OnGeolocationPermissionsShowPrompt answers (refused where geolocation is off or no client
		/// is set); <paramref name="answered"/> gets the first answer.</summary>
		public GeolocationPermissions.CallbackStandIn RequestGeolocation(string origin, Action<bool> answered = null)
		{
			var c = new GeolocationPermissions.CallbackStandIn { Done = answered };
			if (Settings.GeolocationEnabled && chrome != null) chrome.OnGeolocationPermissionsShowPrompt(origin, c); else c.Invoke(origin, false, false);
			return c;
		}
		public bool ConsoleMessage(string message, MessageLevel level = MessageLevel.Log, int line = 1) => chrome?.OnConsoleMessage(new ConsoleMessage(message, Url, line, level)) ?? false;
		/// <summary>window.open: OnCreateWindow with a message whose WebViewTransport takes the new window's WebView; returns that WebView (or null).</summary>
		public WebView OpenWindow(string url, bool isDialog = false, bool isUserGesture = true)
		{
			var transport = new WebViewTransport();
			WebView created = null;
			var msg = Message.Obtain(new Handler(Looper.MainLooper, m => { created = transport.WebView; if (created != null && url != null) created.LoadUrl(url); }), 0, transport);
			return chrome?.OnCreateWindow(this, isDialog, isUserGesture, msg) == true ? transport.WebView ?? created : null;
		}
		public class WebViewTransport : Java.Lang.Object { public WebView WebView { get; set; } }
		public bool ShowFileChooser(IValueCallback callback, string[] acceptTypes, FileChooserMode mode = FileChooserMode.Open) => chrome?.OnShowFileChooser(this, callback, new FileChooserParamsStandIn(acceptTypes, mode)) ?? false;
		class FileChooserParamsStandIn : WebChromeClient.FileChooserParams
		{
			readonly string[] types; readonly FileChooserMode mode;
			public FileChooserParamsStandIn(string[] types, FileChooserMode mode) { this.types = types ?? new string[0]; this.mode = mode; }
			public override string[] GetAcceptTypes() => types;
			public override FileChooserMode Mode => mode;
			public override bool IsCaptureEnabled => false;
			public override Java.Lang.ICharSequence TitleFormatted => null;
			public override string FilenameHint => null;
			public override Intent CreateIntent() => new Intent(Intent.ActionGetContent).AddCategory(Intent.CategoryOpenable).SetType(types.FirstOrDefault(t => !string.IsNullOrEmpty(t)) ?? "*/*");
		}
		public class CustomViewCallbackStandIn : Java.Lang.Object, WebChromeClient.ICustomViewCallback { public bool Hidden { get; private set; } public void OnCustomViewHidden() => Hidden = true; }
		/// <summary>A page element going full screen (e.g. video): OnShowCustomView with a view and a callback; ExitFullScreen calls OnHideCustomView.</summary>
		public CustomViewCallbackStandIn EnterFullScreen() { var c = new CustomViewCallbackStandIn(); chrome?.OnShowCustomView(new FrameLayout(Context), c); return c; }
		public void ExitFullScreen() => chrome?.OnHideCustomView();

		// loading
		void Post(CancellationToken ct, Action a) => handler.Post(() => { if (!IsDestroyed) a(); });

		/// <summary>Loads a URL: index is the history entry being revisited (-1 for a new entry).</summary>
		void Start(string url, IDictionary<string, string> headers, int index, bool reload, string data = null, string historyUrl = null, byte[] post = null)
		{
			loading?.Cancel();
			var cts = loading = new CancellationTokenSource();
			var done = loadDone = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
			var ct = cts.Token;
			pendingUrl = url;
			Progress = 10;
			Post(ct, () =>
			{
				client.OnPageStarted(this, url, null);
				chrome?.OnProgressChanged(this, 10);
				if (ct.IsCancellationRequested) { Finish(url, done); return; }
				Task.Run(() => Fetch(url, headers, data, post, ct)).ContinueWith(t => Post(ct, () => Loaded(t, url, index, reload, historyUrl, cts, done)));
			});
		}

		void Finish(string url, TaskCompletionSource<bool> done)
		{
			Progress = 100;
			pendingUrl = null;
			try { client.OnPageFinished(this, url); }
			finally { done.TrySetResult(true); }
		}

		sealed class Page { public string Url, Html, Mime, Disposition, Error; public long Length; public ClientError Code; public SslErrorType? Ssl; public int Status; public bool Download; public WebResourceResponse Intercepted; }

		Page Fetch(string url, IDictionary<string, string> headers, string data, byte[] post, CancellationToken ct)
		{
			var page = new Page { Url = url };
			if (data != null) { page.Html = data; page.Mime = "text/html"; return page; }
			var intercepted = client.ShouldInterceptRequest(this, new WebResourceRequestStandIn(url, true, false, false, headers));
			lock (Requests) Requests.Add((url, intercepted != null));
			if (intercepted != null) { page.Intercepted = intercepted; page.Mime = intercepted.MimeType; page.Html = intercepted.Data == null ? "" : new StreamReader(intercepted.Data).ReadToEnd(); return page; }
			try
			{
				if (url == "about:blank") { page.Html = ""; page.Mime = "text/html"; return page; }
				if (url.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
				{
					int comma = url.IndexOf(','); var meta = url.Substring(5, Math.Max(0, comma - 5));
					var payload = url.Substring(comma + 1);
					page.Html = meta.EndsWith(";base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(payload)) : Uri.UnescapeDataString(payload);
					page.Mime = meta.Split(';')[0] is string m && m.Length > 0 ? m : "text/plain";
					return page;
				}
				if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
				{
					var path = url.StartsWith("file:///android_asset/") ? System.IO.Path.Combine(Android.App.HostSettings.ResourceFolder ?? ".", "..", "Assets", url.Substring(22)) : new Uri(url).LocalPath;
					if (!File.Exists(path)) { page.Error = "net::ERR_FILE_NOT_FOUND"; page.Code = ClientError.FileNotFound; return page; }
					page.Html = File.ReadAllText(path);
					page.Mime = MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(url)) ?? "text/html";
					return page;
				}
				if (!URLUtil.IsNetworkUrl(url)) { page.Error = "net::ERR_UNKNOWN_URL_SCHEME"; page.Code = ClientError.UnsupportedScheme; return page; }
				var current = new Uri(url);
				for (int hop = 0; ; hop++)
				{
					if (hop > 20) { page.Error = "net::ERR_TOO_MANY_REDIRECTS"; page.Code = ClientError.RedirectLoop; return page; }
					var req = new HttpRequestMessage(post != null && hop == 0 ? HttpMethod.Post : HttpMethod.Get, current);
					if (post != null && hop == 0) req.Content = new ByteArrayContent(post);
					req.Headers.TryAddWithoutValidation("User-Agent", Settings.UserAgentString);
					req.Headers.TryAddWithoutValidation("Accept", "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8");
					if (headers != null) foreach (var kv in headers) req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
					var cookie = CookieManager.Instance.GetCookie(current.ToString());
					if (cookie != null) req.Headers.TryAddWithoutValidation("Cookie", cookie);
					bool lenient; lock (sslAllowedHosts) lenient = sslAllowedHosts.Contains(current.Host);
					HttpResponseMessage resp;
					try { resp = (lenient ? lenientClient : sharedClient).SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct).GetAwaiter().GetResult(); }
					catch (HttpRequestException e) when (e.InnerException is AuthenticationException || e.HttpRequestError == HttpRequestError.SecureConnectionError)
					{ page.Url = current.ToString(); page.Ssl = SslErrorType.Untrusted; page.Error = "net::ERR_CERT_AUTHORITY_INVALID"; page.Code = ClientError.FailedSslHandshake; return page; }
					if (CookieManager.Instance.AcceptCookie() && resp.Headers.TryGetValues("Set-Cookie", out var sets))
					{
						foreach (var s in sets) { try { CookieManager.Instance.Container.SetCookies(current, s.Replace(",", "%2C")); } catch (CookieException) { } }
						CookieManager.Instance.Flush();
					}
					if ((int)resp.StatusCode >= 300 && (int)resp.StatusCode < 400 && resp.Headers.Location != null)
					{
						var next = new Uri(current, resp.Headers.Location);
						bool overridden = false;
						var n = next.ToString();
						var wait = new ManualResetEventSlim();
						handler.Post(() => { try { overridden = client.ShouldOverrideUrlLoading(this, new WebResourceRequestStandIn(n, true, true)); } finally { wait.Set(); } });
						if (!Looper.MainLooper.IsCurrentThread) wait.Wait(ct);
						if (overridden) { page.Url = n; page.Html = null; page.Error = null; return null; }
						current = next; post = null; continue;
					}
					page.Url = current.ToString();
					page.Status = (int)resp.StatusCode;
					page.Mime = resp.Content.Headers.ContentType?.MediaType ?? "text/html";
					page.Disposition = resp.Content.Headers.ContentDisposition?.ToString();
					page.Length = resp.Content.Headers.ContentLength ?? -1;
					if (IsDownload(page.Mime, page.Disposition)) { page.Download = true; resp.Dispose(); return page; }
					page.Html = resp.Content.ReadAsStringAsync(ct).GetAwaiter().GetResult();
					return page;
				}
			}
			catch (OperationCanceledException) when (ct.IsCancellationRequested) { return null; }
			catch (TaskCanceledException) { page.Error = "net::ERR_TIMED_OUT"; page.Code = ClientError.Timeout; }
			catch (HttpRequestException e) { page.Error = e.HttpRequestError == HttpRequestError.NameResolutionError ? "net::ERR_NAME_NOT_RESOLVED" : "net::ERR_CONNECTION_REFUSED"; page.Code = e.HttpRequestError == HttpRequestError.NameResolutionError ? ClientError.HostLookup : ClientError.Connect; }
			catch (Exception e) when (e is IOException || e is UriFormatException || e is FormatException || e is UnauthorizedAccessException) { page.Error = "net::ERR_FAILED"; page.Code = ClientError.Io; }
			return page;
		}

		static bool IsDownload(string mime, string disposition)
			=> disposition != null && disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase)
			|| !(mime.StartsWith("text/") || mime.StartsWith("image/") || mime.Contains("xml") || mime == "application/javascript" || mime == "application/json");

		void Loaded(Task<Page> t, string url, int index, bool reload, string historyUrl, CancellationTokenSource cts, TaskCompletionSource<bool> done)
		{
			var page = t.IsCompletedSuccessfully ? t.Result : new Page { Url = url, Error = "net::ERR_FAILED", Code = ClientError.Unknown };
			if (cts.IsCancellationRequested || page == null) { if (loading == cts) Finish(page?.Url ?? url, done); else done.TrySetResult(false); return; }
			if (page.Download)
			{
				pendingUrl = null; Progress = 100;
				downloadListener?.OnDownloadStart(page.Url, Settings.UserAgentString, page.Disposition, page.Mime, page.Length);
				Download?.Invoke(this, new DownloadEventArgs(page.Url, Settings.UserAgentString, page.Disposition, page.Mime, page.Length));
				done.TrySetResult(true);
				return;
			}
			if (page.Ssl is SslErrorType ssl)
			{
				var h = new SslErrorHandler();
				var host = new Uri(page.Url).Host;
				h.Done = ok =>
				{
					if (ok) { lock (sslAllowedHosts) sslAllowedHosts.Add(host); Start(url, null, index, reload); done.TrySetResult(true); }
					else { client.OnReceivedError(this, new WebResourceRequestStandIn(page.Url, true), new WebResourceError(page.Code, page.Error)); Finish(url, done); }
				};
				client.OnReceivedSslError(this, h, new SslError(ssl, new SslCertificate(host, "unknown issuer"), page.Url));
				return;
			}
			// The body shown is only the net error code on a plain page, not Android's own
			// built-in error page.
			if (page.Error != null) { client.OnReceivedError(this, new WebResourceRequestStandIn(page.Url, true), new WebResourceError(page.Code, page.Error)); page.Html = ErrorPage(page.Error); }
			else if (page.Status >= 400) client.OnReceivedHttpError(this, new WebResourceRequestStandIn(page.Url, true), new WebResourceResponse(page.Mime, "UTF-8", page.Status, "", null, null));

			// commit the history entry
			var entryUrl = historyUrl ?? page.Url;
			if (index >= 0) { history.CurrentIndex = index; history.items[index].Url = entryUrl; }
			else
			{
				if (history.CurrentIndex < history.Size - 1) history.items.RemoveRange(history.CurrentIndex + 1, history.Size - history.CurrentIndex - 1);
				history.items.Add(new WebHistoryItem(entryUrl, url));
				history.CurrentIndex = history.Size - 1;
			}
			var item = history.CurrentItem;
			item.Html = page.Html ?? "";
			var m = Regex.Match(item.Html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			item.Title = m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "\\s+", " ").Trim()) : entryUrl;
			pendingUrl = null;
			client.DoUpdateVisitedHistory(this, entryUrl, reload);
			client.OnPageCommitVisible(this, entryUrl);

			bool html = (page.Mime ?? "").Contains("html");
			if (page.Error == null && page.Intercepted == null && html) Subresources(page.Url, item.Html);
			void Complete(string title)
			{
				if (cts.IsCancellationRequested) { done.TrySetResult(false); return; }
				if (!string.IsNullOrEmpty(title)) item.Title = title;
				Progress = 100;
				chrome?.OnProgressChanged(this, 100);
				chrome?.OnReceivedTitle(this, item.Title);
				Finish(entryUrl, done);
			}
			// The page's scripts run before it finishes loading, as on Android.
			if (html && Settings.JavaScriptEnabled) OpenDocument(page.Url, item.Html, Complete); else Complete(null);
		}

		/// <summary>Each script, image, stylesheet and frame the page names goes to ShouldInterceptRequest and OnLoadResource (nothing is fetched).</summary>
		void Subresources(string baseUrl, string html)
		{
			// Subresources are only reported, never downloaded, so images, styles and frames are
			// not loaded. Android fetches them and reports the requests from its own network
			// threads.
			foreach (Match m in Regex.Matches(html, "<(script|img|link|iframe|frame|embed|source)\\b[^>]*?\\b(src|href)\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase))
			{
				if (m.Groups[1].Value.Equals("img", StringComparison.OrdinalIgnoreCase) && (!Settings.LoadsImagesAutomatically || Settings.BlockNetworkImage)) continue;
				if (!Uri.TryCreate(new Uri(baseUrl, UriKind.Absolute), WebUtility.HtmlDecode(m.Groups[3].Value), out var u) || (u.Scheme != "http" && u.Scheme != "https")) continue;
				var s = u.ToString();
				client.OnLoadResource(this, s);
				var r = client.ShouldInterceptRequest(this, new WebResourceRequestStandIn(s, false));
				lock (Requests) Requests.Add((s, r != null));
			}
		}

		static string ErrorPage(string error) => "<html><head><title>Webpage not available</title></head><body>" + WebUtility.HtmlEncode(error) + "</body></html>";
	}
}
