/*
 * Bridges an Android WebView's chrome callbacks to the browser view model and to app services.
 * Progress, title, favicon and console output are forwarded to vm.ViewHandlers, and new-window
 * requests become NavigateCommandArgs published through the messenger. The constructor subscribes
 * to the messenger for back-key and activity-result messages, and Detach, which Dispose also
 * calls, unsubscribes. A file chooser is launched with a request code unique to each instance, and
 * the stored callback is completed when an activity result with that code arrives. Full-screen
 * video, geolocation permission, and the alert, prompt, confirm and before-unload dialogs are
 * answered later through callbacks, while most of these overrides return to the WebView at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Calcium.ApplicationModel;
using Calcium.Messaging;
using Calcium.Services;
using Java.Lang;
using Lanrabex.Browser.ApplicationModel;
using File = Java.IO.File;

namespace Lanrabex.Browser.BrowserModel {
	[global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
	public class WebChromeClientEx : WebChromeClient, IMessageSubscriber<BackKeyPressedEvent>, IMessageSubscriber<Calcium.ApplicationModel.ActivityResultMessage> {

		BrowserViewModel vm;
		WebViewEx webView;
        /// <summary>
        /// Callback the WebView supplies with a custom view; it is cleared when the view is hidden.
        /// </summary>
        Android.Webkit.WebChromeClient.ICustomViewCallback videoViewCallback;



		/// <summary>
		/// Created each time a custom view is shown; it is closed on hide but the field is not
		/// cleared.
		/// </summary>
		Services.FullScreenController fullScreenController;

		static int requestCodeBase = 386;

		IMessenger messenger = Calcium.Dependency.Resolve<IMessenger>();
		/// <summary>
		/// Interlocked.Increment on the shared static seed gives each instance its own activity
		/// request code, 387 for the first one. ReceiveMessageAsync uses that code to ignore
		/// results meant for other instances.
		/// </summary>
		int requestCode = System.Threading.Interlocked.Increment(ref requestCodeBase);
		View fullScreenView;

		/// <summary>
		/// Holds the file chooser callback between OnShowFileChooser and the activity result with
		/// this instance's request code.
		/// </summary>
		IValueCallback filePathCallback;

		/// <summary>
		/// Subscribes at once, so this instance receives back-key and activity-result messages
		/// until Detach is called.
		/// </summary>
		public WebChromeClientEx(BrowserViewModel vm, WebViewEx webView) {
			this.vm = vm;
			this.webView = webView;
			messenger.Subscribe(this);
		}

		public override void OnProgressChanged(WebView view, int newProgress) {
			base.OnProgressChanged(view, newProgress);
			vm.ViewHandlers.OnProgressChanged(newProgress);
		}

		public override void OnReceivedTitle(WebView view, string title) {
			base.OnReceivedTitle(view, title);
			vm.ViewHandlers.OnReceivedTitle(title);
		}

		/// <summary>
		/// On API 21 or later it stores the callback and starts the chooser intent, returning true
		/// so the WebView waits for the callback to be invoked later. On older APIs, or when
		/// building or starting the intent throws, it logs a warning and returns false.
		/// </summary>
		public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams) {
			if ((int)Build.VERSION.SdkInt >= 21) {
				this.filePathCallback = filePathCallback;
				try {
					var intent = fileChooserParams.CreateIntent();
					var activity = Calcium.Dependency.Resolve<Activity>();
					activity.StartActivityForResult(intent, this.requestCode);
					return true;
				} catch (System.Exception ex) {
					Calcium.Dependency.Resolve<Calcium.Logging.ILog>().Warn("Unable to open file chooser.", ex);
				}
			}
			return false;
		}

		/// <summary>
		/// ParseResult turns the result code and intent into the chosen URIs. The field is then
		/// cleared so each chooser session delivers a single value.
		/// </summary>
		System.Threading.Tasks.Task IMessageSubscriber<Calcium.ApplicationModel.ActivityResultMessage>.ReceiveMessageAsync(Calcium.ApplicationModel.ActivityResultMessage message) {
			if (message.RequestCode == this.requestCode) {
				if ((int)Build.VERSION.SdkInt >= 21) {
					var callback = this.filePathCallback;
					if (callback != null) {
						var result = WebChromeClient.FileChooserParams.ParseResult((int)message.ResultCode, message.Intent);
						callback.OnReceiveValue(result);
					}
					this.filePathCallback = null;
				}
			}
			return System.Threading.Tasks.Task.CompletedTask;
		}

		/// <summary>
		/// The message goes to the view handlers first, and the base implementation then decides
		/// the return value.
		/// </summary>
		public override bool OnConsoleMessage(ConsoleMessage consoleMessage) {
			vm.ViewHandlers.OnConsoleMessage(consoleMessage);
			return base.OnConsoleMessage(consoleMessage);
		}

		/// <summary>
		/// Instead of creating a window, it asks the WebView for the focused link's href through a
		/// handler message and reads the "url" entry from its data. If the view handlers accept
		/// that URL, it is published as a navigation into a new tab when one is available, focused
		/// and saved to history; otherwise it is logged and dropped. Returns true whether or not a
		/// URL was found.
		/// </summary>
		public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg) {
			var href = view.Handler.ObtainMessage();
            if (href != null) {
				view.RequestFocusNodeHref(href);
				var url = href.Data.GetString("url");
				if (!string.IsNullOrWhiteSpace(url)) {
					if (vm.ViewHandlers.IsPageRequest(url)) {
						var args = new NavigateCommandArgs(url: url, tabMode: TabMode.NewIfAvailable, focusTab: true, navigationOptions: NavigationOptions.SaveHistory, browserExtension: vm.BrowserExtension, requestOrigin: NavigateRequestOrigin.Internal);
						messenger.PublishAsync(args);
					} else {
						Calcium.Dependency.Resolve<Calcium.Logging.ILog>().Info("Blocked opening new URL because ViewHandlers.ShouldAllowUrl returned false. " + url);
					}
				}
            }
			return true;
		}
		public override void OnReceivedIcon(WebView view, Bitmap icon) {
			base.OnReceivedIcon(view, icon);
			vm.ViewHandlers.OnReceivedFavicon(icon, view.Url);
		}
		/// <summary>
		/// Declared async void, so the WebView gets its answer only through callback.Invoke. When
		/// the setting is off, it denies without prompting. When permissions are refused with
		/// do-not-ask-again, it switches the setting off so later pages are denied without a
		/// prompt. Any exception is logged and answered with a denial, and the third argument false
		/// means the WebView does not retain the decision.
		/// </summary>
		public async override void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback) {
			try {
				if (!AppSettings.Instance.AllowPagesToKnowGeolocation) {
					callback.Invoke(origin, false, false);
					return;
				}
				(bool areGranted, bool doNotAskAgain) doNotAskAgain = await Calcium.Dependency.Resolve<Services.IPermissionsService>().ArePermissionsGranted(new List<Services.PermissionTo> { Services.PermissionTo.AccessFineLocation, Services.PermissionTo.AccessCourseLocation }, AppResources.Options_AllowPagesToKnowGeolocation_Title, origin);
				if (!doNotAskAgain.areGranted && doNotAskAgain.doNotAskAgain) {
					AppSettings.Instance.AllowPagesToKnowGeolocation = false;
					callback.Invoke(origin, false, false);
				}
				callback.Invoke(origin, doNotAskAgain.areGranted, false);
			} catch (System.Exception ex) {
				Calcium.Dependency.Resolve<Calcium.Logging.ILog>().Error("Exception raised in OnGeolocationPermissionsShowPrompt.", ex, memberName: "OnGeolocationPermissionsShowPrompt");
				callback.Invoke(origin, false, false);
			}
		}


		
		void HandleVideoViewPrepared(object sender, EventArgs e) {

		}
		void HandleVideoViewCompletion(object sender, EventArgs e) {
		}
		/// <summary>
		/// Leaves full screen when video playback reports an error.
		/// </summary>
		void HandleVideoViewError(object sender, MediaPlayer.ErrorEventArgs args) {
			if (VideoFullScreen) {
				OnHideCustomView();
			}
		}

     
		/// <summary>
		/// Runs inside SafeExecutor. It stores the view and callback and sets VideoFullScreen
		/// before showing the controller. The controller's closed action calls OnHideCustomView,
		/// which leaves full screen when the controller closes on its own.
		/// </summary>
		public override void OnShowCustomView(View view, Android.Webkit.WebChromeClient.ICustomViewCallback callback) {
			SafeExecutor.ExecuteSafely(() => {
				fullScreenView = view;
				videoViewCallback = callback;
				var activity = Calcium.Dependency.Resolve<Activity>();
				VideoFullScreen = true;
				fullScreenController = new Services.FullScreenController(view, activity, 0, (result) => {
					if (VideoFullScreen) {
						OnHideCustomView();
					}
				});
				fullScreenController.Show();

			});
        }

		/// <summary>
		/// Does nothing unless VideoFullScreen is set. ShouldCallClosedAction is cleared before
		/// Close so that the controller's closed action does not call back into this method while
		/// the flag is still true.
		/// </summary>
		public override void OnHideCustomView() {
			SafeExecutor.ExecuteSafely(() => {
				if (VideoFullScreen) {
					if(fullScreenController != null) {
						fullScreenController.ShouldCallClosedAction = false;
						fullScreenController.Close();
					}
					// OnCustomViewHidden is skipped when the callback's runtime type name contains
					// "chromium", ignoring case; any other callback type is notified.
					if (videoViewCallback is not null && !videoViewCallback.GetType().Name.ToLowerInvariant().Contains("chromium")) {
						videoViewCallback.OnCustomViewHidden();
					}
					videoViewCallback = null;
					VideoFullScreen = false;
				}
			});
		}
		public bool VideoFullScreen { get; private set; }

		//Cancels full-screen mode
		public Task ReceiveMessageAsync(BackKeyPressedEvent message) {
			// Only while in full screen does it mark the back press as cancelled and leave full
			// screen; otherwise the message is left unchanged.
			if(VideoFullScreen) {
				message.Cancel = true;
				OnHideCustomView();
			}
			return Task.CompletedTask;
		}

		public override bool OnJsAlert(WebView view, string url, string message, JsResult result) {
			// The result's Confirm and Cancel are passed as actions to the view handlers.
			// Returning true stops the WebView's default dialog, so the handler must complete the
			// result.
			var args = new ScriptAlertEventArgs(url, message, result.Confirm, result.Cancel);
			vm.ViewHandlers.UponScriptAlertAsync(args);
			return true;
		}
		public override bool OnJsPrompt(WebView view, string url, string message, string defaultValue, JsPromptResult result) {
			ScriptAlertEventArgs args = null;
			// args is declared before it is assigned so that the confirm lambda can read args.Text
			// when it runs, passing the entered text back to the page.
			args = new ScriptAlertEventArgs(url, message, () => result.Confirm(args.Text), result.Cancel) { DefaultValue = defaultValue };
			// Returning true tells the WebView the prompt is handled; the result must be confirmed
			// or cancelled from the handler.
			vm.ViewHandlers.UponScriptPromptAsync(args).ConfigureAwait(false);
			return true;
		}
		public override bool OnJsConfirm(WebView view, string url, string message, JsResult result) {
			// Fire-and-forget: the dialog runs in async void OnJsConfirmAsync, and true is
			// returned at once.
			OnJsConfirmAsync(view, url, message, result);
			return true;
		}

		private async void OnJsConfirmAsync(WebView view, string url, string message, JsResult result) {
			IDialogService dialogService = Calcium.Dependency.Resolve<Calcium.Services.IDialogService>();
			// The caption holds the URL shortened to 20 characters. OK confirms and any other
			// answer cancels; a null result is skipped in both branches.
			var displayableUrl = AddEllipsisIfNecessary(url) ?? string.Empty;
			var title = string.Format(AppResources.WebBrowser_MessageFromWebpage_Caption_Format1, displayableUrl);
			var areOkCancel = await dialogService.AskOkCancelQuestionAsync(message, title);
			if (areOkCancel) {
				if (result != null) {
					result.Confirm();
				}
			} else {
				if (result != null) {
					result.Cancel();
				}
			}
		}

		/// <summary>
		/// Null, empty and strings of 20 or fewer characters pass through unchanged; a 25-character
		/// URL becomes its first 20 characters plus "...", 23 characters in all.
		/// </summary>
		private string AddEllipsisIfNecessary(string displayableUrl) {
			if (!string.IsNullOrEmpty(displayableUrl) && displayableUrl.Length > 20) {
				displayableUrl = displayableUrl.Substring(0, 20) + "...";
			}
			return displayableUrl;
		}

		public override bool OnJsBeforeUnload(WebView view, string url, string message, JsResult result) {
			IDialogService dialogService = Calcium.Dependency.Resolve<Calcium.Services.IDialogService>();
			var displayableUrl = AddEllipsisIfNecessary(url) ?? string.Empty;
			// Unlike the confirm dialog, the title here is just the shortened URL. The question
			// runs through SafeExecutor without being awaited, and Confirm or Cancel on the result
			// is called once the user answers.
			SafeExecutor.BeginSafeInvokeAsync(async () => {
				var granted = await dialogService.AskOkCancelQuestionAsync(message, displayableUrl);
				if (granted) {
					result.Confirm();
				} else {
					result.Cancel();
				}
			}).ConfigureAwait(false);
			return true;
		}

		protected override void Dispose(bool disposing) {
			// Unsubscribes only on an explicit Dispose, not during finalization.
			if (disposing) {
				Detach();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Public, so an owner can stop message delivery without disposing.
		/// </summary>
		public void Detach() {
			messenger.Unsubscribe(this);
		}
	}


}
