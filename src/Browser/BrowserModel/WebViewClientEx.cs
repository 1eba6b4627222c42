/*
 * Decides, for a browser tab's WebView, which navigations go ahead, which are handed to other apps
 * and which requests are replaced. Both ShouldOverrideUrlLoading overloads feed one private
 * overload. It runs the view model's allow check first, then handles market, tel, mailto and
 * intent links, then the network and 404 checks, and finally LoadUrl, which adds a DNT header and
 * notifies the view handlers before loading. Page lifecycle, SSL and error callbacks are forwarded
 * to the view model's handlers, and resource requests pass through its blocking hook before
 * falling back to the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Net.Http;
using Android.OS;
using Android.Webkit;
using Calcium.LauncherModel.Launchers;
using Calcium.Logging;
using Calcium.Networking;
using Calcium.Services;
using HtmlAgilityPack;
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser.BrowserModel {
	public class WebViewClientEx : WebViewClient {

		/// <summary>
		/// Source of navigation policy and handlers; every callback dereferences it, so it must be
		/// set before the WebView uses this client.
		/// </summary>
		BrowserViewModel vm;
		/// <summary>
		/// Filled lazily by GetMainLooper and reused afterwards.
		/// </summary>
		Looper looper;

		Regex intentRegex = new Regex(@"#Intent;.*package=(?<package>[\w\.]+)\s*;", RegexOptions.Compiled);
		/// <summary>
		/// Applied to the same example, this captures "https", which becomes the scheme of the
		/// rebuilt link.
		/// </summary>
		Regex schemeRegex = new Regex(@"#Intent;.*scheme=(?<scheme>[\w\.]+)\s*;", RegexOptions.Compiled);
		/// <summary>
		/// Captures the package id from a Play short link wrapped in an intent URL.
		/// </summary>
		Regex googlePlayRegex = new Regex(@"intent://play.app.goo.gl/\?link=https://play\.google\.com/store/apps/details\?id%3D(?<AppPackage>[\.\w]+)+", RegexOptions.Compiled);

		public WebViewClientEx(BrowserViewModel vm) {
			this.vm = vm;
		}

		/// <summary>
		/// Newer callback: both the string and the request's Uri are passed on, so no parsing is
		/// needed.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) {
			try {
				var url = request.Url.ToString();
				return ShouldOverrideUrlLoading(view, url, request.Url);
			} catch (System.Exception ex) {
				Calcium.Dependency.Resolve<ILog>().Warn("Exception raised during bool ShouldOverrideUrlLoading(WebView view, string url)", ex);
				// Returning true on error blocks the navigation rather than letting the WebView
				// load it.
				return true;
			}
		}

		/// <summary>
		/// Older string-only callback; it parses the URL itself before sharing the same decision
		/// logic.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, string url) {
			Android.Net.Uri uri = null;
			// A parse failure leaves uri null, so the scheme checks are skipped and only the
			// generic rules apply.
			try {
				uri = Android.Net.Uri.Parse(url);
			} catch (System.Exception) {

			}
			return ShouldOverrideUrlLoading(view, url, uri);
		}

		/// <summary>
		/// The allow check runs first, so a blocked URL never launches an external app, dialer or
		/// mail composer.
		/// </summary>
		bool ShouldOverrideUrlLoading(WebView view, string url, Android.Net.Uri uri) {
			var allowAny = vm.AllowNavigationToUrl(url);
			// True cancels the WebView's own load.
			if (!allowAny)
				return true;

			if (uri != null) {
				var scheme = uri.Scheme;
				if (scheme == "market") {
					var target = Android.Net.Uri.Parse(url);
					try {
						var intent = new Intent(Intent.ActionView);
						intent.SetData(target);
						var activity = Calcium.Dependency.Resolve<Activity>();
						activity.StartActivity(intent);
						return true;

					} catch (ActivityNotFoundException ex) {
						// Without a store app, the market URL host and query are rebuilt into a
						// web store address.
						view.LoadUrl("http://play.google.com/store/apps/" + target.Host + "?" + target.Query);
						return true;
					}
				} else if (scheme == "tel") {
					// ActionDial opens the dialer with the number filled in but does not place the
					// call.
					var intent = new Intent(Intent.ActionDial, uri);
					var activity = Calcium.Dependency.Resolve<Activity>();
					activity.StartActivity(intent);
					return true;
				} else if (scheme == "mailto") {
					// Only one Cc address and one To address are copied, and each is added only
					// when it is not blank.
					var uriMailTo = MailTo.Parse(url);
					var emailComposeLauncher = Calcium.Dependency.Resolve<IEmailComposeLauncher>();
					emailComposeLauncher.Body = uriMailTo.Body;
					var cc = uriMailTo.Cc;
					if (!string.IsNullOrWhiteSpace(cc)) {
						emailComposeLauncher.CCList.Add(cc);
					}
					emailComposeLauncher.Subject = uriMailTo.Subject;
					if (!string.IsNullOrWhiteSpace(uriMailTo.To)) {
						emailComposeLauncher.ToList.Add(uriMailTo.To);
					}
					emailComposeLauncher.Show();
					return true;
				} else if (scheme == "intent") {
					try {
						// The Play short-link pattern is tried first; a match goes straight to the
						// store for the captured package.
						var matchGooglePlay = googlePlayRegex.Match(url);
						if (matchGooglePlay.Success) {
							var package = matchGooglePlay.Groups["AppPackage"].Value;
							var activity = Calcium.Dependency.Resolve<Activity>();
							OpenMarketIntentSafely(activity, view, package);
							return true;
						} else {
							var match = intentRegex.Match(url);
							if (match.Success) {
								var package = match.Groups["package"].Value;
								var activity = Calcium.Dependency.Resolve<Activity>();

								// A null launch intent means the package is not installed, so the
								// else branch sends the user to its store page.
								var intent = activity.PackageManager.GetLaunchIntentForPackage(package);
								if (intent != null) {
									var intentScheme = schemeRegex.Match(url).Groups["scheme"].Value;
									var indexOfHashChar = url.IndexOf("#Intent;", StringComparison.Ordinal);
									var webUrl = (indexOfHashChar == -1) ? url : url.Substring(0, indexOfHashChar);
									var encodedUrl = WebUtilityExtended.UrlDecode(webUrl.Substring("intent://".Length));
									var uri2 = Android.Net.Uri.Parse(intentScheme + "://" + encodedUrl);
									intent.SetAction(Intent.ActionView);
									// The categories from the launch intent are replaced with
									// Browsable, so the app receives a link to view rather than a
									// plain launch.
									intent.Categories.Clear();
									intent.AddCategory(Intent.CategoryBrowsable);
									intent.SetData(uri2);
									activity.StartActivity(intent);
								} else {
									OpenMarketIntentSafely(activity, view, package);
									return true;
								}
								return true;
							}
						}
					} catch (System.Exception ex) {
						Calcium.Dependency.Resolve<ILog>().Debug("Unable to load Intent URL. " + url, ex);
					}
					// Intent URLs that matched neither pattern, or failed, are left to the
					// WebView.
					return false;
				}
			}

			// Applies only when the enterprise setting asks to prevent navigation while offline.
			if (AppSettings.Instance.EnterpriseSettings.NetworkErrorNavigation == NavigationErrorAction.PreventNavigation) {
				var noNetwork = !Calcium.Dependency.Resolve<INetworkConnectionService>().Connected;
				if (noNetwork) {
					return true;
				}
			}

			// A null result, meaning unknown or timed out, does not block navigation; only a
			// definite true does.
			if (vm.ShouldPreventNavigationTo404(url)) {
				// This check blocks the calling thread for up to the request timeout.
				var timedOut404 = Is404(url);
				if (timedOut404 == true) {
					return true;
				}
			}
			// The load is always taken over here so the DNT header and pre-load hook apply.
			LoadUrl(view, url, useAllowCheck: true, null);
			return true;
		}

		bool? Is404(string url) {
			try {
				// A URL that is not HTTP or HTTPS fails the cast, and the general catch below
				// turns that into null.
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = WebRequestMethods.Http.Head;
				// Blocking HEAD request for at most 3000 ms; name resolution failure counts as
				// 404.
				request.Timeout = 3000;
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				// A response that arrives without an exception counts as 404 only when its status
				// is NotFound; every other status gives false.
				var is404 = false;
				if (response.StatusCode == HttpStatusCode.NotFound) {
					is404 = true;
				}
				return is404;
			} catch (WebException ex) {
				if (ex.Status == WebExceptionStatus.NameResolutionFailure) {
					return true;
				}
				if (ex.Response is HttpWebResponse errorResponse && errorResponse.StatusCode == HttpStatusCode.NotFound) {
					return true;
				}
			} catch (System.Exception) {

			}
			// Reached on a timeout, on any other failure, or when a WebException is not a 404 or a
			// name-resolution failure.
			return null;
		}

		/// <summary>
		/// The store app is tried first, and the store web page is loaded in the same view only if
		/// no app handles market links.
		/// </summary>
		void OpenMarketIntentSafely(Activity activity, WebView view, string package) {
			try {
				var uri = Android.Net.Uri.Parse("market://details?id=" + package);
				var marketIntent = new Intent(Intent.ActionView, uri);
				activity.StartActivity(marketIntent);
			} catch (ActivityNotFoundException) {
				view.LoadUrl($"https://play.google.com/store/apps/details?id=" + package);
			}
		}
		/// <summary>
		/// Returns true only when a load was issued; passing false for useAllowCheck skips the view
		/// handlers' page-request check.
		/// </summary>
		internal bool LoadUrl(WebView view, string url, bool useAllowCheck = true, IDictionary<string, string> additionalHeaders = null) {
			if (!useAllowCheck || vm.ViewHandlers.IsPageRequest(url)) {
				if (additionalHeaders is null) {
					additionalHeaders = new Dictionary<string, string>();
				}
				// Overwrites any caller-supplied DNT value.
				additionalHeaders["DNT"] = "1";
				vm.ViewHandlers.LoadUrlAboutToBeCalled(url);
				view.RequestFocus();
				view.LoadUrl(url, additionalHeaders);
				return true;
			}
			return false;
		}

		public override void OnPageStarted(WebView view, string url, Bitmap favicon) {
			base.OnPageStarted(view, url, favicon);
			// Navigation not caught by ShouldOverrideUrlLoading is stopped here instead.
			var allowAny = vm.AllowNavigationToUrl(url);
			if (!allowAny) {
				view.StopLoading();
				return;
			}
			// Falls back to the view's current or original URL when the callback gives a null url.
			var currentUrl = url ?? view.Url ?? view.OriginalUrl;
			vm.ViewHandlers.OnPageStarted(currentUrl, view.OriginalUrl);
		}

		public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) {
			// The wrapped handler must eventually get Proceed or Cancel from the view model, or
			// the page load stays stalled.
			vm.ViewHandlers.OnReceiveSslError(new BrowserModel.SslErrorInternal(handler, error));
		}

		public override void OnPageFinished(WebView view, string url) {
			try {
				try {
					// CookieManager.Flush needs API 21; older versions use the deprecated sync
					// manager.
					if ((int)Build.VERSION.SdkInt >= 21) {
						Android.Webkit.CookieManager.Instance.Flush();
					} else {
#pragma warning disable
						Android.Webkit.CookieSyncManager.Instance.Sync();
#pragma warning restore
					}
				} catch (System.Exception) {
				}

				vm.ViewHandlers.OnPageFinished(url, view.OriginalUrl);

			} finally {
				// In finally so the base call runs even if the page-finished handler throws.
				base.OnPageFinished(view, url);
			}
		}

		public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) {
			base.OnReceivedError(view, request, error);
			vm.ViewHandlers.OnReceiveError(request, error);
		}
		public void Detach() {
		}
		/// <summary>
		/// Any exception in the blocking hook is logged, and the request then proceeds normally
		/// through the base implementation.
		/// </summary>
		public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) {
			try {
				WebResourceResponse wrr;
				// When intercepted, wrr is the replacement response returned to the WebView.
				var intercepted = vm.ViewHandlers.ShouldPreventRequest(request, out wrr);
				if (intercepted) {
					return wrr;
				}
			} catch (System.Exception ex) {
				Calcium.Dependency.Resolve<ILog>().Debug("Unable to process ad blocking.", ex);
			}
			return base.ShouldInterceptRequest(view, request);
		}

		/// <summary>
		/// Older string-based callback that runs the same blocking hook on the URL alone.
		/// </summary>
		public override WebResourceResponse? ShouldInterceptRequest(WebView? view, string? url) {
			try {
				WebResourceResponse wrr;
				var intercepted = vm.ViewHandlers.ShouldPreventRequest(url, out wrr);
				if (intercepted) {
					return wrr;
				}
			} catch (System.Exception ex) {
				Calcium.Dependency.Resolve<ILog>().Debug("Unable to process ad blocking2.", ex);
			}
			return base.ShouldInterceptRequest(view, url);
		}

		/// <summary>
		/// Resolves the activity only on the first call; later calls return the cached looper.
		/// </summary>
		Looper GetMainLooper() {
			if (looper is null) {
				var activity = Calcium.Dependency.Resolve<Activity>();
				looper = activity.MainLooper;
			}
			return looper;
		}

		/// <summary>
		/// Calls to this method, and evaluation of their argument, are removed from builds that do
		/// not define DEBUG.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		void WriteDebug(string text) {
			System.Diagnostics.Debug.WriteLine(text);
		}
	}
}
