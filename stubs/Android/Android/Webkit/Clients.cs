// Stand-in for Android.Webkit's client classes, requests, results, settings, cookies, icons and storage: they keep what is set on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Views;

namespace Android.Webkit
{
	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request.Url.ToString());
		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual void OnPageCommitVisible(WebView view, string url) { }
		public virtual void OnLoadResource(WebView view, string url) { }
		public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => ShouldInterceptRequest(view, request.Url.ToString());
		public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url) => null;
		public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { if (request.IsForMainFrame) OnReceivedError(view, error.ErrorCode, error.Description, request.Url.ToString()); }
		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
		public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
		public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) => handler.Cancel();
		public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler.Cancel();
		public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload) { }
		public virtual void OnScaleChanged(WebView view, float oldScale, float newScale) { }
		public virtual bool ShouldOverrideKeyEvent(WebView view, KeyEvent e) => false;
		public virtual void OnFormResubmission(WebView view, Message dontResend, Message resend) => dontResend?.SendToTarget();
	}
	public enum ClientError { Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5, Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11, BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15, UnsafeResource = -16 }

	public class WebChromeClient : Java.Lang.Object
	{
		public interface ICustomViewCallback { void OnCustomViewHidden(); }
		public abstract class FileChooserParams : Java.Lang.Object
		{
			public abstract string[] GetAcceptTypes();
			public abstract FileChooserMode Mode { get; }
			public abstract bool IsCaptureEnabled { get; }
			public abstract Java.Lang.ICharSequence TitleFormatted { get; }
			public abstract string FilenameHint { get; }
			public abstract Android.Content.Intent CreateIntent();
			public static Android.Net.Uri[] ParseResult(int resultCode, Android.Content.Intent data) => data?.Data == null || resultCode != -1 ? null : new[] { data.Data };
		}
		public virtual void OnProgressChanged(WebView view, int newProgress) { }
		public virtual void OnReceivedTitle(WebView view, string title) { }
		public virtual void OnReceivedIcon(WebView view, Bitmap icon) { }
		public virtual void OnReceivedTouchIconUrl(WebView view, string url, bool precomposed) { }
		public virtual void OnShowCustomView(View view, ICustomViewCallback callback) { }
		public virtual void OnHideCustomView() { }
		public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg) => false;
		public virtual void OnRequestFocus(WebView view) { }
		public virtual void OnCloseWindow(WebView window) { }
		public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result) => false;
		public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result) => false;
		public virtual bool OnJsPrompt(WebView view, string url, string message, string defaultValue, JsPromptResult result) => false;
		public virtual bool OnJsBeforeUnload(WebView view, string url, string message, JsResult result) => false;
		public virtual void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback) { }
		public virtual void OnGeolocationPermissionsHidePrompt() { }
		public virtual void OnPermissionRequest(PermissionRequest request) => request.Deny();
		public virtual bool OnConsoleMessage(ConsoleMessage consoleMessage) => false;
		public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;
		public virtual Bitmap DefaultVideoPoster => null;
		public virtual View VideoLoadingProgressView => null;
	}
	public enum FileChooserMode { Open = 0, OpenMultiple = 1, Save = 3 }

	public class PermissionRequest : Java.Lang.Object
	{
		public PermissionRequest(Android.Net.Uri origin, string[] resources) { Origin = origin; Resources = resources; }
		public Android.Net.Uri Origin { get; }
		public string[] GetResources() => Resources;
		string[] Resources { get; }
		public string[] Granted { get; private set; }
		public bool Denied { get; private set; }
		public void Grant(string[] resources) => Granted = resources;
		public void Deny() => Denied = true;
	}

	public interface IValueCallback : Android.Runtime.IJavaObject { void OnReceiveValue(Java.Lang.Object value); }
	public interface IDownloadListener : Android.Runtime.IJavaObject { void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength); }
	public class DownloadEventArgs : EventArgs
	{
		public DownloadEventArgs(string url, string userAgent, string contentDisposition, string mimetype, long contentLength) { Url = url; UserAgent = userAgent; ContentDisposition = contentDisposition; Mimetype = mimetype; ContentLength = contentLength; }
		public string Url { get; } public string UserAgent { get; } public string ContentDisposition { get; } public string Mimetype { get; } public long ContentLength { get; }
	}

	public interface IWebResourceRequest : Android.Runtime.IJavaObject
	{
		Android.Net.Uri Url { get; }
		bool IsForMainFrame { get; }
		bool IsRedirect { get; }
		bool HasGesture { get; }
		string Method { get; }
		IDictionary<string, string> RequestHeaders { get; }
	}
	public class WebResourceRequestStandIn : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequestStandIn(string url, bool mainFrame, bool redirect = false, bool gesture = false, IDictionary<string, string> headers = null)
		{ Url = Android.Net.Uri.Parse(url); IsForMainFrame = mainFrame; IsRedirect = redirect; HasGesture = gesture; RequestHeaders = headers ?? new Dictionary<string, string>(); }
		public Android.Net.Uri Url { get; }
		public bool IsForMainFrame { get; }
		public bool IsRedirect { get; }
		public bool HasGesture { get; }
		public string Method => "GET";
		public IDictionary<string, string> RequestHeaders { get; }
	}
	public class WebResourceResponse : Java.Lang.Object
	{
		public WebResourceResponse(string mimeType, string encoding, Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
		public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data) : this(mimeType, encoding, data) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; ResponseHeaders = responseHeaders; }
		public string MimeType { get; set; }
		public string Encoding { get; set; }
		public Stream Data { get; set; }
		public int StatusCode { get; private set; } = 200;
		public string ReasonPhrase { get; private set; } = "OK";
		public IDictionary<string, string> ResponseHeaders { get; set; }
		public void SetStatusCodeAndReasonPhrase(int statusCode, string reasonPhrase) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; }
	}
	public class WebResourceError : Java.Lang.Object
	{
		public WebResourceError(ClientError errorCode, string description) { ErrorCode = errorCode; DescriptionFormatted = new Java.Lang.String(description); }
		public ClientError ErrorCode { get; }
		public Java.Lang.ICharSequence DescriptionFormatted { get; }
		public string Description => DescriptionFormatted?.ToString();
	}

	/// <summary>A JS alert/confirm/before-unload result: Confirm or Cancel, once.</summary>
	public class JsResult : Java.Lang.Object
	{
		internal Action<bool, string> Done;
		public bool? Confirmed { get; private set; }
		public void Confirm() { if (Confirmed != null) return; Confirmed = true; Done?.Invoke(true, null); }
		public void Cancel() { if (Confirmed != null) return; Confirmed = false; Done?.Invoke(false, null); }
		internal void ConfirmWith(string value) { if (Confirmed != null) return; Confirmed = true; Done?.Invoke(true, value); }
	}
	public class JsPromptResult : JsResult
	{
		public string Value { get; private set; }
		public void Confirm(string result) { Value = result; ConfirmWith(result); }
	}
	public class SslErrorHandler : Java.Lang.Object
	{
		internal Action<bool> Done;
		public bool? Proceeded { get; private set; }
		public virtual void Proceed() { if (Proceeded != null) return; Proceeded = true; Done?.Invoke(true); }
		public virtual void Cancel() { if (Proceeded != null) return; Proceeded = false; Done?.Invoke(false); }
	}
	public class HttpAuthHandler : Java.Lang.Object
	{
		public string User { get; private set; } public string Password { get; private set; } public bool Cancelled { get; private set; }
		public virtual void Proceed(string username, string password) { User = username; Password = password; }
		public virtual void Cancel() => Cancelled = true;
		public bool UseHttpAuthUsernamePassword() => false;
	}

	public class GeolocationPermissions : Java.Lang.Object
	{
		public interface ICallback : Android.Runtime.IJavaObject { void Invoke(string origin, bool allow, bool retain); }
		/// <summary>The answer given through a prompt's callback (host and tests read it).</summary>
		public class CallbackStandIn : Java.Lang.Object, ICallback
		{
			public string Origin { get; private set; } public bool? Allowed { get; private set; } public bool Retain { get; private set; }
			internal Action<bool> Done;
			/// <summary>The first answer counts.</summary>
			public void Invoke(string origin, bool allow, bool retain) { if (Allowed != null) return; Origin = origin; Allowed = allow; Retain = retain; if (retain) (allow ? Instance.allowed : Instance.denied).Add(origin); Done?.Invoke(allow); }
		}
		public static GeolocationPermissions Instance { get; } = new GeolocationPermissions();
		readonly HashSet<string> allowed = new HashSet<string>(), denied = new HashSet<string>();
		public void Allow(string origin) { allowed.Add(origin); denied.Remove(origin); }
		public void Clear(string origin) { allowed.Remove(origin); denied.Remove(origin); }
		public void ClearAll() { allowed.Clear(); denied.Clear(); }
		public bool IsAllowed(string origin) => allowed.Contains(origin);
	}

	public enum MessageLevel { Tip = 0, Log = 1, Warning = 2, Error = 3, Debug = 4 }
	public class ConsoleMessage : Java.Lang.Object
	{
		public ConsoleMessage(string message, string sourceId, int lineNumber, MessageLevel level) { msg = message; src = sourceId; line = lineNumber; Level = level; }
		readonly string msg, src; readonly int line;
		public MessageLevel Level { get; }
		public string Message() => msg;
		public string SourceId() => src;
		public int LineNumber() => line;
		public MessageLevel InvokeMessageLevel() => Level;
	}

	public enum CacheModes { Default = -1, Normal = 0, CacheElseNetwork = 1, NoCache = 2, CacheOnly = 3 }
	public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }

	/// <summary>Keeps every setting; the WebView reads the user agent, JavaScript, images and cache mode when it loads.</summary>
	public class WebSettings : Java.Lang.Object
	{
		public enum PluginState { On, OnDemand, Off }
		public enum RenderPriority { Normal, High, Low }
		public enum LayoutAlgorithm { Normal, SingleColumn, NarrowColumns, TextAutosizing }
		public enum ZoomDensity { Far = 150, Medium = 100, Close = 75 }
		/// <summary>
		/// This user agent is fixed, and GetDefaultUserAgent ignores its context and returns it.
		/// Android gives the user agent of the device's installed WebView.
		/// </summary>
		public const string DefaultUserAgent = "Mozilla/5.0 (Linux; Android 10; K) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/120.0.0.0 Mobile Safari/537.36";
		public static string GetDefaultUserAgent(Android.Content.Context context) => DefaultUserAgent;
		string userAgent = DefaultUserAgent;
		/// <summary>Null or empty restores the default, as Android does.</summary>
		public virtual string UserAgentString { get => userAgent; set => userAgent = string.IsNullOrEmpty(value) ? DefaultUserAgent : value; }
		public virtual bool JavaScriptEnabled { get; set; }
		public virtual bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public virtual bool LoadsImagesAutomatically { get; set; } = true;
		public virtual bool BlockNetworkImage { get; set; }
		public virtual bool BlockNetworkLoads { get; set; }
		public virtual bool BuiltInZoomControls { get; set; }
		public virtual bool DisplayZoomControls { get; set; } = true;
		public virtual int TextZoom { get; set; } = 100;
		public virtual bool UseWideViewPort { get; set; }
		public virtual bool LoadWithOverviewMode { get; set; }
		public virtual CacheModes CacheMode { get; set; } = CacheModes.Default;
		public virtual bool DomStorageEnabled { get; set; }
		public virtual bool DatabaseEnabled { get; set; }
		public virtual bool SavePassword { get; set; } = true;
		public virtual bool SaveFormData { get; set; } = true;
		public virtual bool AllowFileAccess { get; set; } = true;
		public virtual bool AllowContentAccess { get; set; } = true;
		public virtual bool AllowFileAccessFromFileURLs { get; set; }
		public virtual bool AllowUniversalAccessFromFileURLs { get; set; }
		public virtual bool MediaPlaybackRequiresUserGesture { get; set; } = true;
		public virtual bool SafeBrowsingEnabled { get; set; } = true;
		public virtual MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
		public virtual string DefaultTextEncodingName { get; set; } = "UTF-8";
		public virtual int DefaultFontSize { get; set; } = 16;
		public virtual int MinimumFontSize { get; set; } = 8;
		public virtual bool GeolocationEnabled { get; private set; } = true;
		public virtual bool AppCacheEnabled { get; private set; }
		public virtual string AppCachePath { get; private set; }
		public virtual bool SupportMultipleWindows { get; private set; }
		public virtual bool SupportZoom { get; private set; } = true;
		public virtual PluginState PluginStateValue { get; private set; } = PluginState.Off;
		public virtual RenderPriority RenderPriorityValue { get; private set; }
		public virtual LayoutAlgorithm LayoutAlgorithmValue { get; set; }
		public virtual bool EnableSmoothTransition { get; set; }
		public virtual bool OffscreenPreRaster { get; set; }
		public virtual bool NeedInitialFocus { get; set; } = true;
		public virtual void SetGeolocationEnabled(bool flag) => GeolocationEnabled = flag;
		public virtual void SetGeolocationDatabasePath(string path) { }
		public virtual void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;
		public virtual void SetAppCachePath(string path) => AppCachePath = path;
		public virtual void SetAppCacheMaxSize(long size) { }
		public virtual void SetSupportMultipleWindows(bool support) => SupportMultipleWindows = support;
		public virtual void SetSupportZoom(bool support) => SupportZoom = support;
		public virtual void SetPluginState(PluginState state) => PluginStateValue = state;
		public virtual void SetRenderPriority(RenderPriority priority) => RenderPriorityValue = priority;
		public virtual void SetLayoutAlgorithm(LayoutAlgorithm l) => LayoutAlgorithmValue = l;
		public virtual void SetEnableSmoothTransition(bool enable) => EnableSmoothTransition = enable;
	}

	/// <summary>Cookies per URL (a System.Net.CookieContainer), sent and stored by the WebView stand-in's loads; as on Android they
	/// outlive the process: kept in the run's folder (app_webview/Cookies), read at first use and written on each change (Flush).</summary>
	public class CookieManager : Java.Lang.Object
	{
		public static CookieManager Instance { get; } = new CookieManager();
		CookieContainer container;
		string file;
		static string File => System.IO.Path.Combine(Android.App.HostSettings.DataFolder, "app_webview", "Cookies");
		internal CookieContainer Container
		{
			get
			{
				lock (this)
				{
					if (file == File) return container;
					file = File; container = new CookieContainer();
					if (System.IO.File.Exists(file))
						foreach (var f in System.IO.File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 7))
							container.Add(new Cookie(f[2], f[3], f[1], f[0]) { Expires = new DateTime(long.Parse(f[4])), Secure = f[5] == "1", HttpOnly = f[6] == "1" });
					return container;
				}
			}
			private set { lock (this) { _ = Container; container = value; } Flush(); }
		}
		readonly HashSet<WebView> thirdParty = new HashSet<WebView>();
		public virtual bool AcceptCookie() => accept;
		bool accept = true;
		public virtual void SetAcceptCookie(bool value) => accept = value;
		public static bool AllowFileSchemeCookies() => false;
		public virtual bool AcceptThirdPartyCookies(WebView webview) => thirdParty.Contains(webview);
		public virtual void SetAcceptThirdPartyCookies(WebView webview, bool value) { if (value) thirdParty.Add(webview); else thirdParty.Remove(webview); }
		public virtual string GetCookie(string url)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out var u) || (u.Scheme != "http" && u.Scheme != "https")) return null;
			var s = Container.GetCookieHeader(u);
			return s.Length == 0 ? null : s.Replace(",", ";");
		}
		public virtual void SetCookie(string url, string value) => SetCookie(url, value, null);
		public virtual void SetCookie(string url, string value, IValueCallback callback)
		{
			bool ok = accept && Uri.TryCreate(url, UriKind.Absolute, out var u);
			if (ok) { try { Container.SetCookies(new Uri(url), value.Replace(",", "%2C")); Flush(); } catch (CookieException) { ok = false; } }
			callback?.OnReceiveValue(new Java.Lang.Boolean(ok));
		}
		public virtual bool HasCookies() => Container.Count > 0;
		public virtual void RemoveAllCookies(IValueCallback callback) { bool had = Container.Count > 0; Container = new CookieContainer(); callback?.OnReceiveValue(new Java.Lang.Boolean(had)); }
		/// <summary>
		/// The callback always gets true here. Android passes true only when some session cookie
		/// was actually removed.
		/// </summary>
		public virtual void RemoveSessionCookies(IValueCallback callback) { RemoveExpired(true); callback?.OnReceiveValue(new Java.Lang.Boolean(true)); }
		public virtual void RemoveAllCookie() => RemoveAllCookies(null);
		public virtual void RemoveSessionCookie() => RemoveSessionCookies(null);
		public virtual void RemoveExpiredCookie() => RemoveExpired(false);
		void RemoveExpired(bool session)
		{
			var keep = new CookieContainer();
			foreach (Cookie c in Container.GetAllCookies()) if (!c.Expired && !(session && c.Expires == DateTime.MinValue)) keep.Add(c);
			Container = keep;
		}
		public virtual void Flush()
		{
			lock (this)
			{
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(File));
				System.IO.File.WriteAllLines(File, Container.GetAllCookies().Where(c => !c.Expired)
					.Select(c => string.Join("\t", c.Domain, c.Path, c.Name, c.Value, c.Expires.Ticks, c.Secure ? 1 : 0, c.HttpOnly ? 1 : 0)));
			}
		}
	}
	public class CookieSyncManager : Java.Lang.Object
	{
		public static CookieSyncManager Instance { get; } = new CookieSyncManager();
		public static CookieSyncManager CreateInstance(Android.Content.Context context) => Instance;
		public void Sync() { }
		public void StartSync() { }
		public void StopSync() { }
	}

	/// <summary>Web storage per origin: DeleteAllData and DeleteOrigin clear what pages stored (nothing stores here but tests).</summary>
	/// <summary>The favicon store: keeps the folder it was opened on.</summary>
	public class WebIconDatabase : Java.Lang.Object
	{
		public static WebIconDatabase Instance { get; } = new WebIconDatabase();
		public string Path { get; private set; }
		public virtual void Open(string path) => Path = path;
	}
	public class WebStorage : Java.Lang.Object
	{
		public static WebStorage Instance { get; } = new WebStorage();
		public readonly HashSet<string> Origins = new HashSet<string>();
		public virtual void DeleteAllData() => Origins.Clear();
		public virtual void DeleteOrigin(string origin) => Origins.Remove(origin);
	}
	public class WebViewDatabase : Java.Lang.Object
	{
		static readonly WebViewDatabase instance = new WebViewDatabase();
		public static WebViewDatabase GetInstance(Android.Content.Context context) => instance;
		public bool HasFormData { get; private set; }
		public bool HasHttpAuthUsernamePassword { get; private set; }
		public void ClearFormData() => HasFormData = false;
		public void ClearHttpAuthUsernamePassword() => HasHttpAuthUsernamePassword = false;
		public void ClearUsernamePassword() { }
	}

	[AttributeUsage(AttributeTargets.Method)] public sealed class JavascriptInterfaceAttribute : Attribute { }

	public class MimeTypeMap : Java.Lang.Object
	{
		/// <summary>
		/// This is a small fixed table, far shorter than Android's, so most extensions and MIME
		/// types give null or false here.
		/// </summary>
		static readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			["html"] = "text/html", ["htm"] = "text/html", ["txt"] = "text/plain", ["css"] = "text/css", ["js"] = "application/javascript", ["json"] = "application/json", ["xml"] = "text/xml",
			["png"] = "image/png", ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["gif"] = "image/gif", ["bmp"] = "image/bmp", ["webp"] = "image/webp", ["svg"] = "image/svg+xml", ["ico"] = "image/x-icon",
			["pdf"] = "application/pdf", ["zip"] = "application/zip", ["apk"] = "application/vnd.android.package-archive", ["mp3"] = "audio/mpeg", ["mp4"] = "video/mp4", ["wav"] = "audio/x-wav",
			["doc"] = "application/msword", ["xls"] = "application/vnd.ms-excel", ["csv"] = "text/comma-separated-values", ["mht"] = "multipart/related", ["brs"] = "application/octet-stream",
		};
		public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
		public string GetMimeTypeFromExtension(string extension) => extension != null && map.TryGetValue(extension, out var m) ? m : null;
		public string GetExtensionFromMimeType(string mimeType) => map.FirstOrDefault(kv => kv.Value == mimeType).Key;
		public bool HasExtension(string extension) => extension != null && map.ContainsKey(extension);
		public bool HasMimeType(string mimeType) => map.ContainsValue(mimeType);
		/// <summary>The extension of the URL's last path segment (before query and fragment), as Android finds it.</summary>
		public static string GetFileExtensionFromUrl(string url)
		{
			if (string.IsNullOrEmpty(url)) return "";
			int q = url.IndexOfAny(new[] { '?', '#' }); if (q >= 0) url = url.Substring(0, q);
			var name = url.Substring(url.LastIndexOf('/') + 1);
			int dot = name.LastIndexOf('.');
			return dot >= 0 && System.Text.RegularExpressions.Regex.IsMatch(name, "^[a-zA-Z_0-9.\\-()%]+$") ? name.Substring(dot + 1) : "";
		}
	}

	public static class URLUtil
	{
		public static bool IsValidUrl(string url) => !string.IsNullOrEmpty(url) && (IsNetworkUrl(url) || IsFileUrl(url) || IsAboutUrl(url) || IsDataUrl(url) || IsJavaScriptUrl(url) || IsContentUrl(url) || IsAssetUrl(url));
		public static bool IsNetworkUrl(string url) => IsHttpUrl(url) || IsHttpsUrl(url);
		public static bool IsHttpUrl(string url) => url != null && url.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
		public static bool IsHttpsUrl(string url) => url != null && url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
		public static bool IsFileUrl(string url) => url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) && !IsAssetUrl(url);
		public static bool IsAssetUrl(string url) => url != null && url.StartsWith("file:///android_asset/");
		public static bool IsAboutUrl(string url) => url != null && url.StartsWith("about:");
		public static bool IsDataUrl(string url) => url != null && url.StartsWith("data:");
		public static bool IsJavaScriptUrl(string url) => url != null && url.StartsWith("javascript:");
		public static bool IsContentUrl(string url) => url != null && url.StartsWith("content:");
		public static string GuessUrl(string inUrl) => inUrl.Contains("://") || inUrl.StartsWith("about:") || inUrl.StartsWith("javascript:") ? inUrl : "http://" + inUrl.Trim();
		/// <summary>The file name from the Content-Disposition header, else the URL's last segment, else "downloadfile", with an extension from the MIME type when it has none.</summary>
		public static string GuessFileName(string url, string contentDisposition, string mimeType)
		{
			string name = null;
			if (contentDisposition != null)
			{
				var m = System.Text.RegularExpressions.Regex.Match(contentDisposition, "attachment;\\s*filename\\s*=\\s*(\"?)([^\"]*)\\1\\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				if (m.Success) name = m.Groups[2].Value;
				if (name != null) name = name.Substring(name.LastIndexOf('/') + 1);
			}
			if (string.IsNullOrEmpty(name) && url != null)
			{
				var u = url; int q = u.IndexOfAny(new[] { '?', '#' }); if (q >= 0) u = u.Substring(0, q);
				if (!u.EndsWith("/")) { name = Uri.UnescapeDataString(u.Substring(u.LastIndexOf('/') + 1)); }
			}
			if (string.IsNullOrEmpty(name)) name = "downloadfile";
			if (!name.Contains('.'))
			{
				var ext = mimeType == null ? null : MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
				name += "." + (ext ?? (mimeType != null && mimeType.StartsWith("text/") ? (mimeType == "text/html" ? "html" : "txt") : "bin"));
			}
			return name;
		}
	}
}
