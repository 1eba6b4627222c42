/*
 * Main part of the browser tab's view model: it reacts to messenger messages, changes in
 * activation and orientation, key input and script confirm requests, mostly by forwarding to the
 * browser proxy when one exists. Navigation requests pass through
 * ProcessUriAndSendBrowserNavigateMessage. It resolves the home-page command URL, loads relative
 * URIs in local rendering modes, applies the affiliator's URL rewrite and skips sign-in or POST
 * pages raised by the navigating handler. Queued navigations go through BeginInvoke. The nested
 * PageHostApi dispatches page API calls such as speech, and runs only when the browser extension
 * allows calls from the current URI.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Calcium;
using Calcium.Concurrency;
using Calcium.IO;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Networking;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Newtonsoft.Json;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Printing;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.UI;
using Lanrabex.Browser.Views;
using Lanrabex.UI.Xaml;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Calcium.ComponentModel;
using Intent = Android.Content.Intent;
using Uri = System.Uri;
using Android.Media.Session;
using Lanrabex.Browser.Commanding;
using Android.Content;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.BrowserModel
{
	[System.Reflection.Obfuscation(Feature = "stringencryption", ApplyToMembers = true, Exclude = false)]
	public partial class BrowserViewModel : CustomViewModel,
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
		private static long idCounter = 1;
		internal static string JavaScriptInterfaceName = "pageHostInternal";
		internal static string JSPublicInterfaceName = "airlock";

        /// <summary>
        /// An empty argument, or one that decodes to blank text, returns true without asking.
        /// Otherwise the user's OK or Cancel answer is returned and also pushed into the page as
        /// "true" or "false".
        /// </summary>
        private async Task<bool> ProcessConfirmNotification(string confirmArgs)
		{
			if (string.IsNullOrWhiteSpace(confirmArgs))
			{
				return true;
			}
			var body = WebUtilityExtended.UrlDecode(confirmArgs);
			if (string.IsNullOrWhiteSpace(body))
			{
				return true;
			}
			bool response = await DialogService.AskOkCancelQuestionAsync(body, AppResources.MessageService_DefaultQuestionCaption);
			// Without a proxy the answer is only returned. A script failure is logged as a warning
			// and does not change the returned answer.
			if (this.browserProxy != null)
			{
				try
				{
					await browserProxy.InvokeScriptAsync("SetConfirmedState_HSV12", response ? "true" : "false");
				}
				catch (Exception exc)
				{
					Log.Warn("Error raised while setting hsv12Private.ConfirmedInApp_HSV12 to " + response.ToString(), exc);
				}
			}
			return response;
		}

		protected override void UponActiveChanged()
		{
			if (this.Active)
			{
				Resume();
				if (this.refreshWhenActive)
				{
					// The flag is cleared before Refresh, so a pending refresh runs once per
					// activation rather than on every later one.
					this.refreshWhenActive = false;
					Refresh(true);
				}
				else if (this.browserProxy != null)
				{
					// EnsureUriLoaded runs only when there is no pending refresh and a proxy
					// exists.
					EnsureUriLoaded();
				}
			}
			else if (this.AppSettings.PauseBrowserTabWhenInactive)
			{
				// An inactive tab is paused only when the setting asks for it; otherwise it keeps
				// running in the background.
				Pause();
			}
			// The extension and the base class are notified whichever branch ran.
			this.BrowserExtension?.HandleActiveChanged(this.active);
			base.UponActiveChanged();
		}

		public Bitmap GetPageImage(double width)
		{
			if (this.browserProxy != null)
			{
				Bitmap result = this.browserProxy.CreatePageThumbnail(width);
				return result;
			}
			else
			{
				// A missing proxy is reported as an exception rather than a null bitmap, so
				// callers must catch it.
				throw new Exception("BrowserProxy is null. The page may be hibernated.");
			}
		}

		internal void Stop()
		{
			try
			{
                // A failure in the local stop tasks is logged so the stop request below is still
                // published.
                PerformLoadingStoppedTasks(true);
			}
			catch (Exception ex)
			{
				Log.Error("During Stop Exception raised by PerformLoadingStoppedTasks", ex);
			}
			
			Messenger.PublishAsync(new BrowserControlStopRequest(this));
		}

		Task IMessageSubscriber<MainViewFullScreenMessage>.ReceiveMessageAsync(MainViewFullScreenMessage message)
		{
			UpdateAdPosition();
			return Task.CompletedTask;
		}
		protected override void OnPageOrientationChanged()
		{
			base.OnPageOrientationChanged();
			UpdateAdPosition();
		}

		public bool LoadingOverlayVisible
		{
			get { return loadingOverlayVisible; }
			private set
			{
				Set(ref loadingOverlayVisible, value);
			}
		}

		public int LoadProgressPercent
		{
			get { return loadProgressPercent; }
			private set
			{
				Set(ref loadProgressPercent, value);
			}
		}

		public Task ReceiveMessageAsync(ThemePropertyChangedMessage message)
		{
			// Only a theme change that needs a browser refresh matters, and the page is refreshed
			// only while it shows the user home-page command URL, compared case-sensitively.
			if (LandingPageImageSelector.ShouldRefreshBrowser(message.Payload))
			{
				if (this.Uri?.OriginalString == WellKnownUrls.CommandUrls.UserHomePage)
				{
					Refresh(false);
				}
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// The key-input forwarders below drop input when no proxy exists.
		/// </summary>
		public void SendKey(Keycode keycode)
		{
			this.browserProxy?.SendKey(keycode);
		}

		public void SendKey(KeyEvent keyEvent)
		{
			this.browserProxy?.SendKey(keyEvent);
		}

		public void SendKeys(string text)
		{
			this.browserProxy?.SendKeys(text);
		}

		private bool ProcessUriAndSendBrowserNavigateMessage(Uri newUri, bool calledFromNavigatingEventHandler)
		{
			var parameters = new NavigationParameters { Uri = newUri };
			return ProcessUriAndSendBrowserNavigateMessage(parameters, calledFromNavigatingEventHandler);
		}

		/// <summary>
		/// Returns true when this call took over the navigation: the home-page command URL, a
		/// relative URI in local rendering mode, or a successful rewrite. It returns false for null
		/// input and for pages the navigating handler should load itself. A call from outside the
		/// handler still queues a navigation to the URI but returns false when nothing was
		/// rewritten.
		/// </summary>
		private bool ProcessUriAndSendBrowserNavigateMessage(NavigationParameters parameters, bool calledFromNavigatingEventHandler)
		{
			if (parameters == null)
			{
				return false;
			}
			Uri newUri = parameters.Uri;
			if (newUri == null)
			{
				return false;
			}

			ConfigureBrowserAccordingToUri(newUri);

			string lowerCaseUrl = newUri.OriginalString.ToLowerInvariant();
			string homePageCommandUrl = WellKnownUrls.CommandUrls.UserHomePage;
			// Example: the command URL with or without a trailing "/" both match. The incoming URL
			// is lowercased but the command URL is not.
			if (lowerCaseUrl == homePageCommandUrl || lowerCaseUrl == homePageCommandUrl + "/")
			{
				string homePageUrl = Dependency.Resolve<IHomepageResolver>().HomePageUrl;
				if (homePageUrl == null || !Uri.TryCreate(homePageUrl, UriKind.Absolute, out Uri homePageUri))
				{
					// A null or non-absolute home page falls back to about:blank, so the tab never
					// stays on the command URL.
					homePageUri = new Uri("about:blank", UriKind.Absolute);
				}
				this.browserProxy?.Navigate(homePageUri, null, null);
				return true;
			}

			bool isAbsolute = newUri.IsAbsoluteUri;
			if (!isAbsolute)
			{
				// Relative URIs outside these two modes fall through with an empty host.
				if (renderingMode == RenderingMode.LocalStorage || renderingMode == RenderingMode.LocalServer)
				{
					this.viewModelInitiatedNavigation = true;
					this.browserProxy?.Navigate(newUri, null, null);
					return true;
				}
			}

			bool rewritten = false;
			bool privateBrowsing = AppSettings.Instance.PrivateBrowsingEnabled;
			string host = isAbsolute ? newUri.Host.ToLowerInvariant() : string.Empty;
			string url = newUri.OriginalString;
			string currentUrl = uri?.ToString();

			// A rewrite counts only when the result differs from the input URL; otherwise the
			// handler checks below apply.
			if (affiliator.RewriteUrl(currentUrl, url, out string rewrittenUrl) && url != rewrittenUrl)
			{
				url = rewrittenUrl;
				newUri = new Uri(url);
				rewritten = true;
			}
			else if (calledFromNavigatingEventHandler)
			{
				// From the navigating handler, the browser keeps its own navigation for POSTs
				// (unless browsing privately), hosts containing "accounts.google", Amazon hosts
				// with "/ap/" in the URL, and any URL containing "/login.". These return before
				// viewModelInitiatedNavigation is set.
				if ((navigationIsPost && !privateBrowsing)
					|| host.Contains("accounts.google")
					|| (host.Contains("amazon") && lowerCaseUrl.Contains("/ap/"))
					|| lowerCaseUrl.Contains("/login."))
				{
					return false;
				}
			}

			// The flag is set even when no navigation is queued below (handler call, no rewrite).
			this.viewModelInitiatedNavigation = true;
			if (rewritten || !calledFromNavigatingEventHandler)
			{
				// The navigation is queued with BeginInvoke rather than run inline; the proxy is
				// checked again when the queued call runs.
				BeginInvoke(() =>
				{
					this.browserProxy?.Navigate(newUri, null, null);
				});
			}
			return rewritten;
		}

		/// <summary>
		/// Carries out actions requested by page script through the page host API. Each action
		/// first checks, through the browser extension, whether the current page may make such
		/// calls.
		/// </summary>
		private class PageHostApi
		{
			private BrowserViewModel vm;
			
			internal PageHostApi(BrowserViewModel vm)
			{
				this.vm = vm;
			}

			protected internal async Task ProcessPageHostApiAsync(string[] args)
			{
				// An empty array returns silently. A null array fails here, before the try, so
				// that case is not logged.
				int argsLength = args.Length;
				if (argsLength < 1)
				{
					return;
				}
				try
				{
					// Example: args ["SpeakText", "Hello%20world"] decodes to the action SpeakText
					// and the text "Hello world". Any other action is ignored.
					string action = WebUtilityExtended.UrlDecode(args[0]);
					if (action == "SpeakText")
					{
						if (argsLength < 2)
						{
							vm.Log.Debug("Api.SpeakText: argsLength should be more than 1.");
							return;
						}
						await SpeakTextAsync(WebUtilityExtended.UrlDecode(args[1]));
					}
				}
				catch (Exception exc)
				{
					string argsJoined = string.Join("|", args);
					vm.Log.Warn("Unable to process Api Notification. Args=" + argsJoined, exc);
					// The failure is logged with every argument joined by "|" and then rethrown to
					// the caller.
					throw;
				}
			}

			private async Task SpeakTextAsync(string text)
			{
				// Without permission the text is dropped silently.
				if (!await EnsurePermission())
				{
					return;
				}
				var speechReader = Dependency.Resolve<ISpeechReader>();
				var args = new SpeakArgs(text, null, this, 0.5);
				speechReader.Speak(args);
			}
			private async Task PrintPageAsync()
			{
				await vm.SynchronizationContext.SendAsync(async () =>
				{
					if (!await EnsurePermission())
					{
						return;
					}
					var printService = Calcium.Dependency.Resolve<IPrintService>();
					printService.PrintPage(vm);
				});
			}

			/// <summary>
			/// Returns false when the view model, its extension or its URI is null; otherwise the
			/// extension decides for that URI.
			/// </summary>
			private async Task<bool> EnsurePermission([System.Runtime.CompilerServices.CallerMemberName]string memberName = null)
			{
				var ext = vm?.browserExtension;
				if (ext == null)
				{
					return false;
				}
				Uri uri = vm.Uri;
				bool allowed = uri != null && await ext.ArePageApiCallsAllowed(uri);
				return allowed;
			}
		}
	}
}
